using System;
using System.Runtime.InteropServices;

namespace GeekInitiate
{
    /// <summary>
    /// Reads and writes 512-byte sectors through kernel32: a physical drive ("PhysicalDrive1"), a
    /// volume ("E:") or a file (any other path). A failed open leaves HDevice at -1 rather than
    /// throwing. Files are opened, or created, without being truncated. Reads return null when the
    /// read fails; a read past the end of a file comes back padded with zeros.
    /// </summary>
    public class SectorReader : IDisposable
    {
        [DllImport("kernel32", EntryPoint = "CreateFile", SetLastError = true)]
        private static extern int CreateFile(string fileName, uint desiredAccess, uint shareMode, uint securityAttributes, uint creationDisposition, uint flagsAndAttributes, uint templateFile);
        [DllImport("kernel32", EntryPoint = "ReadFile", SetLastError = true)]
        private static extern unsafe bool ReadFile(int handle, void* buffer, uint bytesToRead, int* bytesRead, int overlapped);
        [DllImport("kernel32", EntryPoint = "WriteFile", SetLastError = true)]
        private static extern unsafe bool WriteFile(int handle, void* buffer, int bytesToWrite, int* bytesWritten, int overlapped);
        [DllImport("kernel32", EntryPoint = "SetFilePointerEx", SetLastError = true)]
        private static extern bool SetFilePointerEx(int handle, long distance, out long newPosition, int moveMethod);
        [DllImport("kernel32", SetLastError = true)]
        private static extern unsafe bool DeviceIoControl(int handle, int controlCode, void* inBuffer, int inBufferSize, void* outBuffer, int outBufferSize, int* bytesReturned, void* overlapped);
        [DllImport("kernel32", EntryPoint = "CloseHandle", SetLastError = true)]
        private static extern int CloseHandle(int handle);

        private const uint GenericReadWrite = 0xC0000000;
        private const uint FileShareReadWrite = 3;
        private const uint OpenExisting = 3;
        private const uint OpenAlways = 4;
        private const int FsctlLockVolume = 0x00090018;
        private const int FsctlDismountVolume = 0x00090020;
        private const int IoctlDiskUpdateProperties = 0x00070140;
        private const int IoctlDiskGetLengthInfo = 0x0007405C;

        public int HDevice = -1;

        public SectorReader(string device)
        {
            if (device.StartsWith("PhysicalDrive") || (device.Length == 2 && device[1] == ':'))
                HDevice = CreateFile("\\\\.\\" + device, GenericReadWrite, FileShareReadWrite, 0, OpenExisting, 0, 0);
            else
                HDevice = CreateFile(device, GenericReadWrite, FileShareReadWrite, 0, OpenAlways, 0, 0);
        }

        /// <summary>
        /// Reads sectorCount sectors from sector.
        /// </summary>
        public byte[] ReadSector(long sector, uint sectorCount)
        {
            return Read(sector * 512, (int)(sectorCount * 512));
        }

        /// <summary>
        /// Reads byteCount bytes from the start of sector.
        /// </summary>
        public byte[] ReadSector(long sector, long byteCount)
        {
            return Read(sector * 512, (int)byteCount);
        }

        private unsafe byte[] Read(long offset, int length)
        {
            long newPosition;
            if (!SetFilePointerEx(HDevice, offset, out newPosition, 0))
                return null;
            byte[] buffer = new byte[length];
            int done = 0;
            fixed (byte* data = buffer)
            {
                if (!ReadFile(HDevice, data, (uint)length, &done, 0))
                    return null;
            }
            return buffer;
        }

        /// <summary>
        /// Writes the whole buffer from the start of sector and returns the bytes written, or -1.
        /// </summary>
        public unsafe int WriteSector(long sector, byte[] buffer)
        {
            long newPosition;
            if (!SetFilePointerEx(HDevice, sector * 512, out newPosition, 0))
                return -1;
            int done = 0;
            fixed (byte* data = buffer)
            {
                if (!WriteFile(HDevice, data, buffer.Length, &done, 0))
                    return -1;
            }
            return done;
        }

        /// <summary>
        /// Locks and dismounts the volume behind hDevice, so Windows holds no cached view of it
        /// while it is overwritten. Either call may fail, for a disk handle or a volume in use.
        /// </summary>
        public unsafe void UnmountDevice(int hDevice)
        {
            int returned = 0;
            DeviceIoControl(hDevice, FsctlLockVolume, null, 0, null, 0, &returned, null);
            DeviceIoControl(hDevice, FsctlDismountVolume, null, 0, null, 0, &returned, null);
        }

        /// <summary>
        /// Clears the four partition entries of the drive's MBR, leaving its boot code and
        /// signature.
        /// </summary>
        public void RemoveDestinationDrivePartition()
        {
            byte[] mbr = ReadSector(0, 1u);
            if (mbr == null)
                return;
            Array.Clear(mbr, 446, 64);
            WriteSector(0, mbr);
        }

        /// <summary>
        /// Asks Windows to read the drive's partition table again.
        /// </summary>
        public unsafe void UpdateDriveInfromatin()
        {
            int returned = 0;
            DeviceIoControl(HDevice, IoctlDiskUpdateProperties, null, 0, null, 0, &returned, null);
        }

        /// <summary>
        /// Length in bytes of physical drive driveIndex, or 0 if it cannot be opened.
        /// </summary>
        public static unsafe long GetDriveSize(int driveIndex)
        {
            long length = 0;
            int returned = 0;
            int handle = CreateFile("\\\\.\\PhysicalDrive" + driveIndex, GenericReadWrite, FileShareReadWrite, 0, OpenExisting, 0, 0);
            if (handle == -1)
                return 0;
            DeviceIoControl(handle, IoctlDiskGetLengthInfo, null, 0, &length, 8, &returned, null);
            CloseHandle(handle);
            return length;
        }

        public void Dispose()
        {
            if (HDevice != -1)
                CloseHandle(HDevice);
            HDevice = -1;
        }
    }
}
