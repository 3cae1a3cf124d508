using System.Runtime.InteropServices;

namespace GeekInitiate
{
    /// <summary>
    /// One primary partition. The name starts with its drive letter ("E: (Disk # 1)"),
    /// PartitionNumber is its slot in the MBR from 1, PartitionSize its length in bytes as a
    /// decimal string and MBRValue its 16-byte MBR entry. Fixed sizes, as it is written into image
    /// files.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PartitionInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string CureentPartitionName;
        public int ParentDrive;
        public int PartitionNumber;
        public long StartSector;
        public long SectorInPartition;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string PartitionSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] MBRValue;
    }
}
