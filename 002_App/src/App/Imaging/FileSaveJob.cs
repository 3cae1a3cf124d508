/*
 * Writes carved items out to files in a folder and keeps the counters that a progress window polls
 * while the save runs. A caller builds one job with the expected item count and byte total, then
 * calls one of the Save methods. The partition-based paths go through SaveItem, which reads
 * through a file-system data source when the item has a SourceItem and otherwise by sector range.
 * The drive-based paths always read by sector range through the drive reader. Before each write, a
 * clash with an existing file is settled by sticky flags or a modal options dialog, and free space
 * is checked. savedBytes, processedCount and skippedCount grow as items finish, and the getters
 * turn them into percent, sizes and times.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dialogs;
using App.Imaging2;
using Carving;
using Layout;

namespace App.Imaging
{
    class FileSaveJob
    {
        private string sourceName;
        private string targetName;
        /// <summary>
        /// Running total of bytes written across items, including zero-filled stretches; the
        /// percent, saved-size and remaining-time getters all derive from it.
        /// </summary>
        private double savedBytes = 0;
        /// <summary>
        /// Expected byte total supplied by the caller and never recomputed from the items, so
        /// percent and remaining time are measured against this figure.
        /// </summary>
        private double totalBytes = 0;
        private string sourceType;
        private string remainingTimeText;
        private string elapsedTimeText;
        private string currentFileName;
        /// <summary>
        /// Set to the loop index plus one after each item, whether it was saved, skipped or passed
        /// over after a cancel, so it counts items looked at rather than files written.
        /// </summary>
        private int processedCount = 0;
        private int totalCount = 0;
        private int percent;
        /// <summary>
        /// Grows when a clash is answered with skip and when the low disk space dialog chooses to
        /// skip a file.
        /// </summary>
        private int skippedCount = 0;
        /// <summary>
        /// Bytes per percent point, totalBytes / 100, set when a Save method starts; while it is 0,
        /// GetPercent reports 0.
        /// </summary>
        private double onePercent;
        private string targetFolder;
        public bool showProgress;
        /// <summary>
        /// At 512 bytes per sector, one chunk is 2048 × 512 = 1,048,576 bytes.
        /// </summary>
        private int chunkSectors = 2048; // sectors read per chunk
        /// <summary>
        /// 2,097,152 bytes is compared with item sizes in bytes and is also the piece size for
        /// reads through a data source.
        /// </summary>
        private int largeSizeLimit = 2097152; // above this size data is read in chunks
        private Stopwatch stopwatch;
        /// <summary>
        /// The three "all" flags are tried in the order skip, overwrite, append. Once set, a flag
        /// answers every later clash without a dialog, including on later Save calls on this
        /// instance.
        /// </summary>
        private bool overwriteAll = false;
        private bool skipAll = false;
        /// <summary>
        /// Set only by CheckDiskSpace when the user cancels all; the batch loops then pass over the
        /// remaining items without saving or skipping them.
        /// </summary>
        private bool cancelled = false;
        private bool appendAll = false;
        private TimeSpan elapsed;
        private TimeSpan remaining;
        /// <summary>
        /// Bytes per sector, used to turn a carved item's sector range into a byte size and to size
        /// zero-filled buffers.
        /// </summary>
        private int sectorSize = 512;
        private LowDiskSpace lowDiskSpaceForm;
        /// <summary>
        /// Owner window for the modal dialogs. CheckDiskSpace also writes its closingBox and
        /// destinationFolder, and SaveItemFromSource takes the file-system scanner from its
        /// browserForm.
        /// </summary>
        private SavingProgressForm progressForm;

        // Constructor
        public FileSaveJob(string sourceName, string targetName, string sourceType, bool showProgress, int totalCount, double totalBytes, SavingProgressForm progressForm)
        {
            this.progressForm = progressForm;

            this.sourceName = sourceName;
            this.targetName = targetName;
            this.sourceType = sourceType;

            this.showProgress = showProgress;
            this.totalCount = totalCount;
            this.totalBytes = totalBytes;

            // The stopwatch is created stopped, and StartTimer or any Save method starts it.
            // Nothing here resets it, so time accumulates across calls on the same job.
            stopwatch = new Stopwatch();

        }

        //Method to return source name
        public string GetSourceName()
        {
            return sourceName;
        }

        //Method to return target name
        public string GetTargetName()
        {
            return targetName;
        }

        //Method to return size saved so far in GB/MB/KB
        public string GetTotalSizeText()
        {
            return Layout.SizeConverter.FormatSize(savedBytes);
        }

        //Method to return total size in GB/MB/KB
        public string GetRemainingSizeText()
        {
            try
            {
                return Layout.SizeConverter.FormatSize(totalBytes);
            }
            catch (Exception)
            {
                return remainingTimeText;
            }
        }

        //Method to return count of saved files
        public int GetRemainingCount()
        {
            try
            {
                // Processed minus skipped: 10 items processed with 3 skipped gives 7. Items passed
                // over after a cancel are in processedCount but not in skippedCount.
                return processedCount - skippedCount;
            }
            catch (Exception)
            {
                return processedCount;
            }
        }

        //Method to return count of unsaved files
        public int GetSkippedCount()
        {
            return skippedCount;
        }

        //Method to return the total count
        public int GetTotalCount()
        {
            return totalCount;
        }

        //Method to return estimated time remaining
        public string GetRemainingTimeText()
        {
            // Reads the elapsed value cached by GetElapsedTimeText, so that must run first for a
            // fresh estimate. The estimate assumes the rate so far holds: 30 s elapsed for 100 MB
            // saved of 400 MB gives 30 / 100 × 300 = 90 s, shown as 00:01:30.
            long totalSeconds = (long)((elapsed.TotalSeconds / savedBytes) * (totalBytes - savedBytes));
            // A zero or negative estimate, as when everything is already saved, gives an empty
            // string.
            if (totalSeconds <= 0)
            {
                return string.Empty;
            }
            remaining = TimeSpan.FromSeconds(totalSeconds);
            if (remaining.TotalSeconds > 0)
            {
                // Hours come from TotalHours, so a run longer than a day shows 26 rather than
                // wrapping to 02; the text is also cached in remainingTimeText.
                return this.remainingTimeText = string.Format("{0:00}:{1:00}:{2:00}", (int)remaining.TotalHours, remaining.Minutes, remaining.Seconds);
            }
            return this.remainingTimeText = string.Empty;
        }

        // Method to return time elapsed
        public string GetElapsedTimeText()
        {
            // Refreshes the cached elapsed value that GetRemainingTimeText reads.
            elapsed = stopwatch.Elapsed;
            // Under one second the text stays empty, so the display shows nothing until the first
            // full second.
            if (elapsed.TotalSeconds >= 1)
            {
                return this.elapsedTimeText = string.Format("{0:00}:{1:00}:{2:00}", (int)elapsed.TotalHours, elapsed.Minutes, elapsed.Seconds);
            }
            return this.elapsedTimeText = string.Empty;
        }

        // Method to return the name of the file being saved
        public string GetCurrentFileName()
        {
            return currentFileName;
        }

        // Method to return save progress in percent
        public int GetPercent()
        {
            // onePercent is 0 until a Save method sets it, and also stays 0 when totalBytes is 0.
            if (onePercent > 0)
            {
                // Convert.ToInt32 rounds to the nearest whole number, half to even: 50,000 bytes
                // saved with onePercent 2,000 gives 25. There is no clamping, so savedBytes above
                // totalBytes yields more than 100.
                percent = System.Convert.ToInt32(savedBytes / onePercent);
                if (percent <= 0 || percent > 100)
                {
                    return percent;
                }
                return percent;
            }
            return 0;
        }


        /// <summary>
        /// Save methods start the stopwatch themselves but never stop it; StopTimer is the only way
        /// to halt it, and StartTimer resumes without a reset.
        /// </summary>
        public void StartTimer() { stopwatch.Start(); }
        public void StopTimer() { stopwatch.Stop(); }
        /// <summary>
        /// Saves a list of items through SaveItem, settling each clash with an existing target file
        /// by the sticky flags or the options dialog. The try wraps the whole loop, so any
        /// exception ends the batch at the current item and later items are not processed.
        /// </summary>
        public void SaveFiles(List<CarvedFile> files, string folder)
        {
            
            targetFolder = folder;
            stopwatch.Start();
            // Kept as a double here, so small totals still give a nonzero per-percent step.
            onePercent = System.Convert.ToDouble(totalBytes / 100);

            try
            {
                for (int i = 0; i < files.Count; i++)
                {
                    CarvedFile item = files[i];

                    string filename = item.FileName;
                    // Checked on every item because CheckDiskSpace may switch targetFolder to
                    // another folder partway through the batch.
                    if (!System.IO.Directory.Exists(targetFolder))
                    {
                        System.IO.Directory.CreateDirectory(targetFolder);
                    }

                    //check if cancel btn is clicked or not!!
                    if (!cancelled
                    && System.IO.File.Exists(GetTargetPath(targetFolder, item.FileName)))
                    {
                        // A clash is decided on the item's own FileName in targetFolder, and the
                        // flags are tried before any dialog is shown.
                        if (skipAll)
                        {
                            SkipItem(item);
                        }
                        else if (overwriteAll)
                        {
                            //save with original file name
                            SaveItem(item, filename);
                        }
                        else if (appendAll)
                        {
                            // save with append count
                            SaveItem(item, GetAppendedName(item.Extension, item.Index, targetFolder));
                        }
                        else if (!overwriteAll && !skipAll)
                        {
                            var saveOptionsForm = new SaveOptionsForm(false);// ask how to save the existing file
                            saveOptionsForm.filename_lb.Text = filename + " already exist? Would you like to overwrite it?";
                            saveOptionsForm.ShowDialog(progressForm);   // waiting for save option
                            // An answer matching none of the six options leaves the item neither
                            // saved nor skipped, though processedCount still counts it.
                            if (saveOptionsForm.SelectedOption == ScanState.Overwrite)
                            {
                                //01: YES - overwrite        
                                SaveItem(item, filename);
                            }
                            else if (saveOptionsForm.SelectedOption == ScanState.OverwriteAll)
                            {
                                //02: YES TO ALL - overwrite               
                                overwriteAll = true;
                                SaveItem(item, filename);
                            }
                            else if (saveOptionsForm.SelectedOption == ScanState.Skip)
                            {
                                //03: NO - skip
                                SkipItem(item);
                            }
                            else if (saveOptionsForm.SelectedOption == ScanState.SkipAll)
                            {
                                //04: NO TO ALL - skip            
                                SkipItem(item);
                                // The current item is skipped first, and the flag then answers
                                // every later clash.
                                skipAll = true;
                            }
                            else if (saveOptionsForm.SelectedOption == ScanState.Append)
                            {
                                //05: Append - save with an appended count
                                SaveItem(item, GetAppendedName(item.Extension, item.Index, targetFolder));
                            }
                            else if (saveOptionsForm.SelectedOption == ScanState.AppendAll)
                            {
                                //06: Append All - save all with an appended count              
                                SaveItem(item, GetAppendedName(item.Extension, item.Index, targetFolder));
                                // Each append name comes from GetAppendedName, which probes the
                                // folder until a free name turns up.
                                appendAll = true;
                            }
                        }
                    }
                    else if (!cancelled
                    && !System.IO.File.Exists(GetTargetPath(targetFolder, item.FileName)))
                    {
                        // No clash, so the item is saved under its own name. Once cancelled is
                        // set, neither branch runs and the item is passed over.
                        SaveItem(item, filename);
                    }
                    // Counted after the item whatever happened to it, so progress advances even
                    // for skipped or passed-over items.
                    processedCount = i + 1;
                }
            }
            catch (IOException exception)
            {
                // An IOException ends the batch with a message box; items after the failing one
                // are left unprocessed.
                System.Windows.Forms.MessageBox.Show(exception.Message, "IO Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (NullReferenceException)
            {
                // A null reference in the save path is reported as the source partition being
                // absent, using the volume text from frmBrowser.
                System.Windows.Forms.MessageBox.Show("The results belong to partition '" + frmBrowser.SelectedVolumeText + "' which does not exist", "Partition Not Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // Any other failure goes to ErrorReporter and also ends the batch.
                ErrorReporter.ShowException(ex);
            }
        }
        /// <summary>
        /// Same flow as SaveFiles, but every item is read by sector range through SaveItemFromDrive
        /// from the drive reader; there is no file-system source branch.
        /// </summary>
        public void SaveFilesFromDrive(List<CarvedFile> files, string folder)
        {
            targetFolder = folder;
            stopwatch.Start();
            // Convert.ToInt64 rounds the per-percent step to a whole number, half to even. A total
            // of 50 bytes or less gives 0, and GetPercent then reports 0 for the whole run.
            onePercent = System.Convert.ToInt64(totalBytes / 100);

            try
            {
                for (int i = 0; i < files.Count; i++)
                {
                    CarvedFile item = files[i];
                    string filename = item.FileName;

                    if (!System.IO.Directory.Exists(targetFolder))
                    {
                        System.IO.Directory.CreateDirectory(targetFolder);
                    }
                    if (!cancelled
                    && System.IO.File.Exists(GetTargetPath(targetFolder, item.FileName)))
                    {
                        if (skipAll)
                        {
                            SkipItem(item);
                        }
                        else if (overwriteAll)
                        {
                            SaveItemFromDrive(item, targetFolder, filename);
                        }
                        else if (appendAll)
                        {
                            SaveItemFromDrive(item, targetFolder, GetAppendedName(item.Extension, item.Index, targetFolder));
                        }
                        else if (!overwriteAll && !skipAll)
                        {
                            // The dialog is modal over progressForm, so the loop waits here for
                            // the answer.
                            var saveOptionsForm = new SaveOptionsForm(false);
                            saveOptionsForm.filename_lb.Text = "File '" + filename + "' already exist? Would you like to overwrite it?";
                            saveOptionsForm.ShowDialog(progressForm);
                            //01: YES - overwrite        
                            if (saveOptionsForm.SelectedOption == ScanState.Overwrite)
                            {
                                SaveItemFromDrive(item, targetFolder, filename);
                            }
                            //02: YES TO ALL - overwrite               
                            else if (saveOptionsForm.SelectedOption == ScanState.OverwriteAll)
                            {
                                overwriteAll = true;
                                SaveItemFromDrive(item, targetFolder, filename);
                            }
                            //03: NO - skip
                            else if (saveOptionsForm.SelectedOption == ScanState.Skip)
                            {
                                SkipItem(item);
                            }
                            //04: NO TO ALL - skip            
                            else if (saveOptionsForm.SelectedOption == ScanState.SkipAll)
                            {
                                SkipItem(item);
                                skipAll = true;
                            }
                            //05: Append - save with an appended count
                            else if (saveOptionsForm.SelectedOption == ScanState.Append)
                            {
                                SaveItemFromDrive(item, targetFolder, GetAppendedName(item.Extension, item.Index, targetFolder));
                            }
                            //06: Append All - save all with an appended count              
                            else if (saveOptionsForm.SelectedOption == ScanState.AppendAll)
                            {
                                SaveItemFromDrive(item, targetFolder, GetAppendedName(item.Extension, item.Index, targetFolder));
                                appendAll = true;
                            }
                        }
                    }
                    else if (!cancelled
                    && !System.IO.File.Exists(GetTargetPath(targetFolder, item.FileName)))
                    {
                        SaveItemFromDrive(item, targetFolder, filename);
                    }
                    processedCount = i + 1;
                }
            }
            catch (IOException exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message, "IO Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (NullReferenceException)
            {
                // Here a null reference is reported as the source drive being absent, using the
                // drive text from frmBrowser.
                System.Windows.Forms.MessageBox.Show("The results belong to drive '" + frmBrowser.SelectedDriveText + "' which does not exist", "Drive Not Exist", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                ErrorReporter.ShowException(ex);
            }
        }

        /// <summary>
        /// Routes one item. Items with a SourceItem are read by their file-system location; the
        /// rest are read by carved sector range through the partition reader. fileName is the
        /// output name, which differs from the item's own name when appending.
        /// </summary>
        private void SaveItem(CarvedFile file, string fileName)
        {
            currentFileName = fileName;
            //Data Recovery using the file system reader
            if (file.SourceItem != null)
            {
                SaveItemFromSource(file, fileName);
            }
            else
            {
                // Offsets are sector numbers with the end exclusive. StartOffset 100 and EndOffset
                // 4196 give 4096 sectors, and 4096 × 512 = 2,097,152 bytes, which equals
                // largeSizeLimit and so takes the single-read path below.
                long sector = file.StartOffset;
                long end = file.EndOffset;
                uint sectorCount = (uint)(end - sector);
                double size = ((sectorCount) * sectorSize);

                // When the space check returns false, the item is not written and savedBytes does
                // not grow. The check may also change targetFolder before the path below is built.
                if (CheckDiskSpace(size))
                {
                    FileStream fileStream = new FileStream(GetTargetPath(targetFolder, fileName), FileMode.Create, FileAccess.Write);
                    int status = 1;
                    byte[] buffer;

                    // Larger items are read in fixed chunks so that no single buffer has to hold
                    // the whole file.
                    if (size > largeSizeLimit)
                    {
                        long rest = 0L;
                        // The loop starts at chunkSectors and stops before reaching sectorCount,
                        // leaving the last 1 to 2048 sectors for the tail read. For 5000 sectors
                        // it reads two chunks, at +0 and +2048, and the tail is 5000 − 4096 = 904
                        // sectors.
                        for (int i = chunkSectors; i < (sectorCount); i += chunkSectors)
                        {
                            buffer = frmBrowser.PartitionReader.ReadChunkAt(sector, (uint)chunkSectors, ref status);
                            // Writing file
                            if (buffer != null)
                            {
                                fileStream.Write(buffer, 0, buffer.Length);
                                this.savedBytes += buffer.Length;
                            }
                            else if (buffer == null)
                            {
                                // An unreadable chunk is written as zeros of the requested length,
                                // so later data stays at its proper file offset.
                                buffer = new byte[chunkSectors * sectorSize];
                                fileStream.Write(buffer, 0, buffer.Length);
                                this.savedBytes += buffer.Length;
                            }
                            sector += chunkSectors;
                        }
                        // rest is a sector count; it is passed straight to ReadChunkAt and scaled
                        // by sectorSize for the zero-filled fallback.
                        rest = end - sector;
                        if (rest > 0L)
                        {
                            buffer = frmBrowser.PartitionReader.ReadChunkAt(sector, (uint)rest, ref status);
                            // Writing file
                            if (buffer != null)
                            {
                                fileStream.Write(buffer, 0, buffer.Length);
                                this.savedBytes += buffer.Length;
                            }
                            else if (buffer == null)
                            {
                                buffer = new byte[rest * sectorSize];
                                fileStream.Write(buffer, 0, buffer.Length);
                                this.savedBytes += buffer.Length;
                            }
                        }
                        fileStream.Flush();
                        fileStream.Close();
                    }
                    else
                    {
                        // Items up to 2,097,152 bytes are read in one call covering the whole
                        // sector range.
                        buffer = frmBrowser.PartitionReader.ReadChunkAt(sector, sectorCount, ref status);
                        // Writing file
                        if (buffer != null)
                        {
                            fileStream.Write(buffer, 0, buffer.Length);
                            this.savedBytes += buffer.Length;
                        }
                        else if (buffer == null)
                        {
                            buffer = new byte[(sectorCount) * sectorSize];
                            fileStream.Write(buffer, 0, buffer.Length);
                            this.savedBytes += buffer.Length;
                        }
                        fileStream.Flush();
                        fileStream.Close();
                    }
                }
                return;
            }

        }

        /// <summary>
        /// Reads an item through a DataSource built from the browser form's file-system scanner and
        /// the item's Source. It uses the item's byte Size instead of a sector range, so the output
        /// length is exact rather than a whole number of sectors. Pieces are requested one after
        /// another from the same source.
        /// </summary>
        private void SaveItemFromSource(CarvedFile file, string fileName)
        {
            currentFileName = fileName;
            long size = (long)file.SourceItem.Size;

            if (CheckDiskSpace(size))
            {
                FileStream fileStream = new FileStream(GetTargetPath(targetFolder, fileName), FileMode.Create, FileAccess.Write);
                DataSource source = new DataSource(progressForm.browserForm.FileSystemScanner, file.SourceItem.Source);
                if (size > largeSizeLimit)    
                {
                    long written = 0L;
                    // Full pieces are read while more than one piece remains, so the tail is 1
                    // byte to 2,097,152 bytes. A 5 MiB item takes two full pieces and a 1 MiB
                    // tail; a 4 MiB item takes one full piece and a 2 MiB tail.
                    while (written + largeSizeLimit < size)
                    {
                        // A piece that cannot be read is written as zeros.
                        byte[] data = source.ReadBytes(largeSizeLimit) ?? new byte[largeSizeLimit];
                        fileStream.Write(data, 0, data.Length);
                        this.savedBytes += data.Length;
                        written += largeSizeLimit;
                    }
                    // The tail fits in an int because it is never larger than largeSizeLimit.
                    int rest = (int)(size - written);
                    if (rest > 0)
                    {
                        byte[] data = source.ReadBytes(rest) ?? new byte[rest];
                        fileStream.Write(data, 0, data.Length);
                        this.savedBytes += data.Length;
                    }
                    fileStream.Flush();
                    fileStream.Close();
                }
                else
                {
                    // The whole item is read in one call; the int cast stays in range because this
                    // branch only sees sizes up to largeSizeLimit.
                    byte[] data = source.ReadBytes((int)size);
                    // Writing file
                    if (data != null)
                    {
                        fileStream.Write(data, 0, data.Length);
                        this.savedBytes += data.Length;
                    }
                    else if (data == null)
                    {
                        data = new byte[size];
                        fileStream.Write(data, 0, data.Length);
                        this.savedBytes += data.Length;
                    }
                    fileStream.Flush();
                    fileStream.Close();
                }
            }
            return;
        }

        /// <summary>
        /// Drive-reader counterpart of the sector path in SaveItem, with the same sizing, chunking
        /// and zero-filling, but reading from frmBrowser.DriveReader.
        /// </summary>
        private void SaveItemFromDrive(CarvedFile file, string folder, string fileName)
        {
            currentFileName = fileName;
            long sector = file.StartOffset;
            long end = file.EndOffset;
            uint sectorCount = (uint)(end - sector);
            double size = ((sectorCount) * sectorSize);
            if (CheckDiskSpace(size))
            {
                // targetFolder, which a low disk space answer may have changed.
                FileStream fileStream = new FileStream(GetTargetPath(targetFolder, fileName), FileMode.Create, FileAccess.Write);
                int status = 1;
                 byte[] buffer;
                if (size > largeSizeLimit)
                {
                    long rest = 0L;

                    // Same bounds as in SaveItem: whole 2048-sector chunks while more than one
                    // chunk remains, then a tail of 1 to 2048 sectors.
                    for (int i = chunkSectors; i < (sectorCount); i += chunkSectors)
                    {
                        buffer = frmBrowser.DriveReader.ReadChunkAt(sector, (uint)chunkSectors, ref status);
                        // Writing file
                        if (buffer != null)
                        {
                            fileStream.Write(buffer, 0, buffer.Length);
                            this.savedBytes += buffer.Length;
                        }
                        else if (buffer == null)
                        {
                            buffer = new byte[chunkSectors * sectorSize];
                            fileStream.Write(buffer, 0, buffer.Length);
                            this.savedBytes += buffer.Length;
                        }
                        sector += chunkSectors;
                    }
                    rest = end - sector;
                    if (rest > 0L)
                    {
                        buffer = frmBrowser.DriveReader.ReadChunkAt(sector, (uint)rest, ref status);
                        // Writing file
                        if (buffer != null)
                        {
                            fileStream.Write(buffer, 0, buffer.Length);
                            this.savedBytes += buffer.Length;
                        }
                        else if (buffer == null)
                        {
                            buffer = new byte[rest * sectorSize];
                            fileStream.Write(buffer, 0, buffer.Length);
                            this.savedBytes += buffer.Length;
                        }
                    }
                    fileStream.Flush();
                    fileStream.Close();
                }
                else
                {
                    buffer = frmBrowser.DriveReader.ReadChunkAt(sector, sectorCount, ref status);
                    // Writing file
                    if (buffer != null)
                    {
                        fileStream.Write(buffer, 0, buffer.Length);
                        this.savedBytes += buffer.Length;
                    }
                    else if (buffer == null)
                    {
                        buffer = new byte[(sectorCount) * sectorSize];
                        fileStream.Write(buffer, 0, buffer.Length);
                        this.savedBytes += buffer.Length;
                    }
                    fileStream.Flush();
                    fileStream.Close();
                }
            }
            return;
        }

        /// <summary>
        /// Saves a single file
        /// </summary>
        /// <param name="file"></param>
        /// <param name="folder"></param>
        public void SaveSingleFile(CarvedFile file, string folder)
        {
            // the path 
            targetFolder = folder;
            //the name of the file
            currentFileName = file.FileName;
            // Unlike the batch loops, this does not create the folder or check the cancel flag.
            stopwatch.Start();
            // Rounded to a whole number as in SaveFilesFromDrive.
            onePercent = System.Convert.ToInt64(totalBytes / 100);
            int index = file.Index;
            // Set before saving, so the count shows one item even if it is then skipped or fails.
            processedCount = 1;

            try
            {
                string fileName = file.FileName;

                // The clash check and any appended name use the folder argument. The write itself
                // goes to targetFolder, which starts equal to folder but can be changed by a low
                // disk space answer.
                if (System.IO.File.Exists(GetTargetPath(folder, fileName))) {
                    if (this.skipAll) {
                        this.SkipItem(file);
                    }
                    else if (this.overwriteAll) {
                        this.SaveItem(file, fileName);
                    }
                    else if (this.appendAll) {
                        this.SaveItem(file, this.GetAppendedName(file.Extension, index, folder));
                    }
                    else if (!this.overwriteAll && !this.skipAll) {
                        var saveOptionsForm = new SaveOptionsForm(true);
                        saveOptionsForm.filename_lb.Text = "File '" + fileName + "' already exist? Would you like to overwrite it?";
                        saveOptionsForm.ShowDialog(progressForm);
                        if (saveOptionsForm.SelectedOption == ScanState.Overwrite) {
                            // save with original name
                            this.SaveItem(file, fileName);
                        }
                        else if (saveOptionsForm.SelectedOption == ScanState.OverwriteAll) {
                            // save with original name all
                            this.SaveItem(file, fileName);
                            this.overwriteAll = true;
                        }
                        else if (saveOptionsForm.SelectedOption == ScanState.Skip) {
                            // do not save
                            this.SkipItem(file);
                        }
                        else if (saveOptionsForm.SelectedOption == ScanState.SkipAll) {
                            // do not save all 
                            this.SkipItem(file);
                            this.skipAll = true;
                        }
                        else if (saveOptionsForm.SelectedOption == ScanState.Append) {
                            // save with a count 
                            this.SaveItem(file, this.GetAppendedName(file.Extension, index, folder));
                        }
                        else if (saveOptionsForm.SelectedOption == ScanState.AppendAll) {
                            //save with the count all
                            this.SaveItem(file, this.GetAppendedName(file.Extension, index, folder));
                            this.appendAll = true;
                        }
                    }
                }
                else {
                    // save data with original name 
                    this.SaveItem(file, fileName);
                }
            }
            catch (IOException exception) {
                MessageBox.Show(exception.Message, "IO Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (NullReferenceException)
            {
                // The partition named in this message is the targetName given to the constructor,
                // not frmBrowser's selection.
                MessageBox.Show("The results belong to partition '" + this.targetName + "' which does not exist", "Partition Not Exist", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                ErrorReporter.ShowException(ex);
            }
        }

        /// <summary>
        /// Single-item counterpart of SaveFilesFromDrive, with the same clash handling as
        /// SaveSingleFile but reading through SaveItemFromDrive.
        /// </summary>
        public void SaveSingleFileFromDrive(CarvedFile file, string folder)
        {
            targetFolder = folder;
            currentFileName = file.FileName;
            stopwatch.Start();
            onePercent = System.Convert.ToInt64(totalBytes / 100);
            int index = file.Index;
            processedCount = 1;
            try
            {
                string fileName = file.FileName;
                if (System.IO.File.Exists(GetTargetPath(folder, fileName)))
                {
                    if (skipAll)
                    {
                        SkipItem(file);
                    }
                    else if (overwriteAll)
                    {
                        SaveItemFromDrive(file, folder, fileName);
                    }
                    else if (appendAll)
                    {
                        SaveItemFromDrive(file, folder, GetAppendedName(file.Extension, index, folder));
                    }
                    else if (!overwriteAll && !skipAll)
                    {
                        var saveOptionsForm = new SaveOptionsForm(true);
                        saveOptionsForm.filename_lb.Text = "File '" + fileName + "' already exist? Would you like to overwrite it?";
                        saveOptionsForm.ShowDialog(progressForm);
                        //01: YES - overwrite        
                        if (saveOptionsForm.SelectedOption == ScanState.Overwrite)
                        {
                            SaveItemFromDrive(file, folder, fileName);
                        }
                        //02: YES TO ALL - overwrite               
                        else if (saveOptionsForm.SelectedOption == ScanState.OverwriteAll)
                        {
                            SaveItemFromDrive(file, folder, fileName);
                            overwriteAll = true;
                        }
                        //03: NO - skip
                        else if (saveOptionsForm.SelectedOption == ScanState.Skip)
                        {
                            SkipItem(file);
                        }
                        //04: NO TO ALL - skip            
                        else if (saveOptionsForm.SelectedOption == ScanState.SkipAll)
                        {
                            SkipItem(file);
                            skipAll = true;
                        }
                        //05: Append - save with an appended count
                        else if (saveOptionsForm.SelectedOption == ScanState.Append)
                        {
                            SaveItemFromDrive(file, folder, GetAppendedName(file.Extension, index, folder));
                        }
                        //06: Append All - save all with an appended count              
                        else if (saveOptionsForm.SelectedOption == ScanState.AppendAll)
                        {
                            SaveItemFromDrive(file, folder, GetAppendedName(file.Extension, index, folder));
                            appendAll = true;
                        }
                    }
                }
                else
                {
                    SaveItemFromDrive(file, folder, fileName);
                }
            }
            catch (IOException exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message, "IO Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (NullReferenceException)
            {
                System.Windows.Forms.MessageBox.Show("The results belong to partition '" + targetName + "' which does not exist", "Partition Not Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                ErrorReporter.ShowException(ex);
            }
        }

        /// <summary>
        /// Only increments the counter; nothing is written and the item itself is not looked at, so
        /// GetRemainingCount drops by one relative to processedCount.
        /// </summary>
        private void SkipItem(CarvedFile file)
        {
            skippedCount++;
        }

        /// <summary>
        /// Path.GetFileName keeps only the last path segment, so a name like sub\a.jpg lands
        /// directly in folder as a.jpg. The folder is joined with a literal backslash.
        /// </summary>
        private static string GetTargetPath(string folder, string fileName)
        {
            return folder + "\\" + Path.GetFileName(fileName);
        }

        /// <summary>
        /// Builds "&lt;extension&gt; &lt;index&gt;-&lt;count&gt;.&lt;extension in lower case&gt;"
        /// and tries count 0, 1, 2 and so on until no such file exists in folder. Extension JPG
        /// with index 12 gives "JPG 12-0.jpg", then "JPG 12-1.jpg". There is no upper bound on
        /// count, and a name is only known to be free at the moment of the check.
        /// </summary>
        private string GetAppendedName(string extension, int index, string folder)
        {
            int count = 0;
            while (true)
            {
                string name = extension + " " + index + "-" + count + "." + extension.ToLower();
                if (!File.Exists(GetTargetPath(folder, name)))// if not exist
                {
                    return name;
                }
                count++;
            }
        }

        /// <summary>
        /// Asks DiskSpaceChecker whether the drive holding targetFolder can take size bytes. If
        /// not, the user decides through a modal LowDiskSpace dialog. The return value tells the
        /// caller whether to write the file.
        /// </summary>
        public bool CheckDiskSpace(double size)
        {
            DiskSpaceChecker checker = new DiskSpaceChecker(System.IO.Path.GetPathRoot(targetFolder), size);
            if (!checker.HasEnoughSpace())
            {
                lowDiskSpaceForm = new LowDiskSpace(GetCurrentFileName(), targetFolder, checker);
                lowDiskSpaceForm.ShowDialog(progressForm);
                if (lowDiskSpaceForm.Result == ExportMode.TryAgain)
                {
                    // Try again re-runs the whole check and shows the dialog again each time space
                    // is still short.
                    return this.CheckDiskSpace(size);
                }
                if (lowDiskSpaceForm.Result == ExportMode.CancelAll)
                {
                    // Cancel all ticks the progress form's closing box and sets cancelled, so the
                    // batch loops pass over every later item. The current item is not counted as
                    // skipped.
                    this.progressForm.closingBox.Checked = true;
                    this.cancelled = true;
                    return false;
                }
                if (lowDiskSpaceForm.Result == ExportMode.OtherFolder)
                {
                    // Another folder redirects this write, all later writes and the progress
                    // form's destination. True is returned without checking space on the new
                    // folder's drive.
                    targetFolder = lowDiskSpaceForm.NewFolder;
                    progressForm.destinationFolder = lowDiskSpaceForm.NewFolder;
                }
                else if (lowDiskSpaceForm.Result == ExportMode.SkipFile)
                {
                    // Skip file counts the item in the same counter that a clash answered with
                    // skip uses.
                    skippedCount++;
                    return false;
                }
            }
            // Also reached for any dialog result other than the four handled above.
            return true;
        }
    }
}
