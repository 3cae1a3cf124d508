/*
 * Declares disk record layouts and in-memory file records. These are a packed 32-byte header whose
 * Device overlays one word, a small version triple, a file record with names, tick times, sizes
 * and a deleted flag, and a chunk header holding a count, kind, level and offset.
 */
using System.Runtime.InteropServices;

namespace FileSystemStructs
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct MftHeader
    {
        public ushort Mode;
        public ushort LinkCount;
        public ushort Uid;
        public ushort Gid;
        public uint Size;
        public uint AccessTime;
        public uint ModifyTime;
        public uint ChangeTime;
        public MftHeader.RecordReference Device;
        private uint firstDirectByte;

        /// <summary>
        /// Value and raw share offset 0, so writing either one changes the other; the header places
        /// this word at byte 24.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 1)]
        internal struct RecordReference
        {
            [FieldOffset(0)]
            public uint Value;
            [FieldOffset(0)]
            private uint raw;
        }
    }

    internal struct VersionInfo
    {
        public int Build;
        public short Major;
        public short Minor;
    }

    /// <summary>
    /// Holds string fields, so it cannot be filled by a plain byte copy from a buffer the way the
    /// packed headers can.
    /// </summary>
    internal struct FileRecord
    {
        public string Name;
        public short Rank;
        public ushort RecordFlags;
        public uint RecordNumber;
        public uint ParentRecord;
        public long ModificationTicks;
        public long CreatedTicks;
        public long AccessTicks;
        public long CreationTicks;
        public ulong Capacity;
        public ulong FreeSpace;
        public uint FileAttributes;
        public byte Category;
        public byte Status;
        public string FileName;
        public ulong DataSize;
        public bool IsDeleted;
    }

    /// <summary>
    /// Default layout: the long is aligned to byte 8 after the int and the two shorts, making 16
    /// bytes in all.
    /// </summary>
    internal struct ChunkHeader
    {
        public int Count;
        public short Kind;
        public short Level;
        public long Offset;
    }
}
