namespace App.Recovery
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The ReiserFS superblock as it lies 64 KiB into the volume: block count, free blocks, root
    /// block, the eight journal words (first block, device, size, transaction and batch limits,
    /// magic, ages), block size, object id map sizes, unmount state, the "ReIsEr" magic, state,
    /// hash function code, tree height, bitmap count, version, blocks reserved for the journal.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal unsafe struct SuperBlockInfo
    {
        public uint BlockCount;
        public uint FreeBlocks;
        public uint RootBlock;
        public uint JournalFirstBlock;
        public uint JournalDevice;
        public uint JournalSize;
        public uint JournalMaxTransaction;
        public uint JournalMagic;
        public uint JournalMaxBatch;
        public uint JournalMaxCommitAge;
        public uint JournalMaxTransactionAge;
        public ushort BlockSize;
        public ushort ObjectIdMaxSize;
        public ushort ObjectIdSize;
        public ushort UnmountState;
        public fixed byte Magic[10];
        public ushort State;
        public uint HashFunction;
        public ushort TreeHeight;
        public ushort BitmapCount;
        public ushort Version;
        public ushort JournalReserved;
    }
}
