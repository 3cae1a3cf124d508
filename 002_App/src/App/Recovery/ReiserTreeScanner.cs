using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using FileSystemStructs;
using NtfsRecovery;
using FileModes;
using Headers;

namespace App.Recovery
{
    internal partial class ReiserTreeScanner : ScanBase
    {
        #region Recovery Variables
        protected SuperBlockInfo superBlock;
        #endregion
        #region Member Variables
        //File Entry lists
        private readonly Hashtable blockTable = new Hashtable();
        private readonly Hashtable childLists = new Hashtable();
        private readonly Hashtable primaryEntries = new Hashtable();
        private readonly Hashtable secondaryEntries = new Hashtable();
        protected Hashtable ParentIndex = new Hashtable();

        // Flags
        private bool treeIntact = false;
        #endregion

        #region Methods
        public override int BindControls(TextBox recordText, TextBox folderText, TextBox fileText, TextBox bytesText, TextBox nameText, TextBox percentText, Label statusText, ProgressBar progress)
        {
            recordBox = recordText;
            folderCountBox = folderText;
            fileCountBox = fileText;
            bytesBox = bytesText;
            nameBox = nameText;
            percentBox = percentText;
            statusLabel = statusText;
            scanProgressBar = progress;

            if (GetStage() == ScanStage.Idle || GetStage() == ScanStage.Complete)
            {
                volumeBytes = firstOffset;
                RebuildTree();									// *** Rebuild Directory Tree ***
            }
            else
                ContinueScan(imageHeader.long_0);

            if (treeIntact)
            {
                percentDone = 0;
                folderCount = 0;
                fileCount = 0;
                FileRecord record = new FileRecord();
                int total = recoveryContext.method_0();
                for (int index = 0; index < total; index++)
                {
                    NodeEntry entry = (NodeEntry)recoveryContext.method_5(index);
                    record = new FileRecord();
                    if (ToFileRecord(entry, ref record))
                    {
                        AddRecord(ref record);
                    }
                    if (index % 1000 == 0)
                        percentDone = (int)((float)((float)index / (float)total) * 100f);
                }
            }
            return 0;
        }

        public override void Finish()
        {
            try
            {
                statusLabel.Text = recordBox.Text = "Allocating indexes to missing entries...";
                //	Allocate Index On Missing Files Folder
                ScanFolders();

                if (logEnabled)
                    diskSource.Initialize();
            }
            catch
            {
            }
        }

        // *** Convert Raw File Entry To FileRecord ***
        private bool ToFileRecord(NodeEntry entry, ref FileRecord record)
        {
            if (string.IsNullOrEmpty(entry.string_0))
            {
                record.fileName = "";
                return false;
            }
            record.fileName = entry.string_0;
            record.hasStream = false;
            record.itemType = (entry.enum3_0 == UnixFileType.Directory) ? "Folder" : GetExtension(record.fileName);
            record.parentId = (uint)entry.ulong_0;
            record.recordId = (uint)entry.ulong_1;
            record.size = (ulong)entry.long_0;
            try
            {
                record.created = entry.dateTime_0;
                record.accessed = entry.dateTime_1;
                record.modified = entry.dateTime_2;
                record.attributes = (byte)(FlagBit0 | FlagBit6);
            }
            catch
            {
            }

            record.nameType = (byte)entry.enum3_0;
            record.runOffset = entry.long_1;
            return true;
        }

        // *** Setup Raw Recovery ***
        protected override void Initialize()
        {
            firstFolderId = 2;
            AddKnownFolder(firstFolderId);
            recoveryContext = new EntryList();
            fileSystem = "REISERFS";
            lastOffset = imageHeader.long_5;
            if (!ReadSuperBlock(lastOffset))
                superBlock = default(SuperBlockInfo);
            ResetLists();
            firstOffset = superBlock.uint_11;
        }

        // *** Test For Valid Directory Entry Header Block ***
        private static unsafe bool IsInternalNode(byte* block, int blockSize)
        {
            try
            {
                NodeHeader header = new NodeHeader(block);
                if (header.ushort_0 <= 1 || header.ushort_0 > 5)
                    return false;

                int itemCount = header.ushort_1;
                if (itemCount > (blockSize - 24 - 8) / sizeof(ItemKey) + 8)
                    return false;

                int expected = 24 + 16 * itemCount + 8 * (itemCount + 1);
                return expected == blockSize - header.ushort_2;
            }
            catch (AccessViolationException)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }

        private static unsafe bool IsLeafNode(ref byte* block, int blockSize)
        {
            try
            {
                NodeHeader header = new NodeHeader(block);
                if (header.ushort_0 != 1)
                    return false;

                int itemCount = header.ushort_1;
                if (itemCount < 1 || itemCount > (blockSize - 24) / 25)
                    return false;

                ItemHead lastItem = new ItemHead(block + 24 + 24 * (itemCount - 1));
                int expected = 24 + 24 * itemCount + (blockSize - lastItem.ushort_1);
                return expected == blockSize - header.ushort_2;
            }
            catch
            {
                return false;
            }
        }



        private void ResetLists()
        {
            recoveryContext = new EntryList();
            bytesScanned = 0;
            byteCount = 0;
            folderCount = 0;
            fileCount = 0;
            blockTable.Clear();
            childLists.Clear();
            primaryEntries.Clear();
            secondaryEntries.Clear();
            ParentIndex.Clear();
        }

        private void RebuildTree()
        {
            ResetLists();						// Zap sector and Pair Lists if any, & file type lists
            FindDirectoryStart();
        }

        private void ReadBlock(long blockNumber, ref byte[] blockData)
        {
            if (blockNumber != 0L)
                blockData = ReadRawBytes(blockNumber * (superBlock.ushort_0 / 512), (uint)(superBlock.ushort_0 / 512));
        }
        // *** Convert Raw File Entry To NodeEntry ***
        private unsafe NodeEntry ParseItem(long blockNumber, ref byte[] blockData, bool primary, byte* itemBody, ItemHead head, ItemKey key, ref NodeEntry entry)
        {
            switch (key.int_0)
            {
                case 0:
                    entry.struct63_0.ulong_1 = (ulong)blockNumber;
                    entry.struct63_0.ulong_0 = key.uint_1;
                    int length = (int)head.ushort_0;
                    byte* statData = itemBody + (int)head.ushort_1;
                    InodeRecord inode = default(InodeRecord);
                    bool statInBlock = blockData != null && (int)head.ushort_1 + length <= blockData.Length;
                    if (statInBlock && length == sizeof(InodeRecord))
                    {
                        inode = *(InodeRecord*)statData;
                    }
                    else if (statInBlock && length == sizeof(MftHeader))
                    {
                        MftHeader* oldStat = (MftHeader*)statData;
                        inode.Mode = (*oldStat).UpdateOffset;
                        inode.Uid = (*oldStat).UpdateCount;
                        inode.Gid = (*oldStat).AttributeOffset;
                        inode.AccessTime = (*oldStat).RecordFlags;
                        inode.Size = (*oldStat).UsedSize;
                        inode.ModifyTime = (*oldStat).AllocatedSize;
                        inode.ChangeTime = (*oldStat).BaseRecord;
                        inode.Blocks = (*oldStat).NextAttributeId;
                        inode.Extension.Value = (*oldStat).Reference.Value;
                    }
                    entry.dateTime_0 = UnixTime.ToDateTime(inode.Blocks);
                    entry.dateTime_1 = UnixTime.ToDateTime(inode.ModifyTime);
                    entry.dateTime_2 = UnixTime.ToDateTime(inode.ChangeTime);
                    entry.long_0 = (long)inode.Size;
                    entry.enum3_0 = (UnixFileType)(61440 & (int)inode.Mode);
                    if (entry.enum3_0 == UnixFileType.Directory)
                    {
                        this.folderCount++;
                    }
                    if (entry.enum3_0 == UnixFileType.Regular)
                    {
                        this.fileCount++;
                    }
                    this.childLists.Add(entry.struct63_0, entry.arrayList_0);
                    this.recoveryContext.method_1(entry.struct63_0, entry);
                    this.LinkToParent(entry);
                    break;
                case 500:
                    // Directory item entry
                    this.ReadDirectoryItem(ref blockData, itemBody, head, key, ref entry, blockNumber, primary);
                    break;
                default:
                    entry.ulong_1 = (ulong)key.uint_1;
                    break;
            }
            return entry;
        }

        // *** Fill Entry's Sorted List ***
        private unsafe void ReadDirectoryItem(ref byte[] blockData, byte* itemBody, ItemHead head, ItemKey key, ref NodeEntry entry, long blockNumber, bool primary)
        {
            entry.ulong_1 = key.uint_1;
            int offset = 0;
            int end = (int)head.ushort_0;
            ObjectKey entryKey = default(ObjectKey);
            entryKey.ulong_0 = entry.ulong_1;
            entryKey.ulong_1 = (ulong)blockNumber;
            byte* start = itemBody;
            byte* headers = start + head.ushort_1;
            while (offset < end)
            {
                try
                {
                    if (blockData == null || (long)head.ushort_1 + offset + sizeof(IndexHeader) > blockData.Length)
                    {
                        break;
                    }
                    IndexHeader* header = (IndexHeader*)(headers + offset);
                    DirectoryEntry child = default(DirectoryEntry);
                    int nameLength = end - (int)(*header).Level;
                    if (nameLength < 0)
                    {
                        break;
                    }
                    byte[] nameBytes = new byte[nameLength];
                    if (blockData == null)
                    {
                        break;
                    }
                    Buffer.BlockCopy(blockData, (int)head.ushort_1 + (int)(*header).Level, nameBytes, 0, nameLength);
                    child.string_0 = Encoding.UTF8.GetString(nameBytes, 0, nameLength);
                    child.string_0 = child.string_0.Replace("\0", "");
                    child.string_0 = SanitizePath(child.string_0);
                    this.currentName = child.string_0;

                    child.ulong_0 = (*header).TotalNodes;
                    end = (int)(*header).Level;	// next object is located here	
                    offset += sizeof(IndexHeader);
                    child.ulong_1 = entry.ulong_1;
                    int position = entry.sortedList_0.IndexOfKey(child.ulong_0);
                    if (position == -1)
                    {
                        if (child.string_0 != "." && child.string_0 != "..")
                        {
                            NodeEntry childEntry;
                            if (primary ? this.primaryEntries.Contains(child.ulong_0) : this.secondaryEntries.Contains(child.ulong_0))
                            {
                                childEntry = (primary
                                    ? (NodeEntry)this.primaryEntries[child.ulong_0]
                                    : (NodeEntry)this.secondaryEntries[child.ulong_0]);
                                childEntry.string_0 = child.string_0;
                                childEntry.ulong_0 = entry.ulong_1;				// Parent Object ID
                                childEntry.struct63_1 = entry.struct63_0;
                                childEntry.ulong_1 = child.ulong_0;				// This File's Object ID
                                if (primary)
                                {
                                    this.primaryEntries[child.ulong_0] = childEntry;
                                }
                                else
                                {
                                    this.secondaryEntries[child.ulong_0] = childEntry;
                                }
                                int listIndex = this.recoveryContext.method_4(childEntry.struct63_0);
                                if (listIndex != -1)
                                    this.recoveryContext.method_3(listIndex, childEntry);
                                LinkToParent(childEntry);
                            }
                            else
                            {
                                childEntry = default(NodeEntry);
                                childEntry.ulong_0 = entry.ulong_1;				// Parent Object ID
                                childEntry.ulong_1 = child.ulong_0;				// This File's Object ID
                                childEntry.string_0 = child.string_0;
                                childEntry.sortedList_0 = new SortedList();
                                childEntry.arrayList_0 = new ArrayList();
                                childEntry.struct63_1.ulong_0 = entry.ulong_1;
                                childEntry.struct63_1.ulong_1 = (ulong)blockNumber;
                                if (primary)
                                {
                                    this.primaryEntries.Add(childEntry.ulong_1, childEntry);
                                }
                                else
                                {
                                    this.secondaryEntries.Add(childEntry.ulong_1, childEntry);
                                }
                            }
                        }
                        entry.sortedList_0.Add(child.ulong_0, child);
                    }
                }
                catch (AccessViolationException)
                {
                    break;
                }
                catch (Exception)
                {
                }
            }
        }

        private void LinkToParent(NodeEntry entry)
        {
            ParentLink link = default(ParentLink);
            link.struct63_0 = entry.struct63_1;					// Parent's Object Info
            link.struct63_1 = entry.struct63_0;					// This File's Object Info
            if (link.struct63_0.ulong_0 != 0UL && link.struct63_0.ulong_1 != 0UL && link.struct63_1.ulong_0 != 0UL && link.struct63_1.ulong_1 != 0UL)
            {
                SortedList links;
                if (!ParentIndex.Contains(entry.ulong_1))
                {
                    links = new SortedList();
                    links.Add(link, link);
                    ParentIndex.Add(entry.ulong_1, links);
                }
                else
                {
                    links = (SortedList)ParentIndex[entry.ulong_1];
                    int position = links.IndexOfKey(link);
                    if (position == -1)
                        links.Add(link, link);
                    ParentIndex[entry.ulong_1] = links;
                }
            }
        }
        #region Recovery: Raw File Recovery
        public override byte[] ReadClusterData(uint cluster)
        {
            byte[] data = ReadRawBytes(cluster * (superBlock.ushort_0 / 512), (uint)(superBlock.ushort_0 / 512));
            return data;
        }
        #endregion
        #endregion

        private struct SortableBlock : IComparable
        {
            public long Offset;
            public long Key;
            public byte Flags;
            public int CompareTo(object target)
            {
                SortableBlock other = (SortableBlock)target;
                if (this.Key == other.Key)
                {
                    return 0;
                }
                if (this.Key > other.Key)
                {
                    return 1;
                }
                if (this.Key < other.Key)
                {
                    return -1;
                }
                return 0;
            }
        }
    }
}
