/*
 * Reads and writes a disk or volume by 512-byte sectors through Win32 file calls. Every
 * constructor ends up in Open, which builds the device path, records DeviceLength in sectors and
 * opens a read-write handle only when the vwin32 probe fails; the remote constructors store the
 * host and the socket or session after Open returns. In this class ReadSector returns null, and
 * ReadSectors and ReadSectorsWithLabel gather one sector at a time from it, asking the user what
 * to do on each failed read and zero-filling skipped sectors. WriteSectors writes at an offset
 * taken from the header's firstSector.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FileSystemStructs;
using FileModes;

namespace App.Recovery
{
	internal class DiskSource
	{
		/// <summary>
		/// Its firstSector is added to every sector number in WriteSectors, so sector 0 means the
		/// first sector of the volume.
		/// </summary>
		protected DiskImage.ImageHeader imageHeader;
		protected string DevicePath;
		protected Socket Socket;
		protected RemoteSession Session;
		protected LocalDrive Host;
		/// <summary>
		/// Set to Completed after each multi-sector read.
		/// </summary>
		public DiskSource.DiskReadState ReadState;
		[DllImport("kernel32", EntryPoint="CreateFile", SetLastError=true)]
		public static extern int CreateFile(string fileName, uint desiredAccess, uint shareMode, uint securityAttributes, uint creationDisposition, uint flagsAndAttributes, uint templateFile);
		[DllImport("kernel32", EntryPoint="ReadFile", SetLastError=true)]
		public unsafe static extern bool ReadFile(int handle, void* buffer, uint bytesToRead, int* bytesRead, int overlapped);
		[DllImport("kernel32", EntryPoint="WriteFile", SetLastError=true)]
		public unsafe static extern bool WriteFile(int handle, void* buffer, int bytesToWrite, int* bytesWritten, int overlapped);
		[DllImport("kernel32", EntryPoint="SetFilePointer", SetLastError=true)]
		public unsafe static extern void SetFilePointer(int handle, uint distanceLow, int* distanceHigh, int moveMethod);
		[DllImport("kernel32", SetLastError=true)]
		public unsafe static extern bool DeviceIoControl(int handle, int controlCode, void* inBuffer, int inBufferSize, void* outBuffer, int outBufferSize, int* bytesReturned, void* overlapped);
		[DllImport("kernel32", EntryPoint="CloseHandle", SetLastError=true)]
		public static extern int CloseHandle(int handle);
		[DllImport("kernel32", EntryPoint="GetLastError", SetLastError=true)]
		public static extern int GetLastError();
        #region Member Variables
        string remoteHost = "";
		/// <summary>
		/// Once the user answers Abort, no more prompts appear for this instance and every later
		/// failed sector is zero-filled.
		/// </summary>
		bool ignoreAllErrors = false;
		protected int BufferSize = 8192;
		/// <summary>
		/// Counted in sectors, not bytes.
		/// </summary>
		protected long DeviceLength = 0L;
		protected long Position = 0L;
		/// <summary>
		/// Stays 0 when the vwin32 probe succeeds, because no device handle is opened then.
		/// </summary>
		public int Handle = 0;
        /// <summary>
        /// Replaced by "WinXP" only when the vwin32 probe fails.
        /// </summary>
        public string OsVersion = "Win98";
        #endregion
        #region Constructors
        /// <summary>
        /// Uses a default header whose firstSector is 0, so writes are relative to the start of the
        /// device.
        /// </summary>
        public DiskSource(string devicePath, LocalDrive host)
		{
			Host = host;
			this.imageHeader = default(DiskImage.ImageHeader);
			this.imageHeader.firstSector = 0L;
			this.Open(devicePath, this.imageHeader);
		}
		public DiskSource(string devicePath, LocalDrive host, DiskImage.ImageHeader header)
		{
			Host = host;
			this.Open(devicePath, header);
		}
		public DiskSource(string devicePath)
		{
			this.imageHeader = default(DiskImage.ImageHeader);
			this.imageHeader.firstSector = 0L;
			this.Open(devicePath, this.imageHeader);
		}
        public DiskSource(string devicePath, DiskImage.ImageHeader header)
        {
            Open(devicePath, header);
        }
		/// <summary>
		/// Open runs before the host and socket are stored, so it cannot use them.
		/// </summary>
		public DiskSource(string host, Socket socket, string devicePath, DiskImage.ImageHeader header)
		{
			this.Open(devicePath, header);
			this.remoteHost = host;
			this.Socket = socket;
		}
		public DiskSource(string host, Socket socket, string devicePath)
		{
			this.imageHeader = default(DiskImage.ImageHeader);
			this.imageHeader.firstSector = 0L;
			this.Open(devicePath, this.imageHeader);
			this.remoteHost = host;
			this.Socket = socket;
		}
		public DiskSource(string host, RemoteSession session, string devicePath, DiskImage.ImageHeader header)
		{
			this.Open(devicePath, header);
			this.remoteHost = host;
			this.Session = session;
		}
		public DiskSource(string host, RemoteSession session, string devicePath)
		{
			this.imageHeader = default(DiskImage.ImageHeader);
			this.imageHeader.firstSector = 0L;
			this.Open(devicePath, this.imageHeader);
			this.remoteHost = host;
			this.Session = session;
		}
        #endregion
        #region Methods
        private void Open(string devicePath, DiskImage.ImageHeader header)
		{
			this.DevicePath = devicePath;
			// The result only shows whether "\\.\vwin32" can be opened; a return of -1,
			// INVALID_HANDLE_VALUE, selects the branch that opens the device.
			int probe = DiskSource.CreateFile("\\\\.\\vwin32", 0u, 0u, 0u, 0u, 67108864u, 0u);
			string path = "";
			// A name of at most two characters, such as "C:", is treated as a volume: "\\?\C:"
			// with its length taken from header.sectorCount, which is 0 with the default header. A
			// longer name, such as "PhysicalDrive0", becomes "\\.\PhysicalDrive0" with its sector
			// count taken from PhysicalDrive.
			if (devicePath.Length <= 2)
			{
				path = "\\\\?\\" + devicePath;
				this.DeviceLength = header.sectorCount;
			}
			else
			{
				path = "\\\\.\\" + devicePath;
				this.DeviceLength = global::Recovery.PhysicalMedia.PhysicalDrive.GetSectorCount(devicePath);
			}
			if (probe == -1)
			{
				this.OsVersion = "WinXP";
				// Asks for read and write access (GENERIC_READ | GENERIC_WRITE), shared read and
				// write, and OPEN_EXISTING, so the device must already exist.
				this.Handle = DiskSource.CreateFile(path, 3221225472u, 3u, 0u, 3u, 0u, 0u);
            }
            // The header is stored only after Open finishes, replacing the default header that the
            // constructors set.
            this.imageHeader = header;
        }
        #region Disk I/O
        /// <summary>
        /// Returns null in this class, which ReadSectors and ReadSectorsWithLabel treat as a failed
        /// read.
        /// </summary>
        public virtual byte[] ReadSector(long sector, uint count)
        {
            return null;
        }
        public virtual int TryReadSector(long sector, uint count, ref byte[] buffer)
        {
            return 0;
        }
        public virtual int Initialize()
        {
            return 0;
        }

        public byte[] ReadSectors(long sector, uint count, TextBox statusBox)
        {
            // The result is count × 512 bytes; for example, 3 sectors give 1,536 bytes.
            byte[] result = new byte[count * 512u];
            byte[] data = new byte[512];
            // Declared outside the loop, so after an Abort the answer stays Abort and later
            // failures leave the loop at once without another prompt.
            DialogResult answer = DialogResult.Ignore;
            for (int index = 0; index < count; index++, sector++)
            {
                data = this.ReadSector(sector, 1u);
                while (data == null)
                {
                    statusBox.Text = "Read Error@ " + sector;
                    if (!this.ignoreAllErrors)
                    {
                        answer = MessageBox.Show("Disk Read Error at LBA " + sector + ", whether the sector is damaged or marked as bad.\n\nClick 'Abort' to ignore All read errors\nClick 'Retry' to try another read attempt\nClick 'Ignore' to skip the current Logical Block Address", "Disk Read Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Hand);
                    }
                    // Abort means skip this sector and stop asking; Retry reads the sector again;
                    // Ignore skips just this sector.
                    if (answer == DialogResult.Abort)
                    {
                        this.ignoreAllErrors = true;
                    }
                    if (answer != DialogResult.Retry)
                        break;
                    data = this.ReadSector(sector, 1u);
                }
                // A skipped sector stays zero in the result; for example, reading 3 sectors from
                // 100 with 101 skipped leaves bytes 512–1023 as zeros.
                if (data == null)
                {
                    byte[] blank = new byte[512];
                    Buffer.BlockCopy(blank, 0, result, index * 512, 512);
                }
                else
                {
                    Buffer.BlockCopy(data, 0, result, index * 512, 512);
                }
            }
            // Set even when sectors were skipped.
            this.ReadState = DiskSource.DiskReadState.Completed;
            return result;
        }
        /// <summary>
        /// Works like ReadSectors but reports read errors on a Label instead of a TextBox.
        /// </summary>
        public byte[] ReadSectorsWithLabel(long sector, uint count, Label statusLabel)
        {
            byte[] result = new byte[count * 512u];
            byte[] data = new byte[512];
            DialogResult answer = DialogResult.Ignore;
            for (int index = 0; index < count; index++, sector++)
            {
                data = this.ReadSector(sector, 1u);
                while (data == null)
                {
                    statusLabel.Text = "Read Error@ " + sector;
                    if (!this.ignoreAllErrors)
                    {
                        answer = MessageBox.Show("Disk Read Error at LBA " + sector + ", whether the sector is damaged or marked as bad.\n\nClick 'Abort' to ignore All read errors\nClick 'Retry' to try another read attempt\nClick 'Ignore' to skip the current Logical Block Address", "Disk Read Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Hand);
                    }
                    if (answer == DialogResult.Abort)
                    {
                        this.ignoreAllErrors = true;
                    }
                    if (answer != DialogResult.Retry)
                        break;
                    data = this.ReadSector(sector, 1u);
                }
                if (data == null)
                {
                    byte[] blank = new byte[512];
                    Buffer.BlockCopy(blank, 0, result, index * 512, 512);
                }
                else
                {
                    Buffer.BlockCopy(data, 0, result, index * 512, 512);
                }
            }
            this.ReadState = DiskSource.DiskReadState.Completed;
            return result;
        }
        /// <summary>
        /// Writes data over the sectors from sector on; -1 when the write fails.
        /// </summary>
        public unsafe int WriteSectors(long sector, byte[] data)
        {
            // The byte offset is (firstSector + sector) × 512; for example, firstSector 2048 and
            // sector 10 give 2,058 × 512 = 1,053,696.
            long offset = (this.imageHeader.firstSector + sector) * 512L;
            // SetFilePointer takes the low 32 bits as a value and the high 32 bits through a
            // pointer; move method 0 counts from the start of the device.
            int high = (int)(offset >> 32);
            int written = 0;
            DiskSource.SetFilePointer(this.Handle, (uint)offset, &high, 0);
            fixed (byte* buffer = data)
            {
                // The whole array is written in one call; a failed call returns -1, and success
                // returns 0.
                if (!DiskSource.WriteFile(this.Handle, buffer, data.Length, &written, 0))
                {
                    return -1;
                }
            }
            return 0;
        }
        #endregion
        #endregion
        #region Enums
        /// <summary>
        /// In this class only Completed is ever assigned.
        /// </summary>
        internal enum DiskReadState : int
        {
            Value0,
            Value1,
            Value2,
            Value3,
            Completed,
            Value5,
            Value6,
            Value7,
            Value8,
            Value9,
            Value10
        }
        #endregion
    }
}
