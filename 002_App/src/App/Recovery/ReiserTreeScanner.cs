/*
 * Rebuilds a ReiserFS directory tree from raw disk blocks and feeds it to the recovery list UI.
 * Initialize reads the superblock and resets the shared tables. BindControls then either rebuilds
 * the tree or resumes a scan, and when the tree is intact it turns each NodeEntry into a
 * FileRecord. While blocks are parsed, ParseItem sends stat items and directory items to separate
 * handlers. Those handlers fill recoveryContext, the child and entry hashtables and ParentIndex,
 * which ResetLists clears together before every rebuild.
 */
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
        /// <summary>
        /// Stays all-zero when ReadSuperBlock fails, because Initialize then resets it to default.
        /// </summary>
        protected SuperBlockInfo superBlock;
        #endregion
        #region Member Variables
        //File Entry lists
        private readonly Hashtable blockTable = new Hashtable();
        /// <summary>
        /// Maps an entry's Key to that entry's Blocks list; ParseItem adds to it for each stat item
        /// it reads.
        /// </summary>
        private readonly Hashtable childLists = new Hashtable();
        /// <summary>
        /// Placeholder entries keyed by child ObjectId, created from directory items parsed with
        /// primary set; secondaryEntries holds the same for the non-primary pass.
        /// </summary>
        private readonly Hashtable primaryEntries = new Hashtable();
        private readonly Hashtable secondaryEntries = new Hashtable();
        /// <summary>
        /// Maps an ObjectId to a SortedList of ParentLink values, so one object can record several
        /// distinct parent locations.
        /// </summary>
        protected Hashtable ParentIndex = new Hashtable();

        // Flags
        private bool treeIntact = false;
        #endregion

        #region Methods
        /// <summary>
        /// Stores the UI controls first, because the scan and conversion below report progress
        /// through them. The method always returns 0.
        /// </summary>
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

            // A new or finished scan starts a full rebuild from firstOffset; any other stage
            // resumes from the image's sector count.
            if (GetStage() == ScanStage.Idle || GetStage() == ScanStage.Complete)
            {
                volumeBytes = firstOffset;
                RebuildTree();									// *** Rebuild Directory Tree ***
            }
            else
                ContinueScan(imageHeader.sectorCount);

            // Counters are reset so that AddRecord recounts folders and files from the converted
            // records.
            if (treeIntact)
            {
                percentDone = 0;
                folderCount = 0;
                fileCount = 0;
                FileRecord record = new FileRecord();
                int total = recoveryContext.Count();
                for (int index = 0; index < total; index++)
                {
                    NodeEntry entry = (NodeEntry)recoveryContext.GetAt(index);
                    record = new FileRecord();
                    if (ToFileRecord(entry, ref record))
                    {
                        AddRecord(ref record);
                    }
                    // Progress is refreshed only every 1000 entries; for example, with 10000
                    // entries, indexes 0 to 999 show 0 and index 2000 sets 20 percent.
                    if (index % 1000 == 0)
                        percentDone = (int)((float)index / total * 100f);
                }
            }
            return 0;
        }

        /// <summary>
        /// Any exception from ScanFolders or the log initialization is swallowed, so a failure here
        /// ends silently.
        /// </summary>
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
            // Entries without a name are rejected, and BindControls then skips them.
            if (string.IsNullOrEmpty(entry.Name))
            {
                record.fileName = "";
                return false;
            }
            record.fileName = entry.Name;
            record.hasStream = false;
            // Directories get the fixed type "Folder"; every other type is classed by its
            // file-name extension.
            record.itemType = (entry.FileType == UnixFileType.Directory) ? "Folder" : GetExtension(record.fileName);
            record.parentId = (uint)entry.ParentId;
            record.recordId = (uint)entry.ObjectId;
            record.size = (ulong)entry.Size;
            try
            {
                // The creation time shown is the inode change time, because the stat data parsed
                // here carries no separate creation time.
                record.created = entry.Changed;
                record.accessed = entry.Accessed;
                record.modified = entry.Modified;
                // Every recovered record gets the same fixed attribute bits, whatever the entry
                // type.
                record.attributes = (byte)(FlagBit0 | FlagBit6);
            }
            catch
            {
            }

            record.nameType = (byte)entry.FileType;
            record.runOffset = entry.StatOffset;
            return true;
        }

        // *** Setup Raw Recovery ***
        protected override void Initialize()
        {
            // Object id 2 is registered as the first known folder before any blocks are read.
            firstFolderId = 2;
            AddKnownFolder(firstFolderId);
            recoveryContext = new EntryList();
            fileSystem = "REISERFS";
            lastOffset = imageHeader.superBlockSector;
            // On a failed superblock read every superblock field becomes zero, including
            // BlockSize, which the block reads divide by 512.
            if (!ReadSuperBlock(lastOffset))
                superBlock = default(SuperBlockInfo);
            ResetLists();
            firstOffset = superBlock.HashFunction;
        }

        // *** Test For Valid Directory Entry Header Block ***
        private static unsafe bool IsInternalNode(byte* block, int blockSize)
        {
            try
            {
                NodeHeader header = new NodeHeader(block);
                // Only levels 2 to 5 are accepted, because level 1 belongs to leaf nodes.
                if (header.Level <= 1 || header.Level > 5)
                    return false;

                int itemCount = header.ItemCount;
                // Item counts that cannot fit in the block are rejected before the size check uses
                // them.
                if (itemCount > (blockSize - 24 - 8) / sizeof(ItemKey) + 8)
                    return false;

                // Used space is a 24-byte header, 16 bytes per key and 8 bytes per child pointer,
                // with one more pointer than keys. For example, with 10 items this is
                // 24+160+88=272, so a 4096-byte block must report 3824 bytes free.
                int expected = 24 + 16 * itemCount + 8 * (itemCount + 1);
                return expected == blockSize - header.FreeSpace;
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
                // Leaf nodes must be at level 1.
                if (header.Level != 1)
                    return false;

                int itemCount = header.ItemCount;
                // Needs at least one item, with an upper bound on the count derived from the block
                // size.
                if (itemCount < 1 || itemCount > (blockSize - 24) / 25)
                    return false;

                // Item heads are 24 bytes each and follow the 24-byte node header, so the last
                // head sits at 24+24*(n-1).
                ItemHead lastItem = new ItemHead(block + 24 + 24 * (itemCount - 1));
                // Item bodies fill the block from its end down to the last item's Location. For
                // example, with a 4096-byte block, n=2 and a last Location of 4000, used space is
                // 24+48+96=168, so FreeSpace must be 3928.
                int expected = 24 + 24 * itemCount + (blockSize - lastItem.Location);
                return expected == blockSize - header.FreeSpace;
            }
            catch
            {
                return false;
            }
        }



        /// <summary>
        /// Clears every shared table and counter so that a rebuild cannot mix in entries from an
        /// earlier scan.
        /// </summary>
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
            // Block numbers are converted to 512-byte sectors; with a 4096-byte block, block 10
            // reads 8 sectors starting at sector 80. Block 0 leaves blockData unchanged.
            if (blockNumber != 0L)
                blockData = ReadRawBytes(blockNumber * (superBlock.BlockSize / 512), (uint)(superBlock.BlockSize / 512));
        }
        // *** Convert Raw File Entry To NodeEntry ***
        private unsafe NodeEntry ParseItem(long blockNumber, ref byte[] blockData, bool primary, byte* itemBody, ItemHead head, ItemKey key, ref NodeEntry entry)
        {
            // Uniqueness 0 is handled as stat data and 500 as a directory item; any other item
            // only records its ObjectId.
            switch (key.Uniqueness)
            {
                case 0:
                    entry.Key.Block = (ulong)blockNumber;
                    entry.Key.ObjectId = key.ObjectId;
                    int length = head.Length;
                    // The stat body is read only if it lies inside blockData. Otherwise inode
                    // stays default, and the times and size come out zero.
                    byte* statData = itemBody + head.Location;
                    InodeRecord inode = default(InodeRecord);
                    bool statInBlock = blockData != null && head.Location + length <= blockData.Length;
                    if (statInBlock && length == sizeof(InodeRecord))
                    {
                        inode = *(InodeRecord*)statData;
                    }
                    else if (statInBlock && length == sizeof(MftHeader))
                    {
                        // The shorter layout is copied field by field into the full InodeRecord
                        // shape, so the code below reads one structure either way.
                        MftHeader* oldStat = (MftHeader*)statData;
                        inode.Mode = (*oldStat).Mode;
                        inode.LinkCount = (*oldStat).LinkCount;
                        inode.Uid = (*oldStat).Uid;
                        inode.Gid = (*oldStat).Gid;
                        inode.Size = (*oldStat).Size;
                        inode.AccessTime = (*oldStat).AccessTime;
                        inode.ModifyTime = (*oldStat).ModifyTime;
                        inode.ChangeTime = (*oldStat).ChangeTime;
                        inode.Device.Value = (*oldStat).Device.Value;
                    }
                    entry.Changed = UnixTime.ToDateTime(inode.ChangeTime);
                    entry.Accessed = UnixTime.ToDateTime(inode.AccessTime);
                    entry.Modified = UnixTime.ToDateTime(inode.ModifyTime);
                    entry.Size = (long)inode.Size;
                    // Only the file-type bits of Mode are kept, and these decide the folder and
                    // file counters.
                    entry.FileType = (UnixFileType)inode.Mode & UnixFileType.Mask;
                    if (entry.FileType == UnixFileType.Directory)
                    {
                        this.folderCount++;
                    }
                    if (entry.FileType == UnixFileType.Regular)
                    {
                        this.fileCount++;
                    }
                    // The entry is stored in recoveryContext under its Key, then linked to its
                    // parent through ParentIndex.
                    this.childLists.Add(entry.Key, entry.Blocks);
                    this.recoveryContext.Set(entry.Key, entry);
                    this.LinkToParent(entry);
                    break;
                case 500:
                    // Directory item entry
                    this.ReadDirectoryItem(ref blockData, itemBody, head, key, ref entry, blockNumber, primary);
                    break;
                default:
                    entry.ObjectId = key.ObjectId;
                    break;
            }
            return entry;
        }

        // *** Fill Entry's Sorted List ***
        private unsafe void ReadDirectoryItem(ref byte[] blockData, byte* itemBody, ItemHead head, ItemKey key, ref NodeEntry entry, long blockNumber, bool primary)
        {
            entry.ObjectId = key.ObjectId;
            int offset = 0;
            // Names are packed backwards from the item's end: each name runs from its header's
            // Location up to the previous header's Location, starting with the item length. The
            // loop ends once the header array reaches the lowest name.
            int end = head.Length;
            ObjectKey entryKey = default(ObjectKey);
            entryKey.ObjectId = entry.ObjectId;
            entryKey.Block = (ulong)blockNumber;
            byte* start = itemBody;
            byte* headers = start + head.Location;
            while (offset < end)
            {
                try
                {
                    // Stops before reading a header that would run past the end of the block
                    // buffer.
                    if (blockData == null || (long)head.Location + offset + sizeof(IndexHeader) > blockData.Length)
                    {
                        break;
                    }
                    IndexHeader* header = (IndexHeader*)(headers + offset);
                    DirectoryEntry child = default(DirectoryEntry);
                    // For example, with an item length of 100 and a first header Location of 90,
                    // the name is 10 bytes. The next header at 70 gives a 20-byte name.
                    int nameLength = end - (*header).Location;
                    if (nameLength < 0)
                    {
                        break;
                    }
                    byte[] nameBytes = new byte[nameLength];
                    if (blockData == null)
                    {
                        break;
                    }
                    // The name bytes are copied from blockData relative to head.Location, the same
                    // base that the header pointer uses.
                    Buffer.BlockCopy(blockData, head.Location + (*header).Location, nameBytes, 0, nameLength);
                    child.Name = Encoding.UTF8.GetString(nameBytes, 0, nameLength);
                    // Removes NUL padding before the name is sanitized and used.
                    child.Name = child.Name.Replace("\0", "");
                    child.Name = SanitizePath(child.Name);
                    this.currentName = child.Name;

                    child.ObjectId = (*header).ObjectId;
                    // The next name ends where this one begins.
                    end = (*header).Location;	// next object is located here	
                    offset += sizeof(IndexHeader);
                    child.ParentId = entry.ObjectId;
                    // A child already in this directory's Children list is skipped, so a repeated
                    // ObjectId adds nothing.
                    int position = entry.Children.IndexOfKey(child.ObjectId);
                    if (position == -1)
                    {
                        // "." and ".." get no entry of their own, but they are still added to
                        // Children below.
                        if (child.Name != "." && child.Name != "..")
                        {
                            NodeEntry childEntry;
                            // Looks in the primary or the secondary table, as the primary flag
                            // selects. A known child gets its name and parent updated, and any
                            // copy in recoveryContext is refreshed.
                            if (primary ? this.primaryEntries.Contains(child.ObjectId) : this.secondaryEntries.Contains(child.ObjectId))
                            {
                                childEntry = (primary
                                    ? (NodeEntry)this.primaryEntries[child.ObjectId]
                                    : (NodeEntry)this.secondaryEntries[child.ObjectId]);
                                childEntry.Name = child.Name;
                                childEntry.ParentId = entry.ObjectId;				// Parent Object ID
                                childEntry.ParentKey = entry.Key;
                                childEntry.ObjectId = child.ObjectId;				// This File's Object ID
                                if (primary)
                                {
                                    this.primaryEntries[child.ObjectId] = childEntry;
                                }
                                else
                                {
                                    this.secondaryEntries[child.ObjectId] = childEntry;
                                }
                                int listIndex = this.recoveryContext.IndexOf(childEntry.Key);
                                if (listIndex != -1)
                                    this.recoveryContext.SetAt(listIndex, childEntry);
                                LinkToParent(childEntry);
                            }
                            else
                            {
                                // An unknown child becomes a placeholder carrying a name, a parent
                                // and empty lists, with its parent key pointing at this block.
                                childEntry = default(NodeEntry);
                                childEntry.ParentId = entry.ObjectId;				// Parent Object ID
                                childEntry.ObjectId = child.ObjectId;				// This File's Object ID
                                childEntry.Name = child.Name;
                                childEntry.Children = new SortedList();
                                childEntry.Blocks = new ArrayList();
                                childEntry.ParentKey.ObjectId = entry.ObjectId;
                                childEntry.ParentKey.Block = (ulong)blockNumber;
                                if (primary)
                                {
                                    this.primaryEntries.Add(childEntry.ObjectId, childEntry);
                                }
                                else
                                {
                                    this.secondaryEntries.Add(childEntry.ObjectId, childEntry);
                                }
                            }
                        }
                        entry.Children.Add(child.ObjectId, child);
                    }
                }
                catch (AccessViolationException)
                {
                    // A memory fault ends the walk over this item; other exceptions are ignored,
                    // and the loop goes on.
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
            link.ParentKey = entry.ParentKey;					// Parent's Object Info
            link.Key = entry.Key;					// This File's Object Info
            // A link is recorded only when both keys have a nonzero object id and a nonzero block.
            if (link.ParentKey.ObjectId != 0UL && link.ParentKey.Block != 0UL && link.Key.ObjectId != 0UL && link.Key.Block != 0UL)
            {
                SortedList links;
                // The first link for an object creates its list; after that, a link already
                // present is not added again.
                if (!ParentIndex.Contains(entry.ObjectId))
                {
                    links = new SortedList();
                    links.Add(link, link);
                    ParentIndex.Add(entry.ObjectId, links);
                }
                else
                {
                    links = (SortedList)ParentIndex[entry.ObjectId];
                    int position = links.IndexOfKey(link);
                    if (position == -1)
                        links.Add(link, link);
                    ParentIndex[entry.ObjectId] = links;
                }
            }
        }
        #region Recovery: Raw File Recovery
        public override byte[] ReadClusterData(uint cluster)
        {
            // Uses the same block-to-sector conversion as ReadBlock, but reads block 0 as well.
            return ReadRawBytes(cluster * (superBlock.BlockSize / 512), (uint)(superBlock.BlockSize / 512));
        }
        #endregion
        #endregion

        /// <summary>
        /// Sorts blocks by Key alone; Offset and Flags take no part in the order, so equal keys
        /// compare as equal.
        /// </summary>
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
