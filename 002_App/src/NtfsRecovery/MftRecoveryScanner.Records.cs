using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using App.Recovery;

namespace NtfsRecovery
{
	/// <summary>
	/// The NTFS structures as they lie on the volume: the boot sector, the MFT's runs, the MFT
	/// records with their attributes, attribute lists and folder index entries. Sectors count from
	/// the volume's first sector; a file's runOffset is the sector of its MFT record.
	/// </summary>
	internal partial class MftRecoveryScanner
	{
		private const uint FileSignature = 0x454C4946U;

		/// <summary>
		/// The MFT record that the scan reads next; a resumed scan goes on from it.
		/// </summary>
		private uint nextRecord;

		/// <summary>
		/// The sector as a boot sector. The pointer must outlive the call, so the bytes are copied to
		/// unmanaged memory that is never freed (one sector a check); null for a missing sector.
		/// </summary>
		private unsafe VolumeStructs.VolumeRecord* ToVolumeRecord(byte[] sector)
		{
			int size = sizeof(VolumeStructs.VolumeRecord);
			if (sector == null || sector.Length < size)
			{
				return null;
			}
			IntPtr copy = Marshal.AllocHGlobal(size);
			Marshal.Copy(sector, 0, copy, size);
			return (VolumeStructs.VolumeRecord*)copy;
		}

		/// <summary>
		/// An NTFS boot sector: OEM name "NTFS    ", the end mark 0xAA55, 256 to 4096 bytes a
		/// sector (a power of two) and a power of two sectors a cluster.
		/// </summary>
		private unsafe bool IsNtfsBootSector(VolumeStructs.VolumeRecord* record)
		{
			if (record == null || ScanBase.PointerToString((byte*)&record->SignatureBytes, 8) != "NTFS    " || record->Tail != 0xAA55)
			{
				return false;
			}
			int bytes = record->BytesPerSector;
			return bytes >= 256 && bytes <= 4096 && (bytes & (bytes - 1)) == 0 && this.IsPowerOfTwo(record->SectorsPerCluster);
		}

		/// <summary>
		/// Takes the volume's geometry from a valid boot sector: bytes a sector (offset 11), sectors
		/// a cluster (13), the MFT's first cluster (48) and the clusters a record (64).
		/// </summary>
		private unsafe void ReadGeometry(VolumeStructs.VolumeRecord* record)
		{
			this.bootSector.bytesPerSector = record->BytesPerSector;
			this.bootSector.sectorsPerCluster = record->SectorsPerCluster;
			this.bootSector.mftStartCluster = record->MftStartCluster;
			this.bootSector.clustersPerRecord = record->ClustersPerRecord;
			this.bootSector.isValid = true;
			this.CalculateRecordSize();
		}

		/// <summary>
		/// With neither boot sector valid: looks through the volume for MFT records numbered 0 ($MFT)
		/// and 1 ($MFTMirr) until one of them places the MFT.
		/// </summary>
		private void SearchMft()
		{
			this.bootSector.bytesPerSector = (ushort)this.bytesPerSector;
			this.CalculateRecordSize();
			uint chunk = 64U;
			for (long sector = 0L; sector < this.imageHeader.sectorCount && !this.bootSector.isValid; sector += chunk)
			{
				byte[] data = this.diskSource.ReadSector(sector, chunk);
				for (int i = 0; data != null && i < (int)chunk && !this.bootSector.isValid; i++)
				{
					int at = i * this.bytesPerSector;
					uint size = BitConverter.ToUInt32(data, at + 28);
					if (BitConverter.ToUInt32(data, at) != FileSignature || (size != 1024U && size != 2048U && size != 4096U))
					{
						continue;
					}
					this.recordSize = (ushort)size;
					this.sectorsPerRecord = (byte)(size / (uint)this.bytesPerSector);
					uint number = BitConverter.ToUInt32(data, at + 44);
					if (number == 0U)
					{
						this.VerifyBootLocation(sector + i);
					}
					else if (number == 1U)
					{
						this.VerifyMirrorLocation(sector + i);
					}
				}
			}
		}

		/// <summary>
		/// From the $MFT record at sector: value the bytes allocated to its data, count its clusters,
		/// clusterBytes their size and mftCluster the first; all left 0 without data runs.
		/// </summary>
		private void ReadMftExtent(long sector, ref ulong value, ref int count, ref int clusterBytes, ref int mftCluster)
		{
			this.ReadDataExtent(sector, ref value, ref count, ref mftCluster);
			if (count != 0)
			{
				clusterBytes = (int)(value / (ulong)count);
			}
		}

		/// <summary>
		/// From the $MFTMirr record at sector: the cluster size and the mirror's place from its data,
		/// then mftCluster from the copy of the $MFT record at the mirror's start, whose sector
		/// becomes mftSector.
		/// </summary>
		private void ReadMirrorExtent(long sector, ref ulong value, ref int count, ref int clusterBytes, ref int mftCluster)
		{
			int mirrorCluster = 0;
			this.ReadDataExtent(sector, ref value, ref count, ref mirrorCluster);
			if (count == 0 || value / (ulong)count < (ulong)this.bytesPerSector)
			{
				return;
			}
			clusterBytes = (int)(value / (ulong)count);
			this.mftSector = (long)mirrorCluster * (clusterBytes / this.bytesPerSector);
			ulong mftBytes = 0UL;
			int mftClusters = 0;
			this.ReadDataExtent(this.mftSector, ref mftBytes, ref mftClusters, ref mftCluster);
		}

		/// <summary>
		/// The runs of the MFT, from the $DATA of the $MFT record at mftSector; empty when no record
		/// is there.
		/// </summary>
		private ArrayList ReadMftRuns(uint mftSector)
		{
			SortedList<long, ArrayList> extents = new SortedList<long, ArrayList>();
			byte[] record = this.ReadRecord(mftSector);
			if (record != null)
			{
				this.AddDataRuns(record, extents);
			}
			return (extents.Count > 0) ? extents.Values[0] : new ArrayList();
		}

		/// <summary>
		/// A new scan: the MFT's runs, then every MFT record from the first.
		/// </summary>
		private int StartScan()
		{
			this.SetStage(ScanBase.ScanStage.Starting);
			this.nextRecord = 0U;
			this.CountItems();
			this.recordTotal = (uint)(this.GetRunListBytes(this.mftRunList) / this.recordSize);
			return this.ScanRecords();
		}

		/// <summary>
		/// Reads the MFT records from nextRecord on: a base record becomes a found file or folder
		/// (held in unplacedRecords until Finish places it), an extension record is noted under its
		/// base record, and a folder's index entries give its children's names and numbers.
		/// </summary>
		private int ScanRecords()
		{
			this.SetStage(ScanBase.ScanStage.Running);
			for (; this.nextRecord < this.recordTotal; this.nextRecord++)
			{
				this.ReadFileRecord(this.nextRecord, this.GetRecordOffset(this.nextRecord));
				this.bytesScanned += this.recordSize;
				this.percentDone = (int)(this.nextRecord * 100UL / this.recordTotal);
			}
			this.SetStage(ScanBase.ScanStage.Complete);
			return 0;
		}

		/// <summary>
		/// One MFT record. Flags (offset 22): 1 in use, 2 folder; a base reference (32) marks an
		/// extension record. The times go where ToFileRecord reads them: CreationTicks the creation,
		/// AccessTicks the last access and ModificationTicks the last change; IsDeleted marks a deleted record.
		/// </summary>
		private unsafe void ReadFileRecord(uint number, long sector)
		{
			byte[] record = this.ReadRecord(sector);
			if (record == null)
			{
				return;
			}
			FileSystemStructs.FileRecord entry = default(FileSystemStructs.FileRecord);
			bool resident = false;
			bool hasList = false;
			byte nameSpace = 0;
			fixed (byte* data = record)
			{
				ushort flags = *(ushort*)(data + 22);
				ulong baseRecord = *(ulong*)(data + 32) & 0xFFFFFFFFFFFFUL;
				if (baseRecord != 0UL)
				{
					if (!this.extensionRecords.Contains((uint)baseRecord))
					{
						this.extensionRecords.Add((uint)baseRecord, new SortedList<long, uint>());
					}
					SortedList<long, uint> extensions = (SortedList<long, uint>)this.extensionRecords[(uint)baseRecord];
					extensions[sector] = number;
					return;
				}
				entry.RecordFlags = flags;
				entry.IsDeleted = (flags & 1) == 0;
				entry.RecordNumber = number;
				byte* end = data + record.Length;
				for (byte* attr = data + *(ushort*)(data + 20); attr + 24 <= end; attr += *(uint*)(attr + 4))
				{
					uint type = *(uint*)attr;
					uint length = *(uint*)(attr + 4);
					if (type == 0xFFFFFFFFU || length == 0U || attr + length > end)
					{
						break;
					}
					byte* value = attr + *(ushort*)(attr + 20);
					if (type == 0x10U && attr[8] == 0)
					{
						entry.CreationTicks = *(long*)value;
						entry.ModificationTicks = *(long*)(value + 8);
						entry.AccessTicks = *(long*)(value + 24);
						entry.FileAttributes = *(uint*)(value + 32);
					}
					else if (type == 0x20U)
					{
						hasList = true;
					}
					else if (type == 0x30U && attr[8] == 0 && (entry.FileName == null || nameSpace == 2))
					{
						// A DOS name (name space 2) gives way to the long name of the same file.
						entry.ParentRecord = *(uint*)value;
						nameSpace = value[65];
						entry.FileName = this.ReadUnicodeName(value + 66, value[64]);
					}
					else if (type == 0x80U && attr[9] == 0)
					{
						resident = attr[8] == 0;
						if (resident)
						{
							entry.DataSize = *(uint*)(attr + 16);
						}
						else if (*(long*)(attr + 16) == 0L)
						{
							entry.DataSize = *(ulong*)(attr + 48);
						}
					}
					else if (type == 0x90U && (flags & 2) != 0)
					{
						this.ParseIndexRoot(attr);
					}
					else if (type == 0xA0U && (flags & 2) != 0 && attr[8] != 0)
					{
						this.ReadIndexAllocation(attr);
					}
				}
			}
			if (entry.FileName == null)
			{
				return;
			}
			this.MatchIndexEntry(ref entry);
			ScanBase.FileRecord found = this.ToFileRecord(entry);
			found.runOffset = sector;
			found.isResident = resident;
			if (hasList)
			{
				found.attributes |= ScanBase.FlagBit7;
			}
			this.unplacedRecords.Add(found);
		}

		/// <summary>
		/// The INDX blocks (each starts a sector) of a folder's $INDEX_ALLOCATION; the buffer has
		/// maxEntrySize spare zero bytes so that a broken last entry ends in zeros.
		/// </summary>
		private unsafe void ReadIndexAllocation(byte* attr)
		{
			ArrayList runs = new ArrayList();
			this.ParseDataRuns(attr + *(ushort*)(attr + 32), attr, *(uint*)(attr + 4), ref runs);
			long size = *(long*)(attr + 48);
			byte[] blocks = this.ReadRuns(runs, size + this.maxEntrySize);
			fixed (byte* data = blocks)
			{
				for (long at = 0L; at < size; at += this.bytesPerSector)
				{
					if (*(uint*)(data + at) == 0x58444E49U)
					{
						this.ParseIndexBuffer(data + at);
					}
				}
			}
		}

		/// <summary>
		/// The MFT numbers of the records that hold the $DATA of the base record at recordSector, as
		/// its $ATTRIBUTE_LIST names them.
		/// </summary>
		private unsafe ArrayList ReadDataRecordNumbers(long recordSector)
		{
			byte[] record = this.ReadRecord(recordSector);
			if (record == null)
			{
				return new ArrayList();
			}
			fixed (byte* data = record)
			{
				byte* attr = this.FindAttribute(data, record.Length, 0x20U);
				return (attr == null) ? new ArrayList() : this.ReadAttributeEntries(attr);
			}
		}

		/// <summary>
		/// A non-resident $ATTRIBUTE_LIST: its clusters read, then its entries as ReadResidentEntries
		/// takes them (type at 0, length at 4, MFT number at 16).
		/// </summary>
		private unsafe void ReadNonResidentEntries(byte* attr, ref ArrayList entries)
		{
			ArrayList runs = new ArrayList();
			this.ParseDataRuns(attr + *(ushort*)(attr + 32), attr, *(uint*)(attr + 4), ref runs);
			byte[] list = this.ReadRuns(runs, *(long*)(attr + 48));
			for (int at = 0; at + 24 <= list.Length; )
			{
				int length = BitConverter.ToUInt16(list, at + 4);
				if (length == 0)
				{
					break;
				}
				if (BitConverter.ToUInt32(list, at) == 128U)
				{
					entries.Add(BitConverter.ToUInt32(list, at + 16));
				}
				at += length;
			}
		}

		/// <summary>
		/// The real size of the unnamed $DATA in a record (as read, fix-ups not yet applied) when the
		/// record holds its start; else 0.
		/// </summary>
		private unsafe ulong ReadDataSize(byte[] record)
		{
			if (!this.ApplyFixups(record))
			{
				return 0UL;
			}
			fixed (byte* data = record)
			{
				byte* attr = this.FindAttribute(data, record.Length, 0x80U);
				if (attr == null)
				{
					return 0UL;
				}
				if (attr[8] == 0)
				{
					return *(uint*)(attr + 16);
				}
				return (*(long*)(attr + 16) == 0L) ? *(ulong*)(attr + 48) : 0UL;
			}
		}

		/// <summary>
		/// The runs of the file whose MFT record is at offset: those of its $DATA and, when it has an
		/// attribute list, those in the extension records found for it, in the file's order. Empty
		/// when the data is kept in the record itself.
		/// </summary>
		public override ArrayList GetRunList(long offset, uint length, ref int status, int index)
		{
			SortedList<long, ArrayList> extents = new SortedList<long, ArrayList>();
			byte[] record = this.ReadRecord(offset);
			if (record == null)
			{
				return new ArrayList();
			}
			this.AddDataRuns(record, extents);
			uint number = BitConverter.ToUInt32(record, 44);
			if (this.extensionOffsets.Contains(number))
			{
				foreach (long sector in (ArrayList)this.extensionOffsets[number])
				{
					byte[] extension = this.ReadRecord(sector);
					if (extension != null)
					{
						this.AddDataRuns(extension, extents);
					}
				}
			}
			ArrayList runs = new ArrayList();
			foreach (ArrayList part in extents.Values)
			{
				runs.AddRange(part);
			}
			return runs;
		}

		/// <summary>
		/// Up to length bytes of the data kept in the MFT record at offset; null when it keeps none.
		/// </summary>
		public override unsafe byte[] ReadBytesAt(long offset, uint length)
		{
			byte[] record = this.ReadRecord(offset);
			if (record == null)
			{
				return null;
			}
			fixed (byte* data = record)
			{
				byte* attr = this.FindAttribute(data, record.Length, 0x80U);
				if (attr == null || attr[8] != 0)
				{
					return null;
				}
				byte[] result = new byte[Math.Min(length, *(uint*)(attr + 16))];
				Marshal.Copy((IntPtr)(attr + *(ushort*)(attr + 20)), result, 0, result.Length);
				return result;
			}
		}

		/// <summary>
		/// The MFT record at sector with its fix-ups applied; null when it is not a "FILE" record.
		/// </summary>
		private byte[] ReadRecord(long sector)
		{
			byte[] record = this.diskSource.ReadSector(sector, this.sectorsPerRecord);
			return this.ApplyFixups(record) ? record : null;
		}

		/// <summary>
		/// Puts back the last two bytes of each sector of a "FILE" record from its update sequence
		/// (offset at 4, count at 6); false when the bytes are no such record.
		/// </summary>
		private bool ApplyFixups(byte[] record)
		{
			if (record == null || record.Length < 48 || BitConverter.ToUInt32(record, 0) != FileSignature)
			{
				return false;
			}
			int sequence = BitConverter.ToUInt16(record, 4);
			int count = BitConverter.ToUInt16(record, 6);
			for (int i = 1; i < count && i * this.bytesPerSector <= record.Length && sequence + i * 2 + 1 < record.Length; i++)
			{
				record[i * this.bytesPerSector - 2] = record[sequence + i * 2];
				record[i * this.bytesPerSector - 1] = record[sequence + i * 2 + 1];
			}
			return true;
		}

		/// <summary>
		/// The first unnamed attribute of the type in a record; null when there is none.
		/// </summary>
		private unsafe byte* FindAttribute(byte* data, int size, uint type)
		{
			byte* end = data + size;
			for (byte* attr = data + *(ushort*)(data + 20); attr + 24 <= end; attr += *(uint*)(attr + 4))
			{
				uint length = *(uint*)(attr + 4);
				if (*(uint*)attr == 0xFFFFFFFFU || length == 0U || attr + length > end)
				{
					break;
				}
				if (*(uint*)attr == type && attr[9] == 0)
				{
					return attr;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds the runs of the record's non-resident unnamed $DATA under the first cluster of the
		/// file that they hold (offset 16).
		/// </summary>
		private unsafe void AddDataRuns(byte[] record, SortedList<long, ArrayList> extents)
		{
			fixed (byte* data = record)
			{
				byte* attr = this.FindAttribute(data, record.Length, 0x80U);
				if (attr == null || attr[8] == 0 || extents.ContainsKey(*(long*)(attr + 16)))
				{
					return;
				}
				ArrayList runs = new ArrayList();
				this.ParseDataRuns(attr + *(ushort*)(attr + 32), attr, *(uint*)(attr + 4), ref runs);
				extents.Add(*(long*)(attr + 16), runs);
			}
		}

		/// <summary>
		/// From the record at sector: the bytes allocated to its $DATA (offset 40), the clusters of
		/// its runs and the first of them; left as they are when it has no runs.
		/// </summary>
		private unsafe void ReadDataExtent(long sector, ref ulong size, ref int count, ref int firstCluster)
		{
			byte[] record = this.ReadRecord(sector);
			if (record == null)
			{
				return;
			}
			fixed (byte* data = record)
			{
				byte* attr = this.FindAttribute(data, record.Length, 0x80U);
				if (attr == null || attr[8] == 0)
				{
					return;
				}
				ArrayList runs = new ArrayList();
				this.ParseDataRuns(attr + *(ushort*)(attr + 32), attr, *(uint*)(attr + 4), ref runs);
				if (runs.Count > 0)
				{
					size = *(ulong*)(attr + 40);
					count = this.CountRunClusters(runs);
					firstCluster = ((ScanBase.ClusterRange)runs[0]).startCluster;
				}
			}
		}

		/// <summary>
		/// size bytes from the clusters of the runs, zeros where a cluster cannot be read.
		/// </summary>
		private byte[] ReadRuns(ArrayList runs, long size)
		{
			byte[] result = new byte[size];
			long clusterBytes = (long)this.bootSector.sectorsPerCluster * this.bytesPerSector;
			long at = 0L;
			foreach (object cluster in this.ExpandRuns(runs))
			{
				if (at >= size)
				{
					break;
				}
				byte[] data = this.ReadClusterData((uint)cluster);
				if (data != null)
				{
					Buffer.BlockCopy(data, 0, result, (int)at, (int)Math.Min(data.Length, size - at));
				}
				at += clusterBytes;
			}
			return result;
		}
	}
}
