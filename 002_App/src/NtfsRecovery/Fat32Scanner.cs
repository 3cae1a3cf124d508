using System;
using App.Recovery;

namespace NtfsRecovery
{
	/// <summary>
	/// FatScanner for FAT32: 28-bit FAT entries, a root folder that is a cluster chain, and first
	/// clusters whose high 16 bits are at 20.
	/// </summary>
	internal class Fat32Scanner : FatScanner
	{
		private uint rootCluster;

		public Fat32Scanner(string volume, string image, bool active) : base(volume, image, active)
		{
		}

		/// <summary>
		/// The FAT's size is at 36 and the root folder's first cluster at 44.
		/// </summary>
		protected override void ReadBootSector(byte[] boot)
		{
			this.ReadLayout(boot, BitConverter.ToUInt32(boot, 36));
			this.rootCluster = BitConverter.ToUInt32(boot, 44);
			this.fileSystem = "FAT32";
		}

		protected override void ReadRoot()
		{
			this.readFolders.Add(this.rootCluster, null);
			this.ReadEntries(0U, this.ClusterSectors(this.GetClusters(this.rootCluster, this.clusterCount)), this.sectorsPerCluster, false);
		}

		protected override uint ReadFatEntry(uint cluster)
		{
			return this.ReadFatValue(cluster * 4L, 4) & 0x0FFFFFFFU;
		}

		protected override uint FirstCluster(byte[] data, int at)
		{
			return ((uint)BitConverter.ToUInt16(data, at + 20) << 16) | BitConverter.ToUInt16(data, at + 26);
		}
	}
}
