namespace FileModes
{
    using App.Recovery;
    using System.Net.Sockets;

    /// <summary>
    /// Reads the sectors of a drive of another machine through a connected socket.
    /// </summary>
    internal class SocketDiskSource : DiskReader2
    {
        public SocketDiskSource(string key, Socket socket, string device) : base(key, socket, device)
        {
        }

        public SocketDiskSource(string key, Socket socket, string device, DiskImage.ImageHeader header) : base(key, socket, device, header)
        {
        }
    }
}
