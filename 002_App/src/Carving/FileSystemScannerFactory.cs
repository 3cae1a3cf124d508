/*
 * Picks a recovery scanner for a volume from the file system name that DiskImage.GetFileSystem
 * reports, and returns it as a ScanBase while keeping it in a field. GetFileSystem receives
 * imagePath by ref, so each scanner gets the path as that call leaves it.
 */
using VolumeStructs;
using NtfsRecovery;

namespace Carving
{
	internal class FileSystemScannerFactory
	{
		public App.Recovery.ScanBase CreateRecovery(string volume, string imagePath)
		{
			App.Recovery.ScanBase result;
			// Null or empty volume, an empty file system name, or a name rejected by
			// IsSupportedFileSystem all give null.
			if (string.IsNullOrEmpty(volume))
			{
				result = null;
			}
			else
			{
				string fileSystemName = FileModes.DiskImage.GetFileSystem(volume, ref imagePath);
				if (fileSystemName == "")
				{
					result = null;
				}
				else if (!App.Recovery.ScanBase.IsSupportedFileSystem(fileSystemName))
				{
					result = null;
				}
				else
				{
					Fat32Scanner fat32Scanner = null;
					FatScanner fatScanner = null;
					this.scanner = null;
					this.scanner = new App.Recovery.ScanBase();
					// The exact FAT32 test must come before the three-letter FAT prefix test, or
					// FAT32 volumes would get a FatScanner; any other name starting with FAT takes
					// the prefix branch.
					if (fileSystemName == "FAT32")
					{
						fat32Scanner = new Fat32Scanner(volume, imagePath, this.traceEnabled);
						this.scanner = fat32Scanner;
					}
					else if (fileSystemName.Substring(0, 3) == "FAT")
					{
						fatScanner = new FatScanner(volume, imagePath, this.traceEnabled);
						this.scanner = fatScanner;
					}
					else if (fileSystemName == "NTFS")
					{
						MftRecoveryScanner ntfsScanner = new MftRecoveryScanner(volume, imagePath, this.traceEnabled);
						this.scanner = ntfsScanner;
					}
					else if (fileSystemName == "REISERFS")
					{
						this.scanner = new App.Recovery.ReiserTreeScanner(volume, imagePath, this.traceEnabled);
					}
					// A name outside FAT, NTFS and ReiserFS returns a plain ScanBase, not null.
					result = this.scanner;
				}
			}
			return result;
		}

		private App.Recovery.ScanBase scanner;

		/// <summary>
		/// Never set to true here, so every scanner is created with tracing off.
		/// </summary>
		private bool traceEnabled = false;
	}
}
