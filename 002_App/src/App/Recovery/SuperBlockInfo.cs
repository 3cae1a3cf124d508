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
        public uint uint_0;
        public uint uint_1;
        public uint uint_2;
        public uint uint_3;
        public uint uint_4;
        public uint uint_5;
        public uint uint_6;
        public uint uint_7;
        public uint uint_8;
        public uint uint_9;
        public uint uint_10;
        public ushort ushort_0;
        public ushort ushort_1;
        public ushort ushort_2;
        public ushort ushort_3;
        public fixed byte byte_0[10];
        public ushort ushort_4;
        public uint uint_11;
        public ushort ushort_5;
        public ushort ushort_6;
        public ushort ushort_7;
        public ushort ushort_8;
    }
}
