/*
 * Reads a scan results text file into FileSystemItem objects and groups them by extension in a
 * SortedList of Item lists. Each line has the form index?extension?start?end, which
 * ScannedResultsManager writes. Each item gets a byte size from its sector range and a display
 * name numbered within its extension. The finished list is published as
 * RecoveryWizard.Scan_Results_List, where TreeDisplayManager looks files up. Errors while opening
 * or parsing are shown as stack traces instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace RawRecoveryWizard
{
    public class LoadResults
    {
        public SortedList filesList;
        public LoadResults():base()
        {

        }
        /// <summary>
        /// filesList is replaced on every call, so groups from an earlier file are dropped. A line
        /// needs at least four '?'-separated fields, and extra fields are ignored. A missing or
        /// non-numeric field ends the whole read in the catch below, before Scan_Results_List is
        /// set.
        /// </summary>
        public void PopulateStructure(string filename)
        {
            StreamReader strreader = null;
            try
            {
                strreader = new StreamReader(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.StackTrace);
            }
            filesList = new SortedList();
            try
            {
                FileSystemItem fileSystemItemObj = null;
                string readLine = null;
                while ((readLine = strreader.ReadLine()) != null)
                {
                    fileSystemItemObj = new FileSystemItem();
                    string[] lineStrArr = readLine.Split('?');
                    fileSystemItemObj = new FileSystemItem();
                    fileSystemItemObj.index = Convert.ToInt32(lineStrArr[0]);
                    fileSystemItemObj.extension = lineStrArr[1];
                    fileSystemItemObj.starting_sector = Convert.ToInt64(lineStrArr[2]);
                    fileSystemItemObj.ending_sector = Convert.ToInt64(lineStrArr[3]);
                    long val = fileSystemItemObj.ending_sector + 1 - fileSystemItemObj.starting_sector;
                    // Size in bytes assumes 512-byte sectors and counts the ending sector too, for
                    // example sectors 100 to 108 give 9 * 512 = 4608 bytes.
                    fileSystemItemObj.file_size = val * 512;
                    fileSystemItemObj.type = "File";
                    if (filesList.ContainsKey(fileSystemItemObj.extension))
                    {
                        int index = filesList.IndexOfKey(fileSystemItemObj.extension);
                        
                        Item itemObj = (Item)filesList.GetByIndex(index);
                        // The number in the name is the count of items already in the group, so
                        // names run from 0 within each extension. For example, a third JPG record
                        // becomes "JPG 2.jpg".
                        fileSystemItemObj.fileName = fileSystemItemObj.extension.ToUpper() + " " + itemObj.list.Count + "." + fileSystemItemObj.extension.ToLower(); ;
                        itemObj.list.Add(fileSystemItemObj);
                    }
                    else
                    {
                        // A new group starts empty, so its first file is numbered 0, for example
                        // "PNG 0.png", before the group is stored under its extension key.
                        Item itemObj = new Item();
                        itemObj.list = new List<FileSystemItem>();
                        fileSystemItemObj.fileName = fileSystemItemObj.extension.ToUpper() + " " + itemObj.list.Count + "." + fileSystemItemObj.extension.ToLower(); ;
                        itemObj.list.Add(fileSystemItemObj);
                        filesList.Add(fileSystemItemObj.extension, itemObj);
                    }
                }
                // This is reached only after every line has parsed, so readers of
                // Scan_Results_List never see a half-built list from this call.
                RecoveryWizard.Scan_Results_List = filesList;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.StackTrace);
            }
            finally
            {
                // Closing the reader also closes the FileStream that was opened for it.
                if (strreader != null)
                    strreader.Close();
            }
        }
        /// <summary>
        /// Returns the rest of the reader's text and leaves the reader open, so the caller still
        /// has to close it.
        /// </summary>
        public string PopulateFutureSavedResults(StreamReader reader)
        {
            return reader.ReadToEnd();
        }
        private void AddNodeToList(FileSystemItem nodeObj, string ext)
        {
            filesList.Add(ext, nodeObj);
        }
    }
    /// <summary>
    /// Value type stored under each extension key in filesList, holding that extension's files in
    /// file order.
    /// </summary>
    public class Item
    {
        public List<FileSystemItem> list;
    }
}
