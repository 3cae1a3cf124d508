namespace App.Recovery
{
    using FileModes;

    /// <summary>
    /// Reads sectors of a local drive through kernel32; a sector number counts from the first
    /// sector of the volume that the header describes (0 for a whole drive).
    /// </summary>
    internal class LocalDiskSource : DiskSource
    {
        public LocalDiskSource(string device, LocalDrive host) : base(device, host)
        {
        }

        public LocalDiskSource(string device, LocalDrive host, DiskImage.ImageHeader header) : base(device, host, header)
        {
        }

        /// <summary>
        /// Gives count * 512 bytes, zero-filled past a short read, or null when nothing could be read.
        /// </summary>
        public override unsafe byte[] ReadSector(long sector, uint count)
        {
            byte[] buffer = new byte[count * 512u];
            long offset = (this.imageHeader.firstSector + sector) * 512L;
            int high = (int)(offset >> 32);
            int read = 0;
            DiskSource.SetFilePointer(this.Handle, (uint)offset, &high, 0);
            fixed (byte* data = buffer)
            {
                if (!DiskSource.ReadFile(this.Handle, data, (uint)buffer.Length, &read, 0) || read == 0)
                {
                    return null;
                }
            }
            return buffer;
        }
    }
}
