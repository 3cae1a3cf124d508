using System.Runtime.InteropServices;
using FileSystemStructs;

namespace VolumeStructs
{
    /// <summary>
    /// Backed by a byte so it fits in a single byte.
    /// </summary>
    internal enum FileSystemKind : byte
    {
        Unknown = 0,
        Fat = 1,
        Ntfs = 2,
        ExFat = 3,
        Ext = 4
    }

    internal struct BootSector
    {
        public ChunkHeader Chunk;
        public short BytesPerSector;
        public short SectorsPerCluster;
        public short ReservedSectors;
        public short FatCount;
        public int HiddenSectors;
        public int TotalSectors;
        public uint RootEntries;
        public uint FatSize;
        public short Signature;
    }

    /// <summary>
    /// Pack = 1 and the fixed-size blocks keep this record byte-exact. Changing any block size
    /// moves every field after it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct VolumeRecord
    {
        public VolumeRecord.HeaderBlock HeaderBytes;
        public VolumeRecord.SignatureBlock SignatureBytes;
        public ushort Version;
        public byte Kind;
        public ushort Count;
        public VolumeRecord.TrailerBlock TrailerBytes;
        public ushort Checksum;
        public byte Mode;
        public ushort Width;
        public ushort Height;
        public ushort Depth;
        public uint Offset;
        public uint Length;
        public uint Mask;
        public ulong TotalBytes;
        public ulong FreeBytes;
        public ulong ReservedBytes;
        public sbyte Delta;
        public VolumeRecord.FooterBlock FooterBytes;
        public byte Extra;
        public VolumeRecord.PaddingBlock PaddingBytes;
        public ulong Serial;
        public uint Crc;
        public VolumeRecord.BodyBlock BodyBytes;
        public ushort Tail;

        /// <summary>
        /// Size = 3 reserves three bytes even though only one byte field is declared. Only the
        /// first byte is reachable as Data.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 3)]
        internal struct HeaderBlock
        {
            public byte Data;
        }

        /// <summary>
        /// Eight reserved bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct SignatureBlock
        {
            public byte Data;
        }

        [StructLayout(LayoutKind.Sequential, Size = 3)]
        internal struct TrailerBlock
        {
            public byte Data;
        }

        [StructLayout(LayoutKind.Sequential, Size = 3)]
        internal struct FooterBlock
        {
            public byte Data;
        }

        [StructLayout(LayoutKind.Sequential, Size = 3)]
        internal struct PaddingBlock
        {
            public byte Data;
        }

        /// <summary>
        /// Large reserved area of 426 bytes. Data exposes only the first byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 426)]
        internal struct BodyBlock
        {
            public byte Data;
        }
    }

    internal struct ClusterRun
    {
        public uint StartCluster;
        public uint ClusterCount;
        public byte RunFlags;
        public byte RunType;
        public ushort Group;
        public ushort Index;
        public ushort Tag;
    }

    internal struct ExtentMap
    {
        public ClusterRun Run;
        public ulong TotalSize;
        public ulong UsedSize;
        public ushort RunCount;
        public ushort Generation;
        public uint Checksum;
        public ulong Created;
        public ulong Modified;
        public ulong Accessed;
    }

    internal struct IndexEntry
    {
        public uint Id;
        public ushort Length;
        public byte KeyLength;
        public byte EntryFlags;
        public ulong Offset;
        public uint Sequence;
    }

    /// <summary>
    /// Pack = 1, so the single Version byte leaves the fields after it unaligned.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LogRecord
    {
        public uint Lsn;
        public ushort Kind;
        public ushort Size;
        public ulong PreviousLsn;
        public ulong UndoLsn;
        public uint TransactionId;
        public uint Flags;
        public uint Reserved;
        public byte Version;
        public LogRecord.LogPayload Payload;
        public ushort Crc;

        /// <summary>
        /// Three bytes reserved, and only the first is named.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 3)]
        internal struct LogPayload
        {
            public byte Data;
        }
    }

    internal struct Superblock
    {
        public uint Magic;
        public uint FormatVersion;
        public ushort BlockSize;
        public ushort GroupCount;
        public ushort InodeSize;
        public ushort MountCount;
        public uint InodeCount;
        public uint BlockCount;
        public ulong FreeBlocks;
        public ulong FreeInodes;
        public ulong FirstDataBlock;
        public ulong LastCheck;
        public ulong MountTime;
        public ulong WriteTime;
        public ulong Capacity;
        public byte State;
        public byte Errors;
    }

    internal struct ExtentHeader
    {
        public ClusterRun Run;
        public uint Generation;
        public ushort Depth;
        public byte Format;
        public byte Reserved;
    }

    internal struct DirectoryHeader
    {
        public uint Parent;
        public uint EntryCount;
        public uint Capacity;
        public byte Flags;
        public DirectoryHeader.DirectoryPadding Padding;

        /// <summary>
        /// Three bytes reserved, and only the first is named.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 3)]
        internal struct DirectoryPadding
        {
            public byte Data;
        }
    }

    internal struct ExtendedHeader
    {
        public uint Inode;
        public uint Size;
        public uint ModifiedTime;
        public byte Kind;
        public ExtendedHeader.ExtendedTrailer Trailer;

        /// <summary>
        /// Three bytes reserved, and only the first is named.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 3)]
        internal struct ExtendedTrailer
        {
            public byte Data;
        }
    }
}
