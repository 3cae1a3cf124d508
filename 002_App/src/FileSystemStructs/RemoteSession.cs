namespace FileSystemStructs
{
    using System.Collections.Generic;
    using System.Net.Sockets;
    using System.Text;

    /// <summary>
    /// A connection to the program that serves the drives of another machine. It takes lines of
    /// text: "DRIVES" is answered by a line "name sectors serial model" for each drive and an empty
    /// line; "READ name sector count" by a line with the number of bytes read and those bytes.
    /// </summary>
    internal class RemoteSession
    {
        public Socket Socket;

        public RemoteSession(string host, int port)
        {
            this.Socket = new TcpClient(host, port).Client;
        }

        public List<string> Drives()
        {
            lock (this.Socket)
            {
                List<string> drives = new List<string>();
                this.Socket.Send(Encoding.ASCII.GetBytes("DRIVES\n"));
                for (string line = ReadLine(this.Socket); line != ""; line = ReadLine(this.Socket))
                {
                    drives.Add(line);
                }
                return drives;
            }
        }

        /// <summary>
        /// Gives count * 512 bytes of the machine's drive from the sector on, zero-filled past a
        /// short read, or null when nothing could be read.
        /// </summary>
        public static byte[] Read(Socket socket, string drive, long sector, uint count)
        {
            byte[] buffer = new byte[count * 512u];
            try
            {
                lock (socket)
                {
                    socket.Send(Encoding.ASCII.GetBytes("READ " + drive + " " + sector + " " + count + "\n"));
                    int length;
                    if (!int.TryParse(ReadLine(socket), out length))
                    {
                        return null;
                    }
                    for (int done = 0, got; done < length; done += got)
                    {
                        got = socket.Receive(buffer, done, length - done, SocketFlags.None);
                        if (got == 0)
                        {
                            return null;
                        }
                    }
                    return length == 0 ? null : buffer;
                }
            }
            catch (SocketException)
            {
                return null;
            }
        }

        /// <summary>
        /// The next line, without its end; what came before the end of the connection if it ended.
        /// </summary>
        private static string ReadLine(Socket socket)
        {
            StringBuilder line = new StringBuilder();
            byte[] one = new byte[1];
            while (socket.Receive(one) == 1 && one[0] != '\n')
            {
                line.Append((char) one[0]);
            }
            return line.ToString();
        }
    }
}
