using System.Runtime.InteropServices;

namespace GeekInitiate
{
    /// <summary>
    /// Header at sector 0 of an image file. SourceStructSize is the byte length of the drive
    /// description at sector 1; LookupTableLocation (a sector) and LookupTableSize (bytes) give the
    /// compressed lookup table; ImageCloneMode the direction the image was written in.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ImageFileStr
    {
        public long SourceStartingSector;
        public long SourceTotalSector;
        public int SourceStructSize;
        public long CurrentPossitinInFile;
        public bool isCompress;
        public long LookupTableSize;
        public long LookupTableLocation;
        public CMode ImageCloneMode;
    }
}
