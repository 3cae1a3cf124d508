using System;
using System.Collections;
using System.Text;

namespace App.Recovery
{
    internal partial class ReiserTreeScanner
    {
        // The next block of the walk over the whole volume.
        private long nextBlock = 0;

        public ReiserTreeScanner(string volume, string device, bool active) : base(volume, device, active)
        {
        }

        // *** Read The Superblock At This Sector Of The Volume ***
        private unsafe bool ReadSuperBlock(long sector)
        {
            byte[] data = ReadRawBytes(sector, 1);
            if (data == null || !Encoding.ASCII.GetString(data, 52, 6).Equals("ReIsEr"))
                return false;
            fixed (byte* start = data)
            {
                superBlock = *(SuperBlockInfo*)start;
            }
            return superBlock.BlockSize >= 512 && superBlock.BlockSize % 512 == 0;
        }

        // *** Read The Tree From Its Root, Then Every Other Block ***
        private void FindDirectoryStart()
        {
            treeIntact = false;
            nextBlock = 0;
            if (superBlock.BlockSize == 0)
                return;
            ReadNode(superBlock.RootBlock, 0);
            ContinueScan(imageHeader.sectorCount);
        }

        // A block of the tree: the items of a leaf are the live files, an internal node leads on.
        private unsafe void ReadNode(long blockNumber, int depth)
        {
            if (blockNumber >= superBlock.BlockCount || depth > 5 || blockTable.Contains(blockNumber))
                return;
            byte[] blockData = null;
            ReadBlock(blockNumber, ref blockData);
            if (blockData == null)
                return;
            blockTable.Add(blockNumber, depth);
            fixed (byte* start = blockData)
            {
                byte* block = start;
                if (IsLeafNode(ref block, blockData.Length))
                {
                    ParseLeaf(blockNumber, blockData, true);
                }
                else if (IsInternalNode(block, blockData.Length))
                {
                    int count = new NodeHeader(block).ItemCount;
                    for (int child = 0; child <= count; child++)
                        ReadNode(*(uint*)(block + 24 + 16 * count + 8 * child), depth + 1);
                }
            }
        }

        // *** Walk The Blocks Left Up To This Sector Count: Leaves Outside The Tree ***
        private unsafe void ContinueScan(long sectorCount)
        {
            int blockSize = superBlock.BlockSize;
            if (blockSize == 0)
                return;
            long count = Math.Min(superBlock.BlockCount, sectorCount / (blockSize / 512));
            for (; nextBlock < count; nextBlock++)
            {
                bytesScanned += blockSize;
                percentDone = (int)(nextBlock * 100 / count);
                if (blockTable.Contains(nextBlock))
                    continue;
                byte[] blockData = null;
                ReadBlock(nextBlock, ref blockData);
                if (blockData == null)
                    continue;
                fixed (byte* start = blockData)
                {
                    byte* block = start;
                    if (IsLeafNode(ref block, blockData.Length))
                        ParseLeaf(nextBlock, blockData, false);
                }
            }
        }

        // *** Read The Items Of A Leaf ***
        // A leaf outside the tree (primary false) may hold older copies of live objects: of those
        // only the directory items are read, for the names of objects that are gone.
        private unsafe void ParseLeaf(long blockNumber, byte[] blockData, bool primary)
        {
            treeIntact = true;
            Hashtable entries = primary ? primaryEntries : secondaryEntries;
            fixed (byte* block = blockData)
            {
                int itemCount = new NodeHeader(block).ItemCount;
                for (int item = 0; item < itemCount; item++)
                {
                    ItemHead head = new ItemHead(block + 24 + 24 * item);
                    ItemKey key = head.Key;
                    ulong objectId = key.ObjectId;
                    if (head.Location + head.Length > blockData.Length || (!primary && key.Uniqueness != 500 && primaryEntries.Contains(objectId)))
                        continue;
                    NodeEntry entry;
                    if (entries.Contains(objectId))
                    {
                        entry = (NodeEntry)entries[objectId];
                    }
                    else
                    {
                        entry = default(NodeEntry);
                        entry.ObjectId = objectId;
                        entry.Children = new SortedList();
                        entry.Blocks = new ArrayList();
                    }
                    if (key.Uniqueness == 0)
                        entry.StatOffset = blockNumber * blockData.Length + 24 + 24 * item;
                    ParseItem(blockNumber, ref blockData, primary, block, head, key, ref entry);
                    entries[objectId] = entry;
                }
            }
        }

        #region Recovery: File Contents
        // offset is the record's runOffset: where its stat data lies. A file with data kept in a
        // leaf has no runs; ReadBytesAt gives it whole.
        public override ArrayList GetRunList(long offset, uint length, ref int status, int index)
        {
            ArrayList runs = new ArrayList();
            ArrayList pieces = ReadPieces(offset);
            if (pieces.Count == 0)
                return runs;
            int blockSize = superBlock.BlockSize;
            long count = (length + blockSize - 1) / blockSize;
            foreach (SortableBlock piece in pieces)
            {
                if (piece.Flags != 0)
                    return runs;
                count = Math.Max(count, piece.Key / blockSize + 1);
            }
            uint[] blocks = new uint[count];
            foreach (SortableBlock piece in pieces)
                blocks[piece.Key / blockSize] = (uint)piece.Offset;
            ClusterRange run = new ClusterRange();
            foreach (uint block in blocks)
            {
                if (run.clusterCount > 0 && (block == 0 ? run.startCluster == 0 : run.startCluster != 0 && run.startCluster + run.clusterCount == block))
                {
                    run.clusterCount++;
                    continue;
                }
                if (run.clusterCount > 0)
                    runs.Add(run);
                run.startCluster = (int)block;
                run.clusterCount = 1;
            }
            if (run.clusterCount > 0)
                runs.Add(run);
            return runs;
        }

        // The copy of direct data runs on to the end of its block; the pieces come in the file's
        // order, so the next one writes over what ran past the item.
        public override byte[] ReadBytesAt(long offset, uint length)
        {
            int blockSize = superBlock.BlockSize;
            byte[] data = new byte[length];
            foreach (SortableBlock piece in ReadPieces(offset))
            {
                if (piece.Key >= length || (piece.Flags == 0 && piece.Offset == 0))
                    continue;
                long block = piece.Flags == 0 ? piece.Offset : piece.Offset / blockSize;
                int from = piece.Flags == 0 ? 0 : (int)(piece.Offset % blockSize);
                byte[] blockData = ReadClusterData((uint)block);
                if (blockData == null)
                    return null;
                Buffer.BlockCopy(blockData, from, data, (int)piece.Key, (int)Math.Min(blockSize - from, length - piece.Key));
            }
            return data;
        }

        // The pieces of an object's data: from the leaf that holds its stat data at offset (all there
        // is of a file that is gone), then from the leaves of the tree that may hold its items.
        private unsafe ArrayList ReadPieces(long offset)
        {
            ArrayList pieces = new ArrayList();
            byte[] blockData = null;
            if (superBlock.BlockSize != 0)
                ReadBlock(offset / superBlock.BlockSize, ref blockData);
            if (blockData == null)
                return pieces;
            ItemKey key;
            fixed (byte* block = blockData)
            {
                key = new ItemHead(block + offset % blockData.Length).Key;
            }
            AddPieces(offset / blockData.Length, blockData, key, pieces);
            FindPieces(superBlock.RootBlock, key, pieces, 0);
            return pieces;
        }

        // Down the tree to the leaves whose keys may be those of the object.
        private unsafe void FindPieces(long blockNumber, ItemKey key, ArrayList pieces, int depth)
        {
            byte[] blockData = null;
            if (blockNumber < superBlock.BlockCount && depth <= 5)
                ReadBlock(blockNumber, ref blockData);
            if (blockData == null)
                return;
            fixed (byte* start = blockData)
            {
                byte* block = start;
                if (IsLeafNode(ref block, blockData.Length))
                {
                    AddPieces(blockNumber, blockData, key, pieces);
                }
                else if (IsInternalNode(block, blockData.Length))
                {
                    int count = new NodeHeader(block).ItemCount;
                    ItemKey* keys = (ItemKey*)(block + 24);
                    for (int child = 0; child <= count; child++)
                    {
                        if ((child == 0 || CompareObject(keys[child - 1], key) <= 0) && (child == count || CompareObject(key, keys[child]) <= 0))
                            FindPieces(*(uint*)(block + 24 + 16 * count + 8 * child), key, pieces, depth + 1);
                    }
                }
            }
        }

        private static int CompareObject(ItemKey first, ItemKey second)
        {
            int result = first.ParentId.CompareTo(second.ParentId);
            return result != 0 ? result : first.ObjectId.CompareTo(second.ObjectId);
        }

        // The object's indirect items (block numbers, 0 for a hole) and direct items (data kept in
        // the leaf) in this leaf, each piece keyed by where it starts in the file.
        private unsafe void AddPieces(long blockNumber, byte[] blockData, ItemKey key, ArrayList pieces)
        {
            fixed (byte* block = blockData)
            {
                int itemCount = new NodeHeader(block).ItemCount;
                for (int item = 0; item < itemCount; item++)
                {
                    ItemHead head = new ItemHead(block + 24 + 24 * item);
                    long offset;
                    int type = GetBodyType(head, out offset);
                    if (CompareObject(head.Key, key) != 0 || type == 0 || head.Location + head.Length > blockData.Length)
                        continue;
                    for (int pointer = 0; type == 1 && pointer + 4 <= head.Length; pointer += 4)
                    {
                        SortableBlock piece = new SortableBlock();
                        piece.Key = offset + (long)(pointer / 4) * blockData.Length;
                        piece.Offset = *(uint*)(block + head.Location + pointer);
                        pieces.Add(piece);
                    }
                    if (type == 2)
                    {
                        SortableBlock piece = new SortableBlock();
                        piece.Key = offset;
                        piece.Offset = blockNumber * blockData.Length + head.Location;
                        piece.Flags = 1;
                        pieces.Add(piece);
                    }
                }
            }
        }

        // 1 for block numbers, 2 for direct data, else 0; offset is where the item's data starts in
        // the file.
        private static int GetBodyType(ItemHead head, out long offset)
        {
            ItemKey key = head.Key;
            if ((head.Format & 0x0FFF) == 1)
            {
                ulong value = ((ulong)(uint)key.Uniqueness << 32) | key.Offset;
                offset = (long)(value & 0x0FFFFFFFFFFFFFFFUL) - 1;
                int type = (int)(value >> 60);
                return type == 1 || type == 2 ? type : 0;
            }
            offset = (long)key.Offset - 1;
            return key.Uniqueness == -2 ? 1 : (key.Uniqueness == -1 ? 2 : 0);
        }
        #endregion
    }
}
