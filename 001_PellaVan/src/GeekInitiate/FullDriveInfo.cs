using System.Runtime.InteropServices;

namespace GeekInitiate
{
    /// <summary>
    /// One physical drive. Size is the drive's length in bytes as a decimal string. The strings
    /// have fixed sizes because the structure is written into image files.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct FullDriveInfo
    {
        public int Index;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Model;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string SerialNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Size;
    }
}
