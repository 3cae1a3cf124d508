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
    /// <summary>
    /// Reads a saved recovery session file. The first three lines hold the disk model, the serial
    /// and the partition key, the fourth a '?'-separated record of four fields, and every later
    /// line one recovered file.
    /// </summary>
    class RecoverySession
    {

        // Fields
        private string typeName;
        private List<CarvedFile> entries;
        private string filePath;
        public bool Loaded = false;
        public bool IsValid = true;
        /// <summary>
        /// Every line of the session file is split on this character, so a file written with
        /// another separator yields a single field per line.
        /// </summary>
        private char separatorChar = '?';
        /// <summary>
        /// Never changed in the shown code, so GetProgressPercent always returns 0.
        /// </summary>
        private int processedCount = 0;

        // Methods
        public RecoverySession(string path)
        {
            this.filePath = path;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public List<CarvedFile> Entries()
        {
            return this.entries;
        }

        /// <summary>
        /// Percent of entries processed, for example 30 of 120 gives 25. Only divides once
        /// processedCount is above zero, but entries is still null until Load has run.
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
        /// Returns 1 unless the session was recorded for a different disk or partition, in which
        /// case it shows a message, clears IsValid and returns 0. An exception is reported and
        /// still returns 1.
        /// </summary>
        public int Validate()
        {
            TextReader reader = null;
            try
            {
                reader = new StreamReader(this.filePath);
                string str = reader.ReadLine();
                string str2 = reader.ReadLine();
                string str3 = reader.ReadLine();
                // Filled in by the image header read below, and falls back to frmBrowser.SelectedDevice
                // when it stays empty.
                string pPath = "";
                string str5 = null;
                if (!string.IsNullOrEmpty(frmBrowser.SelectedVolume))
                {
                    DiskImage.ImageHeader header = DiskImage.FindHeader(frmBrowser.SelectedVolume, ref pPath);
                    // Partition key as "firstSector:sectorCount", compared with the third line of the file.
                    str5 = header.firstSector + ":" + header.sectorCount;
                }
                if (string.IsNullOrEmpty(pPath))
                {
                    pPath = frmBrowser.SelectedDevice;
                }
                bool flag = str == Recovery.PhysicalMedia.PhysicalDrive.GetModel(pPath);
                bool flag2 = str2 == Recovery.PhysicalMedia.PhysicalDrive.GetSerialNumber(pPath);
                string str6 = reader.ReadLine();
                // A fourth line with other than four fields, or a fourth field other than "True",
                // leaves flag3 false and so fails the whole-drive check below.
                char[] separator = new char[1];
                separator[0] = this.separatorChar;
                string[] strArray = str6.Split(separator);
                bool flag3 = false;
                if (strArray.Length == 4)
                {
                    if (strArray[3] == "False")
                    {
                        flag3 = false;
                    }
                    else if (strArray[3] == "True")
                    {
                        flag3 = true;
                    }
                }
                // With frmBrowser.SelectedVolume set, the check needs the disk and the partition key to
                // match and ignores flag3. Without it, the disk must match and the fourth field of
                // the fourth line must be "True".
                if (!string.IsNullOrEmpty(frmBrowser.SelectedVolume))
                {
                    if (!(flag && flag2) || (str3 != str5))
                    {
                        string text = "";
                        if (!(flag && flag2))
                        {
                            text = text + "Invalid drive selected, the recovery belongs to the DISK -> '" + str + "', with SERIAL -> '" + str2 + "'. ";
                        }
                        if (str3 != str5)
                        {
                            text = text + "Invalid partition selected to load the recovery, the recovery does not belong to this partition. Please select right disk or partition and try again.";
                        }
                        this.IsValid = false;
                        MessageBox.Show(text, "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return 0;
                    }
                }
                else if (!((flag && flag2) && flag3))
                {
                    string text2 = "";
                    if (!(flag && flag2))
                    {
                        text2 = text2 + "Invalid drive selected, the recovery belongs to the DISK -> '" + str + "', with SERIAL -> '" + str2 + "'. ";
                    }
                    text2 = text2 + "Invalid drive selected to load the recovery. Please select right disk or partition and try again.";
                    this.IsValid = false;
                    MessageBox.Show(text2, "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Hand);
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
        /// Repeats the checks of Validate and then reads every remaining line into entries. Loaded
        /// is set in the finally block, so it is also true after a rejected or failed load, and
        /// IsValid tells the two apart.
        /// </summary>
        public void Load()
        {
            TextReader reader = null;
            try
            {
                reader = new StreamReader(this.filePath);
                string str = reader.ReadLine();
                string str2 = reader.ReadLine();
                string str3 = reader.ReadLine();
                string pPath = "";
                string str5 = null;
                if (!string.IsNullOrEmpty(frmBrowser.SelectedVolume))
                {
                    DiskImage.ImageHeader header = DiskImage.FindHeader(frmBrowser.SelectedVolume, ref pPath);
                    str5 = header.firstSector + ":" + header.sectorCount;
                }
                if (string.IsNullOrEmpty(pPath))
                {
                    pPath = frmBrowser.SelectedDevice;
                }
                bool flag = str == Recovery.PhysicalMedia.PhysicalDrive.GetModel(pPath);
                bool flag2 = str2 == Recovery.PhysicalMedia.PhysicalDrive.GetSerialNumber(pPath);
                string str6 = reader.ReadLine();
                char[] separator = new char[1];
                separator[0] = this.separatorChar;
                string[] strArray = str6.Split(separator);
                bool flag3 = false;
                if (strArray.Length == 4)
                {
                    if (strArray[3] == "False")
                    {
                        flag3 = false;
                    }
                    else if (strArray[3] == "True")
                    {
                        flag3 = true;
                    }
                }
                if (!string.IsNullOrEmpty(frmBrowser.SelectedVolume))
                {
                    if (!(flag && flag2) || (str3 != str5))
                    {
                        string text = "";
                        if (!(flag && flag2))
                        {
                            text = text + "Invalid drive selected, the recovery belongs to the DISK -> '" + str + "', with SERIAL -> '" + str2 + "'. ";
                        }
                        if (str3 != str5)
                        {
                            text = text + "Invalid partition selected to load the recovery, the recovery does not belong to this partition. Please select right disk or partition and try again.";
                        }
                        this.IsValid = false;
                        MessageBox.Show(text, "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
                else if (!((flag && flag2) && flag3))
                {
                    string text2 = "";
                    if (!(flag && flag2))
                    {
                        text2 = text2 + "Invalid drive selected, the recovery belongs to the DISK -> '" + str + "', with SERIAL -> '" + str2 + "'. ";
                    }
                    text2 = text2 + "Invalid drive selected to load the recovery. Please select right disk or partition and try again.";
                    this.IsValid = false;
                    MessageBox.Show(text2, "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // An empty remainder leaves an empty list, not null.
                string str7 = reader.ReadLine();
                this.entries = new List<CarvedFile>();
                while (str7 != null)
                {
                    CarvedFile item = new CarvedFile();
                    string str8 = str7;
                    char[] chArray3 = new char[1];
                    chArray3[0] = this.separatorChar;
                    string[] strArray2 = str8.Split(chArray3);
                    // A first field other than "True" or "False" leaves the default of IsValid.
                    if (strArray2[0] == "True")
                    {
                        item.IsValid = true;
                    }
                    else if (strArray2[0] == "False")
                    {
                        item.IsValid = false;
                    }
                    item.Extension = strArray2[1];
                    item.FileName = strArray2[2];
                    item.SizeText = strArray2[3];
                    // Every line needs at least six fields, otherwise the indexing throws, the
                    // catch reports it and loading stops with the entries read so far.
                    item.StartOffset = Convert.ToInt64(strArray2[4]);
                    item.EndOffset = Convert.ToInt64(strArray2[5]);
                    // Only lines with exactly 19 fields carry the file-system record in fields 6
                    // to 18, and other lengths keep only the carved range.
                    if (strArray2.Length == 0x13)
                    {
                        App.Recovery.ScanBase.FileRecord struct2 = new App.Recovery.ScanBase.FileRecord();
                        struct2.fileName = strArray2[6];
                        struct2.itemType = strArray2[7];
                        struct2.recordFlags = Convert.ToByte(strArray2[8]);
                        struct2.created = DateTime.Parse(strArray2[9]);
                        struct2.accessed = DateTime.Parse(strArray2[10]);
                        struct2.modified = DateTime.Parse(strArray2[11]);
                        struct2.attributes = Convert.ToInt16(strArray2[12]);
                        struct2.recordId = Convert.ToUInt32(strArray2[13]);
                        struct2.parentId = Convert.ToUInt32(strArray2[14]);
                        struct2.size = Convert.ToUInt64(strArray2[15]);
                        struct2.hasStream = Convert.ToBoolean(strArray2[0x10]);
                        struct2.runOffset = Convert.ToInt64(strArray2[0x11]);
                        struct2.isResident = Convert.ToBoolean(strArray2[0x12]);
                        item.SourceOptions = new Scanning.RecoveredItem();
                        item.SourceOptions.Source = struct2;
                        item.SourceOptions.Extension = struct2.itemType;
                        item.SourceOptions.Path = struct2.fileName;
                        item.SourceOptions.Size = struct2.size;
                        // typeName is never assigned in the shown code, so this stays null.
                        item.SourceOptions.Name = this.typeName;
                    }
                    this.entries.Add(item);
                    str7 = reader.ReadLine();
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
