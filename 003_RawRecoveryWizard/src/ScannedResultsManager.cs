/*
 * Holds one scanned file record and appends it as a text line to the shared ProgressClass.writer.
 * The line uses the '?'-separated layout that LoadResults.PopulateStructure splits. Add writes the
 * record passed in, not this instance's own fields.
 */
using System;
using System.Windows.Forms;

namespace RawRecoveryWizard
{
    public class ScannedResultsManager // Class building fileInfo class saved on disk in form of plain text
    {
        public int index;
        public string extension;
        public long starting_sector;
        public long ending_sector;

        public ScannedResultsManager():base()
        {

        }
        public ScannedResultsManager(int Index, string ext, long StartSector, long EndSecttor)
        {
            index = Index;
            extension = ext;
            starting_sector = StartSector;
            ending_sector = EndSecttor;
        }
        public void Add(ScannedResultsManager obj)
        {
            Recovery_Results_Serialization(obj);
        }
        private void Recovery_Results_Serialization(ScannedResultsManager obj)
        {
            object syncRoot = new Object();
            try
            {
                // For example, index 3, extension JPG and sectors 100 to 108 give the line
                // "3?JPG?100?108".
                string serializedStr = (obj.index + "?" + obj.extension + "?" + obj.starting_sector + "?" + obj.ending_sector);
                // Moving to the stream's end before each write keeps every record after the data
                // already there, even if the position was moved elsewhere.
                ProgressClass.writer.BaseStream.Position = ProgressClass.writer.BaseStream.Length;
                ProgressClass.writer.WriteLine(serializedStr);
            }
            catch (Exception exp)
            {
                // Write errors are swallowed silently unless RecoveryWizard.exception_flag is set,
                // in which case the stack trace is shown.
                if (RecoveryWizard.exception_flag == true)
                {
                    MessageBox.Show(exp.StackTrace);
                }
            }
        }
    }

}
