/*
 * Takes one snapshot of the free space at a path when constructed and compares it with a required
 * byte count; HasEnoughSpace reads that stored value and never queries the disk again.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Imaging2
{
	internal class DiskSpaceChecker
	{
		public DiskSpaceChecker(string targetPath, double required)
		{
			// The cast drops any fraction, so a requirement of 1500.9 becomes 1500 bytes.
			this.requiredBytes = (ulong)required;
			this.path = targetPath;
			this.freeBytes = this.GetFreeBytes();
		}

		/// <summary>
		/// Returns false only when free bytes are strictly below the required bytes; equal values
		/// give true.
		/// </summary>
		public bool HasEnoughSpace()
		{
			bool result;
			if (this.freeBytes > this.requiredBytes)
			{
				result = true;
			}
			else if (this.freeBytes < this.requiredBytes)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		private ulong GetFreeBytes()
		{
			ulong available;
			ulong total;
			ulong totalFree;
			// Keeps the bytes available to the calling user, which can be fewer than the volume's
			// total free bytes when disk quotas apply.
			DiskSpaceChecker.GetDiskFreeSpaceEx(this.path, out available, out total, out totalFree);
			return available;
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool GetDiskFreeSpaceEx(string directoryName, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);

		public string path;

		public ulong requiredBytes;

		public ulong freeBytes;
	}
}
