/*
 * Reads a physical drive, a remote device or an image file in fixed chunks of sectors, choosing
 * the DiskSource from the drive path. Remote paths fetch a session object stored under the session
 * key in Headers.ObjectStore, a RemoteSession or a Socket depending on the path, and read smaller
 * chunks. ReadNextChunk moves a sector cursor that GetProgressPercent reports against; ReadChunkAt
 * reads anywhere and leaves the cursor alone.
 */
namespace App.Recovery
{
    using global::Recovery.PhysicalMedia;

    internal class DiskReader
    {
        private DiskSource source;
        private long totalSectors = 0L;
        private int state = 0;
        private long position = 0L;
        /// <summary>
        /// Sectors per sequential read: 0x2000 sectors of 0x200 bytes is 4 MiB. Remote sources
        /// lower it to 0x800 sectors, 1 MiB.
        /// </summary>
        private uint chunkSectors = 0x2000;
        private int sectorSize = 0x200;
        private string sessionKey;
        private long totalBytes = 0L;

        public DiskReader(string drivePath, string sessionKey)
        {
            bool isPhysicalDrive = PhysicalDrive.IsPhysicalDrive(drivePath);
            this.sessionKey = sessionKey;
            if (isPhysicalDrive)
            {
                this.source = new LocalDiskSource(drivePath, PhysicalDrive.GetLocalDrive(drivePath));
            }
            else if (PhysicalDrive.IsRemote(drivePath))
            {
                object session;
                if (PhysicalDrive.HasRemoteSession(drivePath))
                {
                    session = Headers.ObjectStore.Get(this.sessionKey);
                    this.source = new NtfsRecovery.RemoteDiskSource(this.sessionKey, (FileSystemStructs.RemoteSession) session, drivePath);
                }
                else
                {
                    session = Headers.ObjectStore.Get(this.sessionKey);
                    this.source = new FileModes.SocketDiskSource(this.sessionKey, (System.Net.Sockets.Socket) session, drivePath);
                }
                this.chunkSectors = 0x800;
            }
            else
            {
                this.source = new FileSystemStructs.FileImageSource(drivePath);
            }
            // The cursor starts at the drive's first sector, and ReadNextChunk stops once it
            // reaches totalSectors, compared as a plain number.
            this.position = PhysicalDrive.GetFirstSector(drivePath);
            this.totalSectors = PhysicalDrive.GetSectorCount(drivePath);
            this.totalBytes = this.totalSectors * 0x200L;
        }

        /// <summary>
        /// Status is -1 at the end, 0 when the source returns null and 1 with data. A failed chunk
        /// still advances the cursor, so it is skipped. The last request is not shortened: with
        /// 0x3000 sectors, the second call still asks for 0x2000 sectors at sector 0x2000.
        /// </summary>
        public byte[] ReadNextChunk(ref int status)
        {
            if (this.position >= this.totalSectors)
            {
                status = -1;
                this.position = this.totalSectors;
                return null;
            }
            byte[] buffer = this.source.ReadSector(this.position, this.chunkSectors);
            if (buffer == null)
            {
                status = 0;
                this.position += this.chunkSectors;
                return buffer;
            }
            this.position += this.chunkSectors;
            status = 1;
            return buffer;
        }

        public byte[] ReadChunkAt(long sector, uint count, ref int status)
        {
            if (sector >= this.totalSectors)
            {
                status = -1;
                return null;
            }
            byte[] buffer = this.source.ReadSector(sector, count);
            if (buffer == null)
            {
                status = 0;
                return buffer;
            }
            status = 1;
            return buffer;
        }

        public long GetSize()
        {
            return this.GetLength();
        }

        public int GetProgressPercent()
        {
            return (int) (((((float) this.position) / this.totalSectors) * 100f));
        }

        /// <summary>
        /// Length is in sectors, not bytes; GetSize returns the same value.
        /// </summary>
        public long GetLength()
        {
            return this.totalSectors;
        }
    }
}
