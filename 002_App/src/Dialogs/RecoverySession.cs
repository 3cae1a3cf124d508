/*
 * Reads a saved list of recovered files from a text file, but only after checking that the list
 * belongs to the disk or partition now selected in frmBrowser. The file holds a drive model, a
 * serial, a partition key and a record line, followed by one '?'-separated line per entry.
 * Validate runs that check alone and answers 1 or 0; Load repeats it and then builds the
 * CarvedFile list that Entries returns. IsValid and Loaded report the outcome to callers, and
 * GetProgressPercent scales processedCount by the entry count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using App.Imaging;
using App.Imaging2;
using Carving;
using FileModes;

namespace Dialogs
{
    class RecoverySession
    {

        // Fields
        private string typeName;
        /// <summary>
        /// Stays null until Load passes the drive check; it is created before the first entry is
        /// read, so a failure part way keeps the entries already added.
        /// </summary>
        private List<CarvedFile> entries;
        private string filePath;
        /// <summary>
        /// Set in Load's finally block, so it becomes true after any return or exception, including
        /// a failed drive check; IsValid tells those outcomes apart.
        /// </summary>
        public bool Loaded = false;
        /// <summary>
        /// Starts true and is cleared only when a drive or partition check fails; an exception
        /// while reading leaves it unchanged.
        /// </summary>
        public bool IsValid = true;
        /// <summary>
        /// Field separator for the record line and for every entry line; a field containing this
        /// character would shift the fields after it.
        /// </summary>
        private char separatorChar = '?';
        private int processedCount = 0;

        // Methods
        public RecoverySession(string path)
        {
            this.filePath = path;
        }

        public List<CarvedFile> Entries()
        {
            return this.entries;
        }

        /// <summary>
        /// Integer percentage of entries processed, rounded down: 3 of 8 gives 300 / 8 = 37. While
        /// processedCount is 0 it returns 0 without reading entries, which may still be null.
        /// </summary>
        public int GetProgressPercent()
        {
            if (this.processedCount > 0)
            {
                return ((this.processedCount * 100) / this.entries.Count);
            }
            return 0;
        }

        /// <summary>
        /// Runs the drive and partition check without reading entries, returning 0 after showing
        /// why it failed. An exception is reported through ErrorReporter and then falls through to
        /// return 1, as does a passing check.
        /// </summary>
        public int Validate()
        {
            TextReader reader = null;
            try
            {
                reader = new StreamReader(this.filePath);
                // The first three lines are the drive model, its serial number and the partition
                // key, in that order.
                string model = reader.ReadLine();
                string serial = reader.ReadLine();
                string partitionKey = reader.ReadLine();
                // Filled in by the image header read below, and falls back to frmBrowser.SelectedDevice
                // when it stays empty.
                string devicePath = "";
                string selectedPartitionKey = null;
                if (!string.IsNullOrEmpty(frmBrowser.SelectedVolume))
                {
                    DiskImage.ImageHeader header = DiskImage.FindHeader(frmBrowser.SelectedVolume, ref devicePath);
                    // Partition key as "firstSector:sectorCount", compared with the third line of the file.
                    selectedPartitionKey = header.firstSector + ":" + header.sectorCount;
                }
                if (string.IsNullOrEmpty(devicePath))
                {
                    devicePath = frmBrowser.SelectedDevice;
                }
                // Both model and serial must equal the values read from the drive at devicePath;
                // either mismatch counts as a different disk.
                bool sameModel = model == Recovery.PhysicalMedia.PhysicalDrive.GetModel(devicePath);
                bool sameSerial = serial == Recovery.PhysicalMedia.PhysicalDrive.GetSerialNumber(devicePath);
                string recordLine = reader.ReadLine();
                // A fourth line with other than four fields, or a fourth field other than "True",
                // leaves wholeDrive false and so fails the whole-drive check below.
                char[] separator = new char[1];
                separator[0] = this.separatorChar;
                // A file with only three lines gives a null recordLine, and Split then throws into
                // the catch below.
                string[] record = recordLine.Split(separator);
                bool wholeDrive = false;
                if (record.Length == 4)
                {
                    if (record[3] == "False")
                    {
                        wholeDrive = false;
                    }
                    else if (record[3] == "True")
                    {
                        wholeDrive = true;
                    }
                }
                // With frmBrowser.SelectedVolume set, the check needs the disk and the partition key to
                // match and ignores wholeDrive. Without it, the disk must match and the fourth field of
                // the fourth line must be "True".
                if (!string.IsNullOrEmpty(frmBrowser.SelectedVolume))
                {
                    // A header with firstSector 2048 and sectorCount 409600, for example, needs a
                    // third line of exactly "2048:409600"; the messages for disk and partition are
                    // joined when both fail.
                    if (!(sameModel && sameSerial) || (partitionKey != selectedPartitionKey))
                    {
                        string message = "";
                        if (!(sameModel && sameSerial))
                        {
                            message = message + "Invalid drive selected, the recovery belongs to the DISK -> '" + model + "', with SERIAL -> '" + serial + "'. ";
                        }
                        if (partitionKey != selectedPartitionKey)
                        {
                            message = message + "Invalid partition selected to load the recovery, the recovery does not belong to this partition. Please select right disk or partition and try again.";
                        }
                        this.IsValid = false;
                        MessageBox.Show(message, "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return 0;
                    }
                }
                else if (!((sameModel && sameSerial) && wholeDrive))
                {
                    string message = "";
                    if (!(sameModel && sameSerial))
                    {
                        message = message + "Invalid drive selected, the recovery belongs to the DISK -> '" + model + "', with SERIAL -> '" + serial + "'. ";
                    }
                    // This sentence is added on every failure here, including when the disk
                    // matches and only the whole-drive flag is missing.
                    message = message + "Invalid drive selected to load the recovery. Please select right disk or partition and try again.";
                    this.IsValid = false;
                    MessageBox.Show(message, "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return 0;
                }
            }
            catch (Exception exception)
            {
                ErrorReporter.ShowException(exception);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return 1;
        }

        /// <summary>
        /// Repeats Validate's check on a fresh reader and, if it passes, reads every remaining line
        /// as one entry. Failures return after the message box, and exceptions are reported, in
        /// both cases leaving Loaded true.
        /// </summary>
        public void Load()
        {
            TextReader reader = null;
            try
            {
                reader = new StreamReader(this.filePath);
                string model = reader.ReadLine();
                string serial = reader.ReadLine();
                string partitionKey = reader.ReadLine();
                string devicePath = "";
                string selectedPartitionKey = null;
                if (!string.IsNullOrEmpty(frmBrowser.SelectedVolume))
                {
                    DiskImage.ImageHeader header = DiskImage.FindHeader(frmBrowser.SelectedVolume, ref devicePath);
                    selectedPartitionKey = header.firstSector + ":" + header.sectorCount;
                }
                if (string.IsNullOrEmpty(devicePath))
                {
                    devicePath = frmBrowser.SelectedDevice;
                }
                bool sameModel = model == Recovery.PhysicalMedia.PhysicalDrive.GetModel(devicePath);
                bool sameSerial = serial == Recovery.PhysicalMedia.PhysicalDrive.GetSerialNumber(devicePath);
                string recordLine = reader.ReadLine();
                char[] separator = new char[1];
                separator[0] = this.separatorChar;
                string[] record = recordLine.Split(separator);
                bool wholeDrive = false;
                if (record.Length == 4)
                {
                    if (record[3] == "False")
                    {
                        wholeDrive = false;
                    }
                    else if (record[3] == "True")
                    {
                        wholeDrive = true;
                    }
                }
                if (!string.IsNullOrEmpty(frmBrowser.SelectedVolume))
                {
                    if (!(sameModel && sameSerial) || (partitionKey != selectedPartitionKey))
                    {
                        string message = "";
                        if (!(sameModel && sameSerial))
                        {
                            message = message + "Invalid drive selected, the recovery belongs to the DISK -> '" + model + "', with SERIAL -> '" + serial + "'. ";
                        }
                        if (partitionKey != selectedPartitionKey)
                        {
                            message = message + "Invalid partition selected to load the recovery, the recovery does not belong to this partition. Please select right disk or partition and try again.";
                        }
                        this.IsValid = false;
                        MessageBox.Show(message, "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
                else if (!((sameModel && sameSerial) && wholeDrive))
                {
                    string message = "";
                    if (!(sameModel && sameSerial))
                    {
                        message = message + "Invalid drive selected, the recovery belongs to the DISK -> '" + model + "', with SERIAL -> '" + serial + "'. ";
                    }
                    message = message + "Invalid drive selected to load the recovery. Please select right disk or partition and try again.";
                    this.IsValid = false;
                    MessageBox.Show(message, "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Every line after the record line is one entry, read until end of file; an empty
                // line splits into one field and throws at fields[1], ending the load.
                string line = reader.ReadLine();
                this.entries = new List<CarvedFile>();
                while (line != null)
                {
                    CarvedFile item = new CarvedFile();
                    char[] separators = new char[1];
                    separators[0] = this.separatorChar;
                    // Fields 0 to 5 are the checked flag, extension, file name, size text and the
                    // start and end offsets, so each line needs at least six fields.
                    string[] fields = line.Split(separators);
                    // A first field other than "True" or "False" leaves the default of IsChecked.
                    if (fields[0] == "True")
                    {
                        item.IsChecked = true;
                    }
                    else if (fields[0] == "False")
                    {
                        item.IsChecked = false;
                    }
                    item.Extension = fields[1];
                    item.FileName = fields[2];
                    item.SizeText = fields[3];
                    // Offsets are parsed as decimal 64-bit integers; text that is not one throws
                    // and stops the load with the entries read so far.
                    item.StartOffset = Convert.ToInt64(fields[4]);
                    item.EndOffset = Convert.ToInt64(fields[5]);
                    // Only a line of exactly 19 fields carries the file-system record in fields 6
                    // to 18; a line with any other count keeps just the carved data and leaves
                    // SourceItem unset here.
                    if (fields.Length == 19)
                    {
                        App.Recovery.ScanBase.FileRecord fileRecord = new App.Recovery.ScanBase.FileRecord();
                        fileRecord.fileName = fields[6];
                        fileRecord.itemType = fields[7];
                        fileRecord.recordFlags = Convert.ToByte(fields[8]);
                        // DateTime.Parse reads the three timestamps with the current culture's
                        // formats.
                        fileRecord.created = DateTime.Parse(fields[9]);
                        fileRecord.accessed = DateTime.Parse(fields[10]);
                        fileRecord.modified = DateTime.Parse(fields[11]);
                        fileRecord.attributes = Convert.ToInt16(fields[12]);
                        fileRecord.recordId = Convert.ToUInt32(fields[13]);
                        fileRecord.parentId = Convert.ToUInt32(fields[14]);
                        fileRecord.size = Convert.ToUInt64(fields[15]);
                        fileRecord.hasStream = Convert.ToBoolean(fields[16]);
                        fileRecord.runOffset = Convert.ToInt64(fields[17]);
                        fileRecord.isResident = Convert.ToBoolean(fields[18]);
                        // The RecoveredItem copies type, path and size from the record and keeps
                        // the record itself as Source.
                        item.SourceItem = new Scanning.RecoveredItem();
                        item.SourceItem.Source = fileRecord;
                        item.SourceItem.Extension = fileRecord.itemType;
                        item.SourceItem.Path = fileRecord.fileName;
                        item.SourceItem.Size = fileRecord.size;
                        item.SourceItem.Name = this.typeName;
                    }
                    this.entries.Add(item);
                    line = reader.ReadLine();
                }
                reader.Close();
            }
            catch (Exception exception)
            {
                ErrorReporter.ShowException(exception);
            }
            finally
            {
                this.Loaded = true;
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
    }
}
