using System.Runtime.InteropServices;

namespace GeekInitiate
{
    /// <summary>
    /// Start of the drive description at sector 1 of an image file: the imaged drive and the
    /// action that made the image (DriveToImage or PartitionToImage).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SourceDriveInfo
    {
        public FullDriveInfo SelectedDriveInfo;
        public CurrentCloningAction CCloningAction;
    }
}
