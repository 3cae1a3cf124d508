namespace NtfsRecovery
{
    using App.Recovery;
    using FileModes;
    using FileSystemStructs;

    /// <summary>
    /// Reads the sectors of a drive of another machine through a RemoteSession.
    /// </summary>
    internal class RemoteDiskSource : DiskSource
    {
        public RemoteDiskSource(string key, RemoteSession session, string device) : base(key, session, device)
        {
        }

        public RemoteDiskSource(string key, RemoteSession session, string device, DiskImage.ImageHeader header) : base(key, session, device, header)
        {
        }

        /// <summary>
        /// Gives count * 512 bytes, or null when nothing could be read; the device is the machine's
        /// key and its drive's name, "key\name".
        /// </summary>
        public override byte[] ReadSector(long sector, uint count)
        {
            return RemoteSession.Read(this.Session.Socket, this.DevicePath.Substring(this.DevicePath.LastIndexOf('\\') + 1), this.imageHeader.firstSector + sector, count);
        }
    }
}
