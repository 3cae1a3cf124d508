/*
 * Collects scanned file records keyed by record id and hands them on as RecoveredItem lists for
 * loading. Construction rebuilds the static allowedExtensions from the headers named in
 * frmBrowser.SelectedTypes, and IsAllowedExtension checks extensions against it. Because the list is
 * static, every new FileList changes the filter seen by all callers.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using GallaLor.FileHeaders;
using App.Recovery;
using App.Imaging;

namespace Scanning
{
    class FileList
    {
        public static ArrayList allowedExtensions;
        /// <summary>
        /// Sorted by record id, so ToEntryList returns items in ascending id order, not in the
        /// order they were added.
        /// </summary>
        private SortedList<uint, FoundFile> entries;
        public SortedList<uint, FoundFile> Entries()
        {
            return this.entries;
        }
        public List<RecoveredItem> ToEntryList()
        {
            List<RecoveredItem> items = new List<RecoveredItem>();
            for (int index = 0; index < this.Entries().Count; ++index)
            {
                RecoveredItem item = new RecoveredItem();
                // The scan record is carried as Source, which ProgressTracker passes to DataSource
                // before reading the file's bytes.
                item.Source = this.entries.Values[index].Record;
                item.Extension = this.entries.Values[index].Extension;
                item.Path = this.entries.Values[index].Path;
                item.Name = this.entries.Values[index].Name;
                item.Size = this.entries.Values[index].Size;
                items.Add(item);
            }
            return items;
        }
        public FileList()
        {
            this.LoadAllowedExtensions();
        }
        private void LoadAllowedExtensions()
        {
            this.entries = new SortedList<uint, FoundFile>();
            FileList.allowedExtensions = new ArrayList();
            // If the header dictionary is null the list stays empty, and IsAllowedExtension then
            // returns false for every extension.
            if (null != frmBrowser.FileTypes)
            {
                for (int index = 0; index < frmBrowser.SelectedTypes.Count; ++index)
                {
                    HeadersStorageManager headersStorageManager;
                    frmBrowser.FileTypes.TryGetValue(frmBrowser.SelectedTypes[index], out headersStorageManager);
                    FileList.allowedExtensions.Add(headersStorageManager.extension.ToLower());
                }
            }
        }
        /// <summary>
        /// Adds a scanned file unless an entry with the same record id already exists.
        /// </summary>
        public void AddEntry(ScanBase.FileRecord record, string name)
        {
            if (!this.entries.ContainsKey(record.recordId))
                this.entries.Add(record.recordId, new FoundFile(record, name));
        }
        public static bool IsAllowedExtension(string extension)
        {
            // jpe and jpeg count as allowed whenever jpg is. This check matches them only in lower
            // case; other casings reach the general lookup lowercased.
            if ((extension == "jpe" || extension == "jpeg")
                 && FileList.allowedExtensions.Contains("jpg"))
                return true;
            else if (FileList.allowedExtensions.Contains(extension.ToLower()))
                return true;
            else
                return false;
        }
    }
}
