/*
 * Reads one volume sequentially in chunks of sectors through a DiskSource chosen from the device
 * path, passing the volume's image header to each source it builds. When the device name contains
 * LOGICAL, the volume name serves as the path. Remote paths take a session object stored under the
 * given name in Headers.ObjectStore, a RemoteSession or a Socket, and read in smaller chunks. The
 * cursor starts at sector 0 and runs to the header's sector count.
 */
namespace App.Recovery
{
    using global::Recovery.PhysicalMedia;
    using System;

    internal class VolumeReader
    {
        private DiskSource source;
        private long totalSectors = 0L;
        private int state = 0;
        private long position = 0L;
        /// <summary>
        /// 0x2000 sectors per sequential read, which is 4 MiB at 0x200 bytes each; remote sources
        /// use 0x800 sectors.
        /// </summary>
        private uint chunkSectors = 0x2000;
        private int sectorSize = 0x200;
        private string sessionKey = "";
        private long totalBytes = 0L;

        public VolumeReader(string volume, string device, string sessionName)
        {
            string devicePath = "";
            if (device.Contains("LOGICAL"))
            {
                devicePath = volume;
            }
            else
            {
                devicePath = device;
            }
            FileModes.DiskImage.ImageHeader header = FileModes.DiskImage.GetHeader(volume, device);
            string key = sessionName;
            if (PhysicalDrive.IsPhysicalDrive(devicePath))
            {
                this.source = new LocalDiskSource(devicePath, PhysicalDrive.GetLocalDrive(devicePath), header);
            }
            else if (PhysicalDrive.IsRemote(devicePath))
            {
                object session;
                if (PhysicalDrive.HasRemoteSession(devicePath))
                {
                    session = Headers.ObjectStore.Get(key);
                    this.source = new NtfsRecovery.RemoteDiskSource(key, (FileSystemStructs.RemoteSession) session, devicePath, header);
                }
                else if (PhysicalDrive.IsRemote(devicePath))
                {
                    session = Headers.ObjectStore.Get(key);
                    this.source = new FileModes.SocketDiskSource(key, (System.Net.Sockets.Socket) session, devicePath, header);
                }
                this.chunkSectors = 0x800;
            }
            else
            {
                this.source = new FileSystemStructs.FileImageSource(devicePath, header);
            }
            // The end bound comes from the header, not from the drive, so the volume's own sector
            // count limits reading.
            this.totalSectors = header.sectorCount;
            this.totalBytes = this.totalSectors * 0x200L;
        }

        /// <summary>
        /// Returns null with status -1 once the cursor reaches the sector count. A failed read
        /// gives status 0 and still advances the cursor past that chunk; data gives status 1.
        /// Chunks are not trimmed at the end: with 0x2800 sectors, the second call asks for 0x2000
        /// sectors from sector 0x2000.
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

        /// <summary>
        /// Only the start sector is checked against the count, and the cursor is not moved.
        /// </summary>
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

        /// <summary>
        /// Cursor divided by the sector count, truncated: 0x1000 of 0x4000 gives 25.
        /// </summary>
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
