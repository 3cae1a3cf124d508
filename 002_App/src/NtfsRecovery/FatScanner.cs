using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Recovery;

namespace NtfsRecovery
{
	/// <summary>
	/// Lists the files and folders of a FAT12 or FAT16 volume, existing and deleted, from its boot
	/// sector, FAT and folders. A folder's id is its first cluster (the root's is 0), a file's the
	/// number of its 32-byte entry on the volume; runOffset holds the first cluster. Positions are
	/// in the 512-byte sectors that diskSource reads.
	/// </summary>
	internal class FatScanner : ScanBase
	{
		protected uint sectorsPerCluster;

		private long fatStart;

		protected uint clusterCount;

		private long rootStart;

		private uint rootSectors;

		private long dataStart;

		private long fatCacheSector = -1L;

		private byte[] fatCache;

		private Queue<ScanBase.FileRecord> foldersToRead = new Queue<ScanBase.FileRecord>();

		private Queue<ScanBase.FileRecord> deletedFoldersToRead = new Queue<ScanBase.FileRecord>();

		protected Hashtable readFolders = new Hashtable();

		public FatScanner(string volume, string image, bool active) : base(volume, image, active)
		{
		}

		/// <summary>
		/// Reads the layout from the boot sector; with none readable, or a damaged one, the volume
		/// has no clusters and the scan finds nothing.
		/// </summary>
		protected override void Initialize()
		{
			byte[] boot = this.ReadRawBytes(0L, 1U);
			if (boot == null || BitConverter.ToUInt16(boot, 11) < 512 || boot[13] == 0)
			{
				return;
			}
			this.ReadBootSector(boot);
		}

		/// <summary>
		/// FAT12/16: the FAT's size is at 22, and the number of clusters tells 12-bit entries from
		/// 16-bit ones.
		/// </summary>
		protected virtual void ReadBootSector(byte[] boot)
		{
			this.ReadLayout(boot, BitConverter.ToUInt16(boot, 22));
			this.fileSystem = (this.clusterCount < 4085U) ? "FAT12" : "FAT16";
		}

		protected void ReadLayout(byte[] boot, uint fatSize)
		{
			uint bytesPerSector = BitConverter.ToUInt16(boot, 11);
			uint unit = bytesPerSector / 512U;
			long totalSectors = BitConverter.ToUInt16(boot, 19);
			if (totalSectors == 0L)
			{
				totalSectors = BitConverter.ToUInt32(boot, 32);
			}
			this.sectorsPerCluster = boot[13] * unit;
			this.fatStart = BitConverter.ToUInt16(boot, 14) * unit;
			this.rootStart = this.fatStart + (long)boot[16] * fatSize * unit;
			this.rootSectors = (BitConverter.ToUInt16(boot, 17) * 32U + bytesPerSector - 1U) / bytesPerSector * unit;
			this.dataStart = this.rootStart + this.rootSectors;
			this.clusterCount = (uint)Math.Max(0L, (totalSectors * unit - this.dataStart) / this.sectorsPerCluster);
		}

		public override int BindControls(TextBox recordText, TextBox fileCountText, TextBox folderCountText, TextBox percentText, TextBox bytesText, TextBox nameText, Label status, ProgressBar progressBar)
		{
			this.recordBox = recordText;
			this.fileCountBox = fileCountText;
			this.folderCountBox = folderCountText;
			this.percentBox = percentText;
			this.bytesBox = bytesText;
			this.nameBox = nameText;
			this.statusLabel = status;
			this.scanProgressBar = progressBar;
			this.ReadRoot();
			// Existing folders are read first, so that a cluster that a deleted folder once had
			// and an existing one has now is read whole, as the existing folder.
			while (this.foldersToRead.Count > 0 || this.deletedFoldersToRead.Count > 0)
			{
				bool deleted = this.foldersToRead.Count == 0;
				ScanBase.FileRecord folder = deleted ? this.deletedFoldersToRead.Dequeue() : this.foldersToRead.Dequeue();
				if (this.readFolders.Contains(folder.recordId))
				{
					continue;
				}
				this.readFolders.Add(folder.recordId, null);
				// A deleted folder's chain is freed, so only its first cluster is known.
				ArrayList clusters = this.GetClusters(folder.recordId, deleted ? 1U : this.clusterCount);
				this.ReadEntries(folder.recordId, this.ClusterSectors(clusters), this.sectorsPerCluster, deleted);
			}
			return 0;
		}

		public override void Finish()
		{
			Label label = this.statusLabel;
			TextBox textBox = this.recordBox;
			string message;
			textBox.Text = (message = "Allocating indexes to missing entries...");
			label.Text = message;
			this.ScanFolders();
		}

		/// <summary>
		/// FAT12/16: the root folder is the fixed area between the FATs and the first cluster.
		/// </summary>
		protected virtual void ReadRoot()
		{
			this.ReadEntries(0U, new long[] { this.rootStart }, this.rootSectors, false);
		}

		protected virtual uint ReadFatEntry(uint cluster)
		{
			if (this.fileSystem == "FAT12")
			{
				uint pair = this.ReadFatValue((long)cluster + cluster / 2U, 2);
				return ((cluster & 1U) != 0U) ? (pair >> 4) : (pair & 0xFFFU);
			}
			return this.ReadFatValue(cluster * 2L, 2);
		}

		/// <summary>
		/// The little-endian value of size bytes at offset in the first FAT; 0 (free) when the FAT
		/// cannot be read.
		/// </summary>
		protected uint ReadFatValue(long offset, int size)
		{
			long sector = this.fatStart + offset / 512L;
			if (sector != this.fatCacheSector)
			{
				// Two sectors, so that a FAT12 entry across a sector's end is whole.
				this.fatCache = this.ReadRawBytes(sector, 2U);
				this.fatCacheSector = sector;
			}
			if (this.fatCache == null)
			{
				return 0U;
			}
			int at = (int)(offset % 512L);
			return (size == 2) ? BitConverter.ToUInt16(this.fatCache, at) : BitConverter.ToUInt32(this.fatCache, at);
		}

		/// <summary>
		/// FAT12/16 keep only the low 16 bits of the first cluster, at 26.
		/// </summary>
		protected virtual uint FirstCluster(byte[] data, int at)
		{
			return BitConverter.ToUInt16(data, at + 26);
		}

		/// <summary>
		/// At most count clusters of the chain from first, followed through the FAT; when first is
		/// free in the FAT (the entry was deleted and its chain freed), count clusters one after
		/// another from it.
		/// </summary>
		protected ArrayList GetClusters(uint first, uint count)
		{
			ArrayList clusters = new ArrayList();
			if (first < 2U || first >= this.clusterCount + 2U)
			{
				return clusters;
			}
			if (this.ReadFatEntry(first) == 0U)
			{
				for (uint cluster = first; clusters.Count < count && cluster < this.clusterCount + 2U; cluster++)
				{
					clusters.Add(cluster);
				}
				return clusters;
			}
			// End-of-chain and bad-cluster marks lie above the last cluster, so the range ends the
			// chain.
			for (uint cluster = first; clusters.Count < count && cluster >= 2U && cluster < this.clusterCount + 2U; cluster = this.ReadFatEntry(cluster))
			{
				clusters.Add(cluster);
			}
			return clusters;
		}

		protected long[] ClusterSectors(ArrayList clusters)
		{
			long[] sectors = new long[clusters.Count];
			for (int i = 0; i < clusters.Count; i++)
			{
				sectors[i] = this.dataStart + ((uint)clusters[i] - 2L) * this.sectorsPerCluster;
			}
			return sectors;
		}

		/// <summary>
		/// The runs of the file whose first cluster is offset and whose size is length bytes.
		/// </summary>
		public override ArrayList GetRunList(long offset, uint length, ref int status, int index)
		{
			ArrayList runs = new ArrayList();
			long clusterBytes = this.sectorsPerCluster * 512L;
			if (clusterBytes == 0L)
			{
				return runs;
			}
			ScanBase.ClusterRange run = default(ScanBase.ClusterRange);
			foreach (uint cluster in this.GetClusters((uint)offset, (uint)((length + clusterBytes - 1L) / clusterBytes)))
			{
				if (run.clusterCount > 0 && run.startCluster + run.clusterCount == cluster)
				{
					run.clusterCount++;
					continue;
				}
				if (run.clusterCount > 0)
				{
					runs.Add(run);
				}
				run.startCluster = (int)cluster;
				run.clusterCount = 1;
			}
			if (run.clusterCount > 0)
			{
				runs.Add(run);
			}
			return runs;
		}

		public override byte[] ReadClusterData(uint cluster)
		{
			return this.ReadRawBytes(this.dataStart + (cluster - 2L) * this.sectorsPerCluster, this.sectorsPerCluster);
		}

		/// <summary>
		/// Adds the entries of one folder, read in pieces of length sectors from the given sectors,
		/// and queues the folders among them. A long name is taken from the entries before its
		/// short entry: for an existing entry when their checksum matches, for a deleted one (whose
		/// first byte, and so the checksum, is lost) when they are deleted too.
		/// </summary>
		protected void ReadEntries(uint folderId, long[] sectors, uint length, bool deleted)
		{
			string longName = "";
			int longChecksum = -1;
			bool longDeleted = false;
			foreach (long sector in sectors)
			{
				byte[] data = this.ReadRawBytes(sector, length);
				if (data == null)
				{
					longName = "";
					continue;
				}
				// A deleted folder's cluster that no longer starts with its "." entry holds other
				// data now.
				if (deleted && (data[0] != 0x2E || data[1] != 0x20))
				{
					return;
				}
				for (int at = 0; at + 32 <= data.Length; at += 32)
				{
					if (data[at] == 0)
					{
						return;
					}
					if ((data[at + 11] & 0x3F) == 0x0F)
					{
						if (data[at + 13] != longChecksum)
						{
							longName = "";
						}
						longName = this.LongNamePart(data, at) + longName;
						longChecksum = data[at + 13];
						longDeleted = data[at] == 0xE5;
						continue;
					}
					bool entryDeleted = data[at] == 0xE5;
					string name = longName;
					if (name == "" || longDeleted != entryDeleted || (!entryDeleted && longChecksum != this.ShortNameChecksum(data, at)))
					{
						name = this.ShortName(data, at);
					}
					longName = "";
					longChecksum = -1;
					// Volume labels, and the "." and ".." entries.
					if ((data[at + 11] & 0x08) != 0 || data[at] == 0x2E)
					{
						continue;
					}
					this.AddEntry(folderId, data, at, (sector * 512L + at) / 32L, name);
				}
			}
		}

		private void AddEntry(uint folderId, byte[] data, int at, long entryNumber, string name)
		{
			ScanBase.FileRecord record = default(ScanBase.FileRecord);
			uint cluster = this.FirstCluster(data, at);
			bool isFolder = (data[at + 11] & 0x10) != 0;
			record.fileName = ScanBase.SanitizeFileName(name);
			record.parentId = folderId;
			record.runOffset = cluster;
			if (isFolder)
			{
				// A folder without a cluster of the volume has nothing to list.
				if (cluster < 2U || cluster >= this.clusterCount + 2U)
				{
					return;
				}
				record.itemType = "Folder";
				record.recordId = cluster;
			}
			else
			{
				record.itemType = ScanBase.GetExtension(record.fileName);
				record.recordId = (uint)entryNumber;
				record.size = BitConverter.ToUInt32(data, at + 28);
			}
			record.created = FatScanner.ToDateTime(BitConverter.ToUInt16(data, at + 16), BitConverter.ToUInt16(data, at + 14));
			record.accessed = FatScanner.ToDateTime(BitConverter.ToUInt16(data, at + 18), 0);
			record.modified = FatScanner.ToDateTime(BitConverter.ToUInt16(data, at + 24), BitConverter.ToUInt16(data, at + 22));
			record.attributes = FatScanner.ConvertAttributes(data[at + 11]);
			// A deleted entry is marked as MftRecoveryScanner.ToFileRecord marks a deleted record.
			bool deleted = data[at] == 0xE5;
			if (deleted)
			{
				record.attributes |= ScanBase.FlagBit4;
				record.hasStream = true;
			}
			this.AddRecord(ref record);
			if (isFolder)
			{
				(deleted ? this.deletedFoldersToRead : this.foldersToRead).Enqueue(record);
			}
		}

		/// <summary>
		/// The 8.3 name; lower case where the entry's flags at 12 say so (8 the name, 16 the
		/// extension). The lost first letter of a deleted entry becomes "_".
		/// </summary>
		private string ShortName(byte[] data, int at)
		{
			byte[] bytes = new byte[11];
			Buffer.BlockCopy(data, at, bytes, 0, 11);
			if (bytes[0] == 0xE5)
			{
				bytes[0] = 0x5F;
			}
			else if (bytes[0] == 0x05)
			{
				// 0x05 stands for a first byte of 0xE5.
				bytes[0] = 0xE5;
			}
			string text = this.BytesToString(bytes);
			string name = text.Substring(0, 8).TrimEnd(' ');
			string extension = text.Substring(8).TrimEnd(' ');
			if ((data[at + 12] & 0x08) != 0)
			{
				name = name.ToLower();
			}
			if ((data[at + 12] & 0x10) != 0)
			{
				extension = extension.ToLower();
			}
			return (extension == "") ? name : (name + "." + extension);
		}

		private int ShortNameChecksum(byte[] data, int at)
		{
			int sum = 0;
			for (int i = 0; i < 11; i++)
			{
				sum = ((((sum & 1) << 7) | (sum >> 1)) + data[at + i]) & 0xFF;
			}
			return sum;
		}

		/// <summary>
		/// The 13 UCS-2 letters of a long-name entry (at 1, 14 and 28), up to a 0.
		/// </summary>
		private string LongNamePart(byte[] data, int at)
		{
			string part = "";
			foreach (int offset in new int[] { 1, 3, 5, 7, 9, 14, 16, 18, 20, 22, 24, 28, 30 })
			{
				char letter = (char)BitConverter.ToUInt16(data, at + offset);
				if (letter == '\0')
				{
					break;
				}
				part += letter.ToString();
			}
			return part;
		}

		private static DateTime ToDateTime(ushort date, ushort time)
		{
			try
			{
				return new DateTime(1980 + (date >> 9), (date >> 5) & 15, date & 31, time >> 11, (time >> 5) & 63, (time & 31) * 2);
			}
			catch
			{
				return default(DateTime);
			}
		}

		/// <summary>
		/// The FAT attribute bits are those of NTFS, and map as MftRecoveryScanner maps them.
		/// </summary>
		private static short ConvertAttributes(byte flags)
		{
			short result = 0;
			if ((flags & 1) != 0)
			{
				result |= ScanBase.FlagBit6;
			}
			if ((flags & 2) != 0)
			{
				result |= ScanBase.FlagBit1;
			}
			if ((flags & 4) != 0)
			{
				result |= ScanBase.FlagBit2;
			}
			if ((flags & 32) != 0)
			{
				result |= ScanBase.FlagBit0;
			}
			return result;
		}
	}
}
