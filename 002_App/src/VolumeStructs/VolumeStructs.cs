/*
 * Describes volume and file system structures as fixed layouts: a byte-sized file system kind, two
 * boot sector views, attribute and index headers, and several small directory headers. Opaque byte
 * ranges are reserved with nested structs whose StructLayout Size sets their width while exposing
 * only the first byte as Data. The byte offsets noted below follow from each struct's layout
 * rules.
 */
using System.Runtime.InteropServices;
using FileSystemStructs;

namespace VolumeStructs
{
    internal enum FileSystemKind : byte
    {
        Unknown = 0,
        Fat = 1,
        Ntfs = 2,
        ExFat = 3,
        Ext = 4
    }

    /// <summary>
    /// Default layout: the long inside ChunkHeader makes the struct 8-byte aligned, so the boot
    /// fields start at byte 16 and Signature sits at byte 40.
    /// </summary>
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
    /// With Pack = 1 the fields and reserved blocks add up to exactly 512 bytes. BytesPerSector
    /// sits at byte 11, MftStartCluster at 48, SerialNumber at 72, the 426-byte body at 84 and Tail
    /// at 510.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct VolumeRecord
    {
        public VolumeRecord.HeaderBlock HeaderBytes;
        public VolumeRecord.SignatureBlock SignatureBytes;
        public ushort BytesPerSector;
        public byte SectorsPerCluster;
        public ushort ReservedSectors;
        public VolumeRecord.TrailerBlock TrailerBytes;
        public ushort SmallSectorCount;
        public byte MediaDescriptor;
        public ushort SectorsPerFat;
        public ushort SectorsPerTrack;
        public ushort HeadCount;
        public uint HiddenSectors;
        public uint LargeSectorCount;
        public uint Mask;
        public ulong TotalSectors;
        public ulong MftStartCluster;
        public ulong MftMirrorCluster;
        /// <summary>
        /// A signed byte, so stored values from 128 to 255 read as negative numbers.
        /// </summary>
        public sbyte ClustersPerRecord;
        public VolumeRecord.FooterBlock FooterBytes;
        public byte ClustersPerIndexBlock;
        public VolumeRecord.PaddingBlock PaddingBytes;
        public ulong SerialNumber;
        public uint Checksum;
        public VolumeRecord.BodyBlock BodyBytes;
        public ushort Tail;

        /// <summary>
        /// Size = 3 makes the struct three bytes wide although it declares one field. Only the
        /// first byte is reachable as Data, and the other two only hold space.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 3)]
        internal struct HeaderBlock
        {
            public byte Data;
        }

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

        [StructLayout(LayoutKind.Sequential, Size = 426)]
        internal struct BodyBlock
        {
            public byte Data;
        }
    }

    /// <summary>
    /// Default layout with no gaps: 16 bytes, ending with AttributeId at byte 14.
    /// </summary>
    internal struct ClusterRun
    {
        public uint Type;
        public uint Length;
        public byte NonResident;
        public byte NameLength;
        public ushort NameOffset;
        public ushort Flags;
        public ushort AttributeId;
    }

    /// <summary>
    /// Starts with the 16-byte ClusterRun, so TotalSize lands at byte 16 and Accessed at byte 56,
    /// for 64 bytes in all.
    /// </summary>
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

    /// <summary>
    /// The ulong is aligned to byte 8 after 8 bytes of smaller fields, and the trailing uint makes
    /// the size round up from 20 to 24.
    /// </summary>
    internal struct IndexEntry
    {
        public uint Type;
        public ushort Length;
        public byte NameLength;
        public byte NameOffset;
        public ulong StartVcn;
        public uint RecordNumber;
    }

    /// <summary>
    /// Pack = 1, so the single IndexFlags byte leaves the fields after it unaligned.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LogRecord
    {
        public uint Magic;
        public ushort UpdateSequenceOffset;
        public ushort UpdateSequenceCount;
        public ulong LogSequenceNumber;
        public ulong Vcn;
        public uint EntriesOffset;
        public uint EntriesSize;
        public uint AllocatedSize;
        /// <summary>
        /// IndexFlags is at byte 36 and the three-byte payload fills bytes 37 to 39, so
        /// UpdateSequence lands at byte 40 and the record is 42 bytes long.
        /// </summary>
        public byte IndexFlags;
        public LogRecord.LogPayload Payload;
        public ushort UpdateSequence;

        [StructLayout(LayoutKind.Sequential, Size = 3)]
        internal struct LogPayload
        {
            public byte Data;
        }
    }

    /// <summary>
    /// Default layout with no internal gaps: the seven ulongs run from byte 24 to 79, NameLength
    /// and NameSpace take bytes 80 and 81, and the size rounds up to 88.
    /// </summary>
    internal struct Superblock
    {
        public uint RecordNumber;
        public uint ReferenceHigh;
        public ushort EntryLength;
        public ushort KeyLength;
        public ushort EntryFlags;
        public ushort Padding;
        public uint ParentRecord;
        public uint ParentReferenceHigh;
        public ulong CreatedTime;
        public ulong ModifiedTime;
        public ulong RecordChangedTime;
        public ulong AccessedTime;
        public ulong AllocatedSize;
        public ulong RealSize;
        public ulong FileAttributes;
        public byte NameLength;
        public byte NameSpace;
    }

    /// <summary>
    /// Wraps a ClusterRun, so ValueLength is at byte 16 and ValueOffset at byte 20, and the two
    /// flag bytes end the 24-byte struct.
    /// </summary>
    internal struct ExtentHeader
    {
        public ClusterRun Attribute;
        public uint ValueLength;
        public ushort ValueOffset;
        public byte IndexedFlag;
        public byte Reserved;
    }

    internal struct DirectoryHeader
    {
        public uint Parent;
        public uint EntryCount;
        public uint Capacity;
        /// <summary>
        /// Flags at byte 12 plus the three-byte padding bring the struct to 16 bytes.
        /// </summary>
        public byte Flags;
        public DirectoryHeader.DirectoryPadding Padding;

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
        /// <summary>
        /// Kind at byte 12 and the three-byte trailer make 16 bytes.
        /// </summary>
        public byte Kind;
        public ExtendedHeader.ExtendedTrailer Trailer;

        [StructLayout(LayoutKind.Sequential, Size = 3)]
        internal struct ExtendedTrailer
        {
            public byte Data;
        }
    }
}
