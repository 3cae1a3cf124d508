/*
 * Exports a scanned folder tree. StartExport reads the total record count, starts a 500 ms
 * WinForms timer, walks the folders recursively from the scanner's first folder, and then stops
 * the timer. The walk hands each accepted file record and its folder path to FileList while
 * processedRecords grows. Each tick turns the two counters into PercentComplete, so totalRecords
 * has to be set before the timer starts.
 */
using System;
using System.Collections;
using App.Recovery;
using Scanning;

namespace Layout
{
    internal class ProgressTracker
    {
        private ScanBase scanner;
        private System.Windows.Forms.Timer timer;
        private int totalRecords;
        private int processedRecords;
        public int PercentComplete;
        private string rootPath;
        private FileList fileList;

        public ProgressTracker(ScanBase scanner, FileList fileList, string rootPath)
        {
            this.scanner = scanner;
            this.fileList = fileList;
            this.rootPath = rootPath;
            InitializeTimer();
        }

        private void InitializeTimer()
        {
            timer = new System.Windows.Forms.Timer();
            timer.Tick += new EventHandler(Timer_Tick);
            timer.Interval = 500;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Float division, then scaling: 250 processed out of 1000 gives 0.25 × 100 = 25. When
            // totalRecords is 0 the float division does not throw.
            PercentComplete = (int)((float)processedRecords / totalRecords * 100f);
        }

        public void StartExport()
        {
            totalRecords = scanner.GetRecordIndex();
            timer.Start();
            ExportFolder(scanner.firstFolderId, true, rootPath);
            timer.Stop();
        }

        public void ExportFolder(uint folderId, bool includeChildren, string path)
        {
            ArrayList entries = scanner.progress.FindEntries(folderId, includeChildren);
            if (entries.Count > 0)
            {
                int count = entries.Count;
                // Progress moves forward once per non-empty folder listing, by whatever GetTotal
                // reports, not once per entry.
                processedRecords += scanner.progress.GetTotal();
                for (int index = 0; index < count; index++)
                {
                    ScanBase.FileRecord record = (ScanBase.FileRecord)entries[index];
                    // Carriage returns in names become spaces before a name is used in a path or
                    // passed to FileList, so "a\rb" becomes "a b".
                    char carriageReturn = Convert.ToChar(13);
                    char space = Convert.ToChar(32);
                    record.fileName = record.fileName.Replace(carriageReturn, space);
                    // Folders are not added themselves. Their name extends the path after a
                    // backslash, and the walk recurses with includeChildren set to true, so the
                    // recursion goes as deep as the folder nesting.
                    if (record.itemType == "Folder")
                    {
                        string folderPath = path + "\\" + record.fileName;
                        ExportFolder(record.recordId, true, folderPath);
                    }
                    else if (FileList.IsAllowedExtension(record.itemType))
                    {
                        // Only item types that FileList.IsAllowedExtension accepts are exported. Other
                        // entries are skipped.
                        fileList.AddEntry(record, path);
                    }
                }
            }
        }
    }
}
