/*
 * Base class for file-system scanners: it holds a volume's DiskSource, boot-sector values, scan
 * counters and the WinForms controls that show progress. Subclasses supply the scanning through
 * the virtual hooks, whose base versions do nothing or return 0, null or an empty list. Each found
 * entry goes through AddRecord, which drops or flags duplicate folders, hands the record to the
 * progress processor at a running index, and files that index under its parent id. ScanFolders
 * runs afterwards and adds a placeholder root plus folders for parent ids that no recorded folder
 * covers. The progress processor must be set before either of them, and the progress controls
 * before UpdateStatusText or ScanFolders.
 */
namespace App.Recovery
{
    using FileModes;
    using FileSystemStructs;
    using NtfsRecovery;
    using RawRecoveryWizard;
    using global::Recovery.PhysicalMedia;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using VolumeStructs;

    internal class ScanBase
    {
        public static bool traceEnabled = false;
        /// <summary>
        /// Names accepted by IsSupportedFileSystem. The list is static, so one list is shared by
        /// every scanner, and ArrayList.Contains matches with Equals, so the check is
        /// case-sensitive.
        /// </summary>
        public static ArrayList supportedFileSystems = new ArrayList();
        public BootSector bootSector;
        public string fileSystem;
        public DiskImage.ImageHeader imageHeader;
        /// <summary>
        /// Storage for accepted records, addressed by the index that recordIndex hands out.
        /// AddRecord appends to it, and ResolveDuplicateFolder reads and replaces entries in place.
        /// </summary>
        public EntryProcessor progress;
        protected long firstOffset;
        protected long lastOffset;
        protected DiskSource diskSource;
        protected string volumeName;
        protected string imagePath;
        protected EntryList recoveryContext;
        protected long byteCount;
        protected ProgressClass progressWindow;
        protected TextBox recordBox;
        protected TextBox fileCountBox;
        protected TextBox folderCountBox;
        protected TextBox percentBox;
        protected TextBox bytesBox;
        protected TextBox nameBox;
        protected Label statusLabel;
        protected ProgressBar scanProgressBar;
        public uint firstFolderId = 0;
        public List<FileRecord> records = new List<FileRecord>();
        public ArrayList extents = new ArrayList();
        /// <summary>
        /// Maps a parent id to the store indexes (not record ids) of its children, kept sorted by
        /// parent id, so ScanFolders walks parents in ascending order.
        /// </summary>
        public SortedList<uint, List<int>> childrenByParent = new SortedList<uint, List<int>>();
        protected List<FileRecord> pendingRecords = new List<FileRecord>();
        /// <summary>
        /// Maps a folder record id to the store slot of the first record seen with that id. Only
        /// ResolveDuplicateFolder fills it, so later duplicates are always compared against that
        /// first slot.
        /// </summary>
        protected SortedList<uint, int> recordIndexById = new SortedList<uint, int>();
        public bool isActive = true;
        public bool skipUnallocated = false;
        public int bytesPerSector = 0x200;
        /// <summary>
        /// Maps a folder record id to its parent id. A stored parent of 0 makes ScanFolders skip
        /// the parent check for that folder.
        /// </summary>
        protected Hashtable knownFolders = new Hashtable();
        private bool reservedFlag = false;
        protected int folderCount = 0;
        protected int fileCount = 0;
        /// <summary>
        /// Next free slot in the progress store. It grows by one per accepted record, so a dropped
        /// duplicate folder takes no slot.
        /// </summary>
        protected int recordIndex = 0;
        protected long fileBytes = 0L;
        protected long bytesScanned = 0L;
        protected long volumeBytes = 0L;
        protected string currentName = "";
        protected int percentDone = 0;
        /// <summary>
        /// Folder records keyed by id, which ScanFolders uses instead of a generated placeholder
        /// when a referenced id has no entry in knownFolders.
        /// </summary>
        protected Hashtable pendingFolders = new Hashtable();
        private bool running = false;
        protected bool logEnabled = false;
        public FileSystemKind fileSystemKind = FileSystemKind.Ext;
        public static uint defaultBufferSize = 0x2000;
        private ScanStage stage = ScanStage.Idle;
        public static short FlagBit0 = 1;
        public static short FlagBit1 = 2;
        public static short FlagBit2 = 4;
        public static short FlagBit3 = 8;
        public static short FlagBit4 = 0x10;
        /// <summary>
        /// Set on whichever of two same-id folders with different parents has the earlier modified
        /// time (the stored one on a tie); both records are kept.
        /// </summary>
        public static short FlagSuperseded = 0x20;
        public static short FlagBit6 = 0x40;
        public static short FlagBit7 = 0x80;
        public static short FlagBit8 = 0x100;

        public ScanBase()
        {
        }

        /// <summary>
        /// Opens the volume through a local-drive source when the device is a physical drive,
        /// otherwise through an image-file source; both get the header found for this volume. When
        /// the device name contains LOGICAL, the image path is the volume name itself.
        /// </summary>
        public ScanBase(string volume, string device, bool active)
        {
            string text = "";
            if (device.Contains("LOGICAL"))
            {
                text = volume;
            }
            else
            {
                text = device;
            }
            SortedList list = (SortedList) DiskImage.Volumes[device];
            DiskImage.ImageHeader header = new DiskImage.ImageHeader();
            if (list != null)
            {
                header = (DiskImage.ImageHeader) list[volume];
            }
            if (PhysicalDrive.IsPhysicalDrive(device))
            {
                this.diskSource = new LocalDiskSource(device, PhysicalDrive.GetLocalDrive(device), header);
            }
            else
            {
                this.diskSource = new FileImageSource(text, header);
            }
            this.imageHeader = header;
            this.SetActive(active);
            this.volumeName = volume;
            this.imagePath = device;
            this.childrenByParent = new SortedList<uint, List<int>>();
            // Holds the header's sector count, a count of sectors rather than bytes.
            this.volumeBytes = this.imageHeader.sectorCount;
            defaultBufferSize = 0x2000;
            // Initialize is a virtual call made from the base constructor, so a subclass override
            // runs before that subclass's own constructor body.
            this.Initialize();
        }

        /// <summary>
        /// Records a folder as known with parent 0. Hashtable.Add throws on an id that is already
        /// present, unlike AddRecord, which checks first.
        /// </summary>
        protected void AddKnownFolder(uint folderId)
        {
            this.knownFolders.Add(folderId, 0u);
        }

        public virtual void BeginScan(string target)
        {
        }

        public virtual int BindControls(TextBox recordText, TextBox fileCountText, TextBox folderCountText, TextBox percentText, TextBox bytesText, TextBox nameText, Label status, ProgressBar progressBar)
        {
            return 0;
        }

        protected virtual void Initialize()
        {
        }

        public virtual int CountItems()
        {
            return 0;
        }

        public virtual byte[] ReadClusterData(uint cluster)
        {
            return null;
        }

        /// <summary>
        /// Integer division truncates, so every offset inside one unit maps to the same number; a
        /// zero signature field throws DivideByZeroException.
        /// </summary>
        public uint ToClusterNumber(long offset)
        {
            return (uint) (offset / this.bootSector.signature);
        }

        public long ToSectorNumber(long offset)
        {
            return offset / PhysicalDrive.SectorSize;
        }

        public virtual ArrayList GetRunList(long offset, uint length, ref int status, int index)
        {
            return new ArrayList();
        }

        public virtual byte[] ReadBytesAt(long offset, uint length)
        {
            return null;
        }

        public ScanStage GetStage()
        {
            return this.stage;
        }

        public void SetStage(ScanStage value)
        {
            this.stage = value;
        }

        /// <summary>
        /// Chooses where records go: a log-backed processor writing to logPath, or a silent one.
        /// This or SetProgress has to run before AddRecord or ScanFolders, which call methods on
        /// progress directly.
        /// </summary>
        public void ConfigureProgress(bool useLog, string logPath)
        {
            if (useLog)
            {
                this.progress = new FileModes.LogProgress(this, logPath);
            }
            else
            {
                this.progress = new NtfsRecovery.SilentProgress(this);
            }
        }

        public void SetProgress(EntryProcessor processor)
        {
            this.progress = processor;
        }

        /// <summary>
        /// The record line reads like File record # (42)  'name', built from the current index and
        /// name.
        /// </summary>
        protected void UpdateStatusText()
        {
            this.folderCountBox.Text = this.folderCount + " Folders";
            this.fileCountBox.Text = this.fileCount + " Files";
            TextBox box = this.recordBox;
            object[] args = new object[] { "File record # (", this.recordIndex, ")  '", this.currentName, "'" };
            box.Text = string.Concat(args);
            // Capped at 100, the bar's default maximum, because ProgressBar.Value throws outside
            // its range. The percent text keeps the raw value, so 105 shows as 105%.
            this.scanProgressBar.Value = (this.percentDone > 100) ? 100 : this.percentDone;
            this.percentBox.Text = this.percentDone + "%";
            this.bytesBox.Text = this.bytesScanned.ToString();
        }

        public bool IsRunning()
        {
            return this.running;
        }

        /// <summary>
        /// Names holding any reserved character lose NUL and get underscores for the other nine
        /// characters, and the device-name checks are then skipped. Otherwise, a base name of con,
        /// aux, prn or nul in any case gains a leading underscore (aux.txt becomes _aux.txt). So
        /// does an exact four-character lptN or comN name with N from 0 to 9: COM3 becomes _COM3,
        /// while com3.txt stays unchanged.
        /// </summary>
        public static string SanitizeFileName(string name)
        {
            try
            {
                string withoutExtension;
                try
                {
                    withoutExtension = Path.GetFileNameWithoutExtension(name);
                    Path.GetExtension(name);
                }
                catch
                {
                    // If the Path calls throw, the base name counts as empty and matches none of
                    // the device names.
                    withoutExtension = "";
                }
                if (name.Contains("\0") || name.Contains("\"") || name.Contains("/") || name.Contains(":") || name.Contains("*") || name.Contains("?") || name.Contains("<") || name.Contains(">") || name.Contains("|") || name.Contains(@"\"))
                {
                    name = name.Replace("\0", "");
                    name = name.Replace("\"", "_");
                    name = name.Replace("/", "_");
                    name = name.Replace(":", "_");
                    name = name.Replace("*", "_");
                    name = name.Replace("?", "_");
                    name = name.Replace("<", "_");
                    name = name.Replace(">", "_");
                    name = name.Replace("|", "_");
                    name = name.Replace(@"\", "_");
                }
                else if ((withoutExtension.ToLower() == "con") || (withoutExtension.ToLower() == "aux") || (withoutExtension.ToLower() == "prn") || (withoutExtension.ToLower() == "nul"))
                {
                    name = "_" + name;
                }
                else if ((name.Length == 4) && ((name.Substring(0, 3).ToLower() == "lpt") || (name.Substring(0, 3).ToLower() == "com")))
                {
                    for (int i = 0; i < 10; i++)
                    {
                        if ((name.ToLower() == ("lpt" + i)) || (name.ToLower() == ("com" + i)))
                        {
                            name = "_" + name;
                            break;
                        }
                    }
                }
            }
            catch
            {
                // A null name fails at the first Contains call and is returned as null.
                return name;
            }
            return name;
        }

        protected byte[] ReadRawBytes(long offset, uint length)
        {
            return this.diskSource.ReadSector(offset, length);
        }

        protected byte[] ReadRawBytesWithStatus(long offset, uint length, TextBox statusBox)
        {
            return this.diskSource.ReadSectors(offset, length, statusBox);
        }

        public int GetRecordIndex()
        {
            return this.recordIndex;
        }

        /// <summary>
        /// Returns the text after the last dot, or "" when there is no dot. For example,
        /// archive.tar.gz gives gz, and a name ending in a dot gives "".
        /// </summary>
        public static string GetExtension(string name)
        {
            int index = name.LastIndexOf('.');
            if (index == -1)
            {
                return "";
            }
            index++;
            int length = name.Length - index;
            return name.Substring(index, length);
        }

        public bool IsResumable()
        {
            return false;
        }

        /// <summary>
        /// Replaces the same characters as SanitizeFileName except backslash and NUL, so backslash
        /// separators survive but a drive colon does not: C:\data\a?b becomes C_\data\a_b.
        /// </summary>
        public string SanitizePath(string path)
        {
            if (((((!path.Contains("\"") && !path.Contains("/")) && (!path.Contains(":") && !path.Contains("*"))) && (!path.Contains("?") && !path.Contains("<"))) && (!path.Contains(">") && !path.Contains("|"))))
            {
                return path;
            }
            path = path.Replace("\"", "_");
            path = path.Replace("/", "_");
            path = path.Replace(":", "_");
            path = path.Replace("*", "_");
            path = path.Replace("?", "_");
            path = path.Replace("<", "_");
            path = path.Replace(">", "_");
            path = path.Replace("|", "_");
            return path;
        }

        public static bool IsSupportedFileSystem(string name)
        {
            if (supportedFileSystems.Contains(name))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Folders first pass ResolveDuplicateFolder, and -1 drops the record with no slot, count
        /// or child entry. Because record is passed by reference, any FlagSuperseded bit set there
        /// is what gets stored. Folders raise folderCount; anything else raises fileCount and adds
        /// its size to fileBytes.
        /// </summary>
        protected void AddRecord(ref FileRecord record)
        {
            // The name is set even when a duplicate folder is then dropped, so the status line can
            // show a name that was not stored.
            this.currentName = record.fileName;
            uint parentId = record.parentId;
            int result = 0;
            bool isFolder = false;
            if (record.itemType == "Folder")
            {
                result = this.ResolveDuplicateFolder(ref record);
                if (result == -1)
                {
                    return;
                }
                uint key = record.recordId;
                if (!this.knownFolders.Contains(key))
                {
                    // The first parent seen for a folder id wins; a later kept duplicate with
                    // another parent leaves it unchanged.
                    this.knownFolders.Add(key, parentId);
                }
                isFolder = true;
            }
            if (!this.childrenByParent.Keys.Contains(parentId))
            {
                this.childrenByParent.Add(parentId, new List<int>());
            }
            List<int> list = this.childrenByParent[parentId];
            list.Add(this.recordIndex);
            this.progress.Append(ref record, this.recordIndex);
            this.recordIndex++;
            if (isFolder)
            {
                this.folderCount++;
            }
            else
            {
                this.fileBytes += (long) record.size;
                this.fileCount += 1;
            }
        }

        /// <summary>
        /// Returns -1 to drop the incoming folder and 1 to keep it, and maps an unseen id to the
        /// slot AddRecord is about to use. For a repeated id, the stored record is read back and
        /// the modified times are compared. If the stored record is not later, a same-parent
        /// arrival overwrites the stored slot and is dropped, while a different-parent arrival is
        /// kept and the stored record is flagged. If the stored record is later, a same-parent
        /// arrival is dropped, and a different-parent arrival is kept but flagged.
        /// </summary>
        private int ResolveDuplicateFolder(ref FileRecord record)
        {
            if (this.recordIndexById.Keys.Contains(record.recordId))
            {
                FileRecord existing = new FileRecord();
                int index = this.recordIndexById[record.recordId];
                this.progress.Read(ref existing, index);
                bool sameParent = false;
                if (existing.parentId == record.parentId)
                {
                    sameParent = true;
                }
                DateTime time = new DateTime();
                DateTime time2 = new DateTime();
                try
                {
                    time = existing.modified;
                }
                catch
                {
                    if (sameParent)
                    {
                        this.progress.Replace(ref record, index);
                    }
                    return 1;
                }
                try
                {
                    time2 = record.modified;
                }
                catch
                {
                    return 1;
                }
                if (time.CompareTo(time2) <= 0)
                {
                    if (sameParent)
                    {
                        this.progress.Replace(ref record, index);
                        return -1;
                    }
                    existing.attributes = (short) (existing.attributes | FlagSuperseded);
                    this.progress.Replace(ref existing, index);
                    return 1;
                }
                if (sameParent)
                {
                    return -1;
                }
                record.attributes = (short) (record.attributes | FlagSuperseded);
                return 1;
            }
            this.recordIndexById.Add(record.recordId, this.recordIndex);
            return 1;
        }

        public virtual void Finish()
        {
        }

        /// <summary>
        /// Adds a placeholder root named PathUnknown, then walks every parent id that has children,
        /// skipping 0, 2 and 5. An id that is not a known folder gets its pending record if there
        /// is one, otherwise a placeholder folder under the root. For a known folder, only its own
        /// parent is checked the same way, one level up.
        /// </summary>
        public void ScanFolders()
        {
            uint rootId = 0;
            uint rootParentId = 0;
            FileRecord folder = new FileRecord();
            if (this.fileSystem == "NTFS")
            {
                // NTFS uses 13 for the placeholder root and 5 as its parent; the EXT family,
                // JFS and ReiserFS use 1 under 2.
                rootId = 13;
                rootParentId = 5;
            }
            else if ((this.fileSystem == "EXT2") || (this.fileSystem == "EXT3") || (this.fileSystem == "EXT4") || (this.fileSystem == "JFS") || (this.fileSystem == "REISERFS"))
            {
                rootId = 1;
                rootParentId = 2;
            }
            else
            {
                rootId = 1;
                rootParentId = 0;
            }
            folder.fileName = "PathUnknown";
            folder.recordId = rootId;
            folder.parentId = rootParentId;
            folder.accessed = DateTime.Now;
            folder.modified = DateTime.Now;
            folder.created = DateTime.Now;
            folder.itemType = "Folder";
            // The root passes through AddRecord like any folder, so it becomes a known folder and
            // its parent id gains a child list.
            this.AddRecord(ref folder);
            uint parentId = 0;
            for (int i = 0; i < this.childrenByParent.Count; i++)
            {
                uint childId = this.childrenByParent.Keys[i];
                if (((childId != 0) && (childId != 2)) && (childId != 5))
                {
                    if (!this.knownFolders.Contains(childId))
                    {
                        if (!this.pendingFolders.Contains(childId))
                        {
                            folder = new FileRecord();
                            // The placeholder name is the id in uppercase hex, padded to six
                            // digits: id 26 gives [00001A].
                            folder.fileName = "[" + childId.ToString("x").ToUpper().PadLeft(6, '0') + "]";
                            folder.recordId = childId;
                            folder.parentId = rootId;
                            folder.itemType = "Folder";
                            this.AddRecord(ref folder);
                        }
                        else
                        {
                            FileRecord pending = (FileRecord) this.pendingFolders[childId];
                            this.AddRecord(ref pending);
                        }
                    }
                    else
                    {
                        parentId = (uint) this.knownFolders[childId];
                        if (parentId == 0)
                        {
                            continue;
                        }
                        if (!this.knownFolders.Contains(parentId))
                        {
                            if (this.pendingFolders.Contains(parentId))
                            {
                                FileRecord pending = (FileRecord) this.pendingFolders[parentId];
                                this.AddRecord(ref pending);
                            }
                            else
                            {
                                folder = new FileRecord();
                                folder.fileName = "[" + parentId.ToString("x").ToUpper().PadLeft(6, '0') + "]";
                                folder.recordId = parentId;
                                folder.parentId = rootId;
                                folder.itemType = "Folder";
                                this.AddRecord(ref folder);
                            }
                        }
                    }
                    // Percent of parent keys handled so far, truncated: index 3 of 12 gives 25.
                    // Skipped keys leave the bar unchanged.
                    this.scanProgressBar.Value = (int) ((((float) i) / this.childrenByParent.Count) * 100f);
                    this.percentBox.Text = this.scanProgressBar.Value + " %";
                }
            }
        }

        /// <summary>
        /// Maps each byte to the char with the same code, one char per byte, with no text decoding:
        /// bytes 0x41 0x42 give AB.
        /// </summary>
        public string BytesToString(byte[] data)
        {
            if (data.Length < 1)
            {
                return "";
            }
            string str = "";
            for (int i = 0; i < data.Length; i++)
            {
                str = str + Convert.ToChar(data[i]).ToString();
            }
            return str;
        }

        /// <summary>
        /// Uses the same per-byte mapping as BytesToString, reading exactly length bytes from data
        /// onward; the caller must make sure that many bytes are readable.
        /// </summary>
        public static unsafe string PointerToString(byte* data, int length)
        {
            if (length < 1)
            {
                return "";
            }
            string str = "";
            for (int i = 0; i < length; i++)
            {
                byte value = *data;
                str = str + Convert.ToChar(value).ToString();
                data++;
            }
            return str;
        }

        public DiskSource GetDiskSource()
        {
            return this.diskSource;
        }

        public bool GetActive()
        {
            return this.isActive;
        }

        public void SetActive(bool active)
        {
            this.isActive = active;
        }

        public virtual int FindBootSector()
        {
            return 0;
        }

        /// <summary>
        /// In the code here, only signature is read, as the divisor in ToClusterNumber.
        /// </summary>
        internal struct BootSector
        {
            public string jumpCode;
            public string oemName;
            public string fileSystemName;
            public ushort bytesPerSector;
            public byte sectorsPerCluster;
            public ushort reservedSectors;
            public byte fatCount;
            public ushort rootEntryCount;
            public ushort smallSectorCount;
            public byte mediaDescriptor;
            public ushort sectorsPerFat;
            public uint hiddenSectors;
            public ushort sectorsPerTrack;
            public ushort headCount;
            public uint largeSectorCount;
            public long totalSectorsNtfs;
            public byte driveNumber;
            public byte reserved1;
            public byte bootSignature;
            public uint volumeSerial;
            public string volumeLabel;
            public string fsType;
            public uint reserved2;
            public ulong mftStartCluster;
            public ulong mftMirrorCluster;
            public int clustersPerRecord;
            public byte volumeFlags;
            public ulong serialNumber;
            public ushort checksum;
            public uint signature;
            public bool isValid;
            public uint trailer;
        }

        /// <summary>
        /// Packed layout with both strings inlined as fixed-size arrays, so Marshal.SizeOf gives
        /// the constant size of TempStore's slots. ByValTStr keeps at most SizeConst minus one
        /// characters, so longer names are cut when marshaled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct FileRecord
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x200)]
            public string fileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=12)]
            public string itemType;
            public byte recordFlags;
            public DateTime created;
            public DateTime accessed;
            public DateTime modified;
            public short attributes;
            public uint recordId;
            public uint parentId;
            public ulong size;
            public bool hasStream;
            public long runOffset;
            public bool isResident;
            public byte nameType;
            /// <summary>
            /// Formats thirteen fields, comma-separated in declaration order; nameType is left out.
            /// </summary>
            public override string ToString()
            {
                string format = "{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}";
                object[] args = new object[13];
                args[0] = this.fileName;
                args[1] = this.itemType;
                args[2] = this.recordFlags;
                args[3] = this.created;
                args[4] = this.accessed;
                args[5] = this.modified;
                args[6] = this.attributes;
                args[7] = this.recordId;
                args[8] = this.parentId;
                args[9] = this.size;
                args[10] = this.hasStream;
                args[11] = this.runOffset;
                args[12] = this.isResident;
                return string.Format(format, args);
            }
        }

        internal struct ClusterRange
        {
            public int startCluster;
            public int clusterCount;
            public override string ToString()
            {
                return string.Format("Cluster# {0}, Cluster Count: {1}", this.startCluster, this.clusterCount);
            }
        }

        internal enum ScanStage
        {
            Idle = 0,
            Starting = 1,
            Running = 2,
            Complete = 3
        }
    }
}
