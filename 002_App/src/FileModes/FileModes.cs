/*
 * Gives the file-type bits of a Unix-style mode word and a packed 44-byte inode-like record whose
 * Mode field carries them.
 */
using System.Runtime.InteropServices;

namespace FileModes
{
    internal enum UnixFileType
    {
        Mask = 61440,
        Symlink = 40960,
        Regular = 32768,
        Block = 24576,
        Directory = 16384,
        Character = 8192,
        Fifo = 4096,
        SetUid = 2048
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct InodeRecord
    {
        /// <summary>
        /// ANDing Mode with UnixFileType.Mask leaves only the type bits: 0x81A4 &amp; 0xF000 =
        /// 0x8000, which is Regular. SetUid (0x800) lies outside the mask, so a masked value never
        /// equals it.
        /// </summary>
        public ushort Mode;
        private ushort padding;
        public uint LinkCount;
        public ulong Size;
        public uint Uid;
        public uint Gid;
        public uint AccessTime;
        public uint ModifyTime;
        public uint ChangeTime;
        private uint blocks;
        public InodeRecord.InodeExtension Device;

        /// <summary>
        /// Both fields sit at offset 0, so Value and raw are two views of the same four bytes,
        /// which sit at byte 40 of the record.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 1)]
        internal struct InodeExtension
        {
            [FieldOffset(0)]
            public uint Value;
            [FieldOffset(0)]
            private uint raw;
        }
    }
}
