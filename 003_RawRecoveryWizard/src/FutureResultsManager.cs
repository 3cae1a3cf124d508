/*
 * Loads the header list and scan settings into RecoveryWizard's shared static fields and moves
 * scan results between files. Both constructors replace RecoveryWizard.File_Types_List with a
 * freshly read list, and the four-argument one also sets the drive, partition, machine and
 * read_disk values that other code reads from RecoveryWizard. Save_Scan_Results writes one line
 * per found item, while Load_Scan_Results hands its reader to LoadResults and copies the text it
 * returns into res.dat beside the executable.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using GallaLor.FileHeaders;
namespace RawRecoveryWizard
{
    public class FutureResultsManager
    {
        char separator='?';
        //Constructor No1
        public FutureResultsManager()
        {
            HeadersStorageManager temp_obj = new HeadersStorageManager();
            RecoveryWizard.File_Types_List=temp_obj.Deserialize_Headers_Information();
        }
        //Constructor No2
        public FutureResultsManager(string driveName, string partitionName, string machineName, bool flag)
        {
            HeadersStorageManager temp_obj=new HeadersStorageManager();
            RecoveryWizard.File_Types_List = temp_obj.Deserialize_Headers_Information();

            RecoveryWizard.drive_name = driveName;
            RecoveryWizard.partition_name = partitionName;
            RecoveryWizard.machine_name = machineName;
            RecoveryWizard.read_disk = flag;
        }
        /// <summary>
        /// Walks every group in Scan_Results_List by position and writes each of its FileSystemItem
        /// entries as index?extension?starting_sector?ending_sector; the writer is neither flushed
        /// nor closed here, so the caller owns it.
        /// </summary>
        public void Save_Scan_Results(StreamWriter writer)
        {
             for(int i=0;i<RecoveryWizard.Scan_Results_List.Count;i++)
    	     {
                Item item = (Item)RecoveryWizard.Scan_Results_List.GetByIndex(i);
                List<FileSystemItem> outerList = item.list;
                for (int innerLoop = 0; innerLoop < outerList.Count; innerLoop++)
                {
                    FileSystemItem innerItem = outerList[innerLoop];
                    string line = innerItem.index + "?" + innerItem.extension + "?" + innerItem.starting_sector + "?" + innerItem.ending_sector;
                    writer.WriteLine(line);
                }
    	     }
        }
        public void Load_Scan_Results(System.IO.StreamReader reader)
        {
            LoadResults objLoadResults = new LoadResults();
            // Whatever text PopulateFutureSavedResults returns is written to res.dat unchanged.
            string allLines=objLoadResults.PopulateFutureSavedResults(reader);

            SaveLoadResultsToFile(allLines);
        }
        private void SaveLoadResultsToFile(string str)
        {
           
            string res_file_name = Path.Combine(System.Windows.Forms.Application.StartupPath, "res.dat");
            
            try
            {
                // The old file is deleted first; Create below truncates it as well, should the
                // delete fail.
                if (System.IO.File.Exists(res_file_name))
                {
                    System.IO.File.Delete(res_file_name);
                }
            }
            catch (Exception ex) {
                // A failed delete is only reported, not rethrown, since the write below can still
                // replace the file's contents.
                if (RecoveryWizard.exception_flag)
                {
                    MessageBox.Show(ex.StackTrace);
                    
                }            
            }
           
            try
            {
                // FileMode.Create makes a new file or truncates an existing one, so res.dat ends
                // up holding only str.
                using (StreamWriter writer = new StreamWriter(File.Open(res_file_name, FileMode.Create, FileAccess.Write)))
                {
                    writer.Write(str);                
                    writer.Flush();
                }
            }
            catch (Exception ex) {
                if (RecoveryWizard.exception_flag)
                {
                    MessageBox.Show(ex.StackTrace);
                }
                // The caller would otherwise show the old res.dat as the loaded results.
                throw;
            }
        }

        }
    }
