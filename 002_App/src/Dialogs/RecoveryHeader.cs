namespace Dialogs
{
    /// <summary>
    /// Plain field holder with no logic.
    /// </summary>
    class RecoveryHeader
    {
        public byte FormatVersion;
        public byte SectorsPerCluster;
        public byte MediaType;
        public byte DriveIndex;
        public int BlockSize;
        public int ClusterCount;
        public int FirstCluster;
        public int TotalSectors;
        public int RootOffset;
        public int FatCount;
        public byte Checksum;

        public int StartSector;
        public int Width;
        public int Height;
        public int Depth;
    }
}
