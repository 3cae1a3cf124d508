namespace FileSystemStructs
{
    using App.Recovery;
    using FileModes;

    /// <summary>
    /// Reads sectors of a disk image file, or of a volume opened by its own name; the header's
    /// first sector places a partition inside an image.
    /// </summary>
    internal class FileImageSource : LocalDiskSource
    {
        public FileImageSource(string path) : base(path, null)
        {
        }

        public FileImageSource(string path, DiskImage.ImageHeader header) : base(path, null, header)
        {
        }
    }
}
