namespace GeekInitiate
{
    /// <summary>
    /// The drive description read back from an image file: the drive and its saved partitions.
    /// </summary>
    public class GetFullDriveInfoForFile
    {
        public SourceDriveInfo SaveDriveInfo;
        public PartitionInfo[] LogicalDrive;
    }
}
