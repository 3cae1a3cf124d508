/*
 * Works through a list of RecoveredItem entries in order. For each item it reads the bytes from
 * the shared source, builds a CarvedFile and stores a thumbnail for it in TempStore. Results are
 * appended to the shared frmBrowser.FoundFiles, and each item bumps Processed, which GetProgress turns
 * into a percentage for a polling caller. Call Run once; Finished becomes true when the loop ends,
 * including after an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using GallaLor;
using Layout;
using App.Imaging2;
using Carving;
using App.Imaging;

namespace Scanning
{
    class ProgressTracker
    {
        private ProgressTracker.JobState state;
        public bool Finished = false;
        public int Processed = 0;
        public object Source;
        public bool Cancelled = false;
        public int Counter = 0;
        private List<RecoveredItem> items;
        public List<CarvedFile> Results;
        private DataSource dataSource = null;
        public string CurrentPath = null;

        public ProgressTracker(int id, object source, List<RecoveredItem> itemList)
        {
            // State is only ever set here, so it is always Running and Run always processes the
            // list.
            this.state = JobState.Running;
            this.Source = source;
            this.items = itemList;
        }
        public void Run()
        {
            if (this.state == JobState.Running)
                this.ProcessAll();
        }
        private void ProcessAll()
        {
            try
            {
                this.Results = new List<CarvedFile>();
                int index = 0;
                while (index < this.items.Count)
                {
                    this.ProcessItem(this.items[index].Name, this.items[index], index);
                    ++index;
                }
                this.Finished = true;
            }
            catch (Exception ex)
            {
                ErrorReporter.ShowException(ex);
            }
            finally
            {
                this.Finished = true;
            }
        }
        private void ProcessItem(string name, RecoveredItem item, int index)
        {
            try
            {
                if (this.state == JobState.Running)
                {
                    this.CurrentPath = item.Path;
                    string sizeText = Layout.SizeConverter.FormatSize(item.Size);
                    this.dataSource = new DataSource(this.Source, item.Source);
                    MemoryStream memoryStream = null;
                    byte[] data;
                    // Sources shorter than 52428800 bytes are read fully into a MemoryStream.
                    // Empty or unreadable ones return early with nothing added, though the finally
                    // block still counts them. Larger sources leave memoryStream null, so the
                    // loader receives null.
                    if (this.dataSource.Length() < 52428800L)
                    {
                        if (this.dataSource.Length() > 0L)
                        {
                            data = this.dataSource.ReadBytes((int)this.dataSource.Length());
                            if (data == null)
                                return;
                            memoryStream = new MemoryStream(data);
                        }
                        else
                            return;
                    }
                    // The first argument is the count of FoundFiles before the Add below, which is the
                    // index this file will occupy.
                    CarvedFile carvedFile = new CarvedFile(frmBrowser.FoundFiles.Count, true, item.Extension, item.Path, sizeText, 0L, 0L, item);
                    Image image = ImageLoader.LoadImage(frmBrowser.IsDriveSelected, carvedFile, memoryStream);
                    // On every path that reaches the Add, one TempStore segment is appended,
                    // either the JPEG thumbnail or an empty one, so segment positions line up with
                    // list indexes.
                    if (image != null)
                    {
                        Image thumbnail = ImageResizer.CreateThumbnail(image);
                        image.Dispose();
                        if (thumbnail != null)
                        {
                            TempStore.Append(ImageEncoder.ToJpegBytes(thumbnail));
                            thumbnail.Dispose();
                            carvedFile.HasThumbnail = true;
                        }
                        else
                            TempStore.AppendEmptySegment();
                    }
                    else
                        TempStore.AppendEmptySegment();
                    frmBrowser.FoundFiles.Add(carvedFile);
                }
            }
            catch (Exception ex)
            {
                ErrorReporter.ShowException(ex);
            }
            finally
            {
                // Runs for every item, including early returns and caught exceptions, so Processed
                // reaches items.Count when the loop ends.
                ++this.Processed;
                if (this.dataSource != null)
                    this.dataSource.Close();
                this.dataSource = null;
            }
        }
        public int GetProgress()
        {
            if (frmBrowser.IsDriveSelected)
            {
                if (this.items.Count > 0)
                {
                    int percent = this.Processed * 100 / this.items.Count;
                    if (percent >= 0 && percent <= 100)
                        return percent;
                }
            }
            else if (this.items.Count > 0)
            {
                // Example: 3 of 12 processed gives 300 / 12 = 25. An empty list returns 0.
                int percent = this.Processed * 100 / this.items.Count;
                if (percent >= 0 && percent <= 100)
                    return percent;
            }
            return 0;
        }
        public int GetProcessedCount()
        {
            return this.Processed;
        }
        internal enum JobState : byte
        {
            Idle,
            Running
        }
    }
}
