namespace FileModes
{
    using App.Recovery;
    using System.Net.Sockets;

    /// <summary>
    /// Reads the sectors of a drive of another machine through a connected socket.
    /// </summary>
    internal class SocketDiskSource : DiskSource
    {
        public SocketDiskSource(string key, Socket socket, string device) : base(key, socket, device)
        {
        }

        public SocketDiskSource(string key, Socket socket, string device, DiskImage.ImageHeader header) : base(key, socket, device, header)
        {
        }

        /// <summary>
        /// Gives count * 512 bytes, or null when nothing could be read; the device is the machine's
        /// key and its drive's name, "key\name".
        /// </summary>
        public override byte[] ReadSector(long sector, uint count)
        {
            return FileSystemStructs.RemoteSession.Read(this.Socket, this.DevicePath.Substring(this.DevicePath.LastIndexOf('\\') + 1), this.imageHeader.firstSector + sector, count);
        }
    }
}
