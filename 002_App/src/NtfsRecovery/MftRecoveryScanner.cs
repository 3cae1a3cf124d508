/*
 * Scans an NTFS volume or image for MFT file records and turns them into the shared FileRecord
 * list that the base scanner fills. Construction first finds a boot sector: the cached image
 * header is tried, then sector 0, then the last sector as a mirror, and finally a search for the
 * MFT. Geometry taken from that boot sector lets GetRecordOffset turn a record number into a
 * sector, either directly or through the decoded MFT run list. Index entries are keyed as
 * "parent?name" and matched against waiting records, so a record can take the number its directory
 * index gives it. Finish then places the held records, resolves their extension records and scans
 * folders, strictly in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using App.Recovery;

namespace NtfsRecovery
{
	internal partial class MftRecoveryScanner : ScanBase
	{
		/// <summary>
		/// Sector handed to ReadMftRuns once VerifyMirrorLocation accepts a mirror position.
		/// </summary>
		private long mftSector { get; set; }

		private uint recordTotal { get; set; }

		private string reportPath { get; set; }

		private StreamWriter logWriter { get; set; }

		/// <summary>
		/// ClusterRange items for the MFT's own data runs. The list stays null until CountItems or
		/// VerifyMirrorLocation builds it, and while it is null or has one run, GetRecordOffset
		/// treats the MFT as contiguous.
		/// </summary>
		private ArrayList mftRunList;

		private ReaderSettings readerSettings;

		/// <summary>
		/// Bytes per MFT record. CalculateRecordSize resets it to 1024 unless it works out to 1024,
		/// 2048 or 4096.
		/// </summary>
		private ushort recordSize = 1024;

		/// <summary>
		/// Stays 0 until CalculateRecordSize runs, so VerifyMirrorLocation subtracts nothing before
		/// then.
		/// </summary>
		private byte sectorsPerRecord = 0;

		/// <summary>
		/// Maps "parentId?name" to the record number that a directory index entry gave. The first
		/// entry seen for a key is kept.
		/// </summary>
		private Hashtable knownIndexEntries = new Hashtable();

		/// <summary>
		/// Maps "parentId?name" to the unplacedRecords position a record was about to take when its
		/// key had no index entry yet.
		/// </summary>
		private Hashtable unresolvedEntries = new Hashtable();

		/// <summary>
		/// Records held back until Finish. Positions stored in unresolvedEntries index into this
		/// list, so items are replaced in place and never reordered.
		/// </summary>
		private List<ScanBase.FileRecord> unplacedRecords = new List<ScanBase.FileRecord>();

		/// <summary>
		/// Record id to an ArrayList of progress positions, one for each placed record carrying
		/// FlagBit7. A repeated id adds to the same list.
		/// </summary>
		private Hashtable recordPositions = new Hashtable();

		/// <summary>
		/// Record id to a SortedList of sector offset and cluster number. When all the cluster
		/// values are 0, every cluster of the base record is taken.
		/// </summary>
		private Hashtable extensionRecords = new Hashtable();

		private Hashtable extensionOffsets = new Hashtable();

		/// <summary>
		/// Largest index entry length that ParseIndexEntries accepts before it stops walking.
		/// </summary>
		private int maxEntrySize = 4096;

		private string configPath = "C:\\~GKSCNFG.DAT";

		private SortedList sortedOffsets = new SortedList();

		public MftRecoveryScanner(string volume, string image, bool active) : base(volume, image, active)
		{
			// A zero sector size means the base constructor found no usable boot sector, so one is
			// located here, before fileSystem and readerSettings are set.
			if (this.bootSector.bytesPerSector == 0)
			{
				this.RunRecovery();
			}
			this.fileSystem = "NTFS";
			this.readerSettings = new ReaderSettings();
		}

		public int RunRecovery()
		{
			// Every path in FindBootSector returns 0, so the result only signals completion.
			return this.FindBootSector();
		}

		private bool IsPowerOfTwo(byte value)
		{
			// True only for the eight byte powers of two, 1 to 128. Zero and values such as 3 fall
			// through to false.
			switch (value)
			{
			case 1:
			case 2:
			case 4:
			case 8:
			case 16:
			case 32:
			case 64:
			case 128:
				return true;
			}
			return false;
		}

		public override unsafe int FindBootSector()
		{
			// A header that already holds a boot sector short-cuts the disk reads, which is why
			// the path at the end writes the boot sector back.
			if (this.imageHeader.bootSector.bytesPerSector != 0)
			{
				this.bootSector = this.imageHeader.bootSector;
				this.CalculateRecordSize();
				return 0;
			}
			bool primaryValid = true;
			bool mirrorValid = true;
			byte[] primary = this.diskSource.ReadSector(0L, 1U);
			VolumeStructs.VolumeRecord* primaryRecord = this.ToVolumeRecord(primary);
			if ((primaryValid = this.IsNtfsBootSector(primaryRecord)))
			{
				this.ReadGeometry(primaryRecord);
				return 0;
			}
			// The last sector of the image is read as the backup boot sector.
			byte[] mirror = this.diskSource.ReadSector(this.imageHeader.sectorCount - 1L, 1U);
			VolumeStructs.VolumeRecord* mirrorRecord = this.ToVolumeRecord(mirror);
			mirrorValid = this.IsValidRecord(mirror);
			this.CompareBuffers(primary, mirror);
			if (mirrorValid)
			{
				this.ReadGeometry(mirrorRecord);
				return 0;
			}
			// Both copies have failed here, so the MFT is searched for directly. Unlike the early
			// returns above, this path persists the result into the image header.
			if (!(primaryValid || mirrorValid))
			{
				this.SearchMft();
			}
			this.imageHeader.bootSector = this.bootSector;
			FileModes.DiskImage.SetHeader(this.imageHeader, this.volumeName, this.imagePath);
			return 0;
		}

		public unsafe bool IsValidRecord(byte[] data)
		{
			VolumeStructs.VolumeRecord* record = this.ToVolumeRecord(data);
			return this.IsNtfsBootSector(record);
		}

		/// <summary>
		/// Returns 0 only when both arrays have the same length and every byte matches, and -1
		/// otherwise. The loop keeps going after the first difference.
		/// </summary>
		private int CompareBuffers(byte[] first, byte[] second)
		{
			int result = 0;
			if (first.Length != second.Length)
			{
				return -1;
			}
			for (int i = 0; i < first.Length; i++)
			{
				if (first[i] != second[i])
				{
					result = -1;
				}
			}
			return result;
		}

		private void CalculateRecordSize()
		{
			// A negative value encodes the record size as a power of two: -10 gives 2^10 = 1024
			// bytes.
			if (this.bootSector.clustersPerRecord < 0)
			{
				int exponent = Math.Abs(this.bootSector.clustersPerRecord);
				this.recordSize = (ushort)Math.Pow(2.0, exponent);
			}
			else
			{
				// A positive value counts clusters: 1 × 8 sectors × 512 bytes gives 4096. A
				// product of 65536 wraps to 0 in the ushort and then fails the check below.
				this.recordSize = (ushort)((long)this.bootSector.clustersPerRecord * this.bootSector.sectorsPerCluster * this.bootSector.bytesPerSector);
			}
			if (!this.IsValidRecordSize(this.recordSize))
			{
				this.recordSize = 1024;
			}
			try
			{
				// A zero bytesPerSector in the boot sector throws DivideByZeroException, and the
				// base class's bytesPerSector is used instead.
				this.sectorsPerRecord = (byte)(this.recordSize / this.bootSector.bytesPerSector);
			}
			catch
			{
				this.sectorsPerRecord = (byte)(this.recordSize / this.bytesPerSector);
			}
			// Record 5 is the root directory in NTFS.
			this.firstFolderId = 5U;
		}

		private bool IsValidRecordSize(ushort size)
		{
			// Accepts 1024, 2048 or 4096. The test reads the recordSize field, which
			// CalculateRecordSize has just set to the same value it passes in.
			return this.recordSize == 1024 || this.recordSize == 2048 || this.recordSize == 4096;
		}

		public override int BindControls(TextBox record, TextBox folders, TextBox files, TextBox bytes, TextBox name, TextBox percent, Label status, ProgressBar bar)
		{
			// The controls are stored before any scan starts, because the later passes, Finish
			// included, write progress into them.
			this.recordBox = record;
			this.folderCountBox = folders;
			this.fileCountBox = files;
			this.bytesBox = bytes;
			this.nameBox = name;
			this.percentBox = percent;
			this.statusLabel = status;
			this.scanProgressBar = bar;
			// A running or starting scan is continued, and an idle or complete one is started
			// again. Any other stage returns 0 without scanning.
			if (this.GetStage() == ScanBase.ScanStage.Running || this.GetStage() == ScanBase.ScanStage.Starting)
			{
				return this.ScanRecords();
			}
			if (this.GetStage() != ScanBase.ScanStage.Idle && this.GetStage() != ScanBase.ScanStage.Complete)
			{
				return 0;
			}
			return this.StartScan();
		}

		public override void Finish()
		{
			this.statusLabel.Text = this.recordBox.Text = "Moving from unknown cluster space to known spcace";
			// The order matters: placing records fills recordPositions, which
			// ResolveExtensionRecords reads next.
			this.PlaceUnknownRecords();
			this.statusLabel.Text = this.recordBox.Text = "Extracting From Secondry MFTs";
			this.ResolveExtensionRecords();
			this.statusLabel.Text = this.recordBox.Text = "Allocating indexes to missing entries...";
			this.ScanFolders();
			if (this.logWriter != null)
			{
				this.logWriter.Close();
			}
			if (this.logEnabled)
			{
				this.diskSource.Initialize();
			}
		}

		private int PlaceUnknownRecords()
		{
			for (int i = 0; i < this.unplacedRecords.Count; i++)
			{
				ScanBase.FileRecord record = this.unplacedRecords[i];
				// The position noted is recordIndex as it stands just before AddRecord is called
				// for this record.
				if ((record.attributes & ScanBase.FlagBit7) != 0)
				{
					if (this.recordPositions.Contains(record.recordId))
					{
						ArrayList positions = (ArrayList)this.recordPositions[record.recordId];
						positions.Add(this.recordIndex);
					}
					else
					{
						ArrayList positions = new ArrayList();
						positions.Add(this.recordIndex);
						this.recordPositions.Add(record.recordId, positions);
					}
				}
				this.AddRecord(ref record);
			}
			return 0;
		}

		private int ResolveExtensionRecords()
		{
			// Used as the divisor for the percentage. With no keys the loop body never runs, so a
			// zero total is never divided by.
			int total = this.extensionRecords.Count;
			int processed = 0;
			foreach (object keyObject in this.extensionRecords.Keys)
			{
				uint key = (uint)keyObject;
				ArrayList foundOffsets = new ArrayList();
				if (this.recordPositions.Contains(key))
				{
					ArrayList positions = (ArrayList)this.recordPositions[key];
					foreach (object positionObject in positions)
					{
						int position = (int)positionObject;
						ScanBase.FileRecord record = default(ScanBase.FileRecord);
						this.progress.Read(ref record, position);
						// Expands the base record's run list into cluster numbers so each cluster
						// can be matched against the extension table.
						ArrayList clusters = this.ReadDataRecordNumbers(record.runOffset);
						SortedList<long, uint> extensions = (SortedList<long, uint>)this.extensionRecords[key];
						if (extensions.Count > 0)
						{
							bool sizeFound = false;
							// Zero values carry no cluster numbers, so every cluster of the base
							// record is taken as an extension location.
							if (this.AllValuesZero(extensions))
							{
								for (int i = 0; i < clusters.Count; i++)
								{
									uint cluster = (uint)clusters[i];
									long offset = this.GetRecordOffset(cluster);
									if (!sizeFound)
									{
										byte[] data = this.diskSource.ReadSector(offset, 2U);
										if (data == null)
										{
											// A failed read skips the cluster entirely, so its
											// offset is not recorded either.
											continue;
										}
										ulong size = this.ReadDataSize(data);
										// Only the first non-zero size is kept for each stored
										// position, and it is added to fileBytes once.
										if (size != 0UL)
										{
											record.size = size;
											this.fileBytes += (long)size;
											this.progress.Replace(ref record, position);
											sizeFound = true;
										}
									}
									foundOffsets.Add(offset);
								}
							}
							else
							{
								for (int j = 0; j < clusters.Count; j++)
								{
									uint cluster = (uint)clusters[j];
									// Finds the first stored offset whose cluster equals this one;
									// the list is searched by value, not by key.
									int index = extensions.IndexOfValue(cluster);
									if (index >= 0)
									{
										long offset = extensions.Keys[index];
										if (!sizeFound)
										{
											byte[] data = this.diskSource.ReadSector(offset, 2U);
											if (data == null)
											{
												continue;
											}
											ulong size = this.ReadDataSize(data);
											if (size != 0UL)
											{
												record.size = size;
												this.fileBytes += (long)size;
												this.progress.Replace(ref record, position);
												sizeFound = true;
											}
										}
										foundOffsets.Add(offset);
										// Removing the pair stops another position of the same
										// record id from claiming it again.
										extensions.RemoveAt(index);
									}
								}
							}
						}
					}
				}
				if (foundOffsets.Count > 0)
				{
					this.extensionOffsets.Add(key, foundOffsets);
				}
				// Computed before processed is incremented, so with 4 keys the bar shows 0, 25, 50
				// and 75 percent.
				this.scanProgressBar.Value = (int)((float)processed / total * 100f);
				this.percentBox.Text = this.scanProgressBar.Value + " %";
				processed++;
			}
			return 0;
		}

		private bool AllValuesZero(SortedList<long, uint> extensions)
		{
			// Also true for an empty list, which the caller has already excluded.
			bool result = true;
			for (int i = 0; i < extensions.Count; i++)
			{
				long key = extensions.Keys[i];
				uint value = extensions[key];
				if (value != 0U)
				{
					result = false;
				}
			}
			return result;
		}

		private int VerifyBootLocation(long sector)
		{
			ulong value = 0UL;
			int count = 0;
			int clusterBytes = 0;
			int mftCluster = 0;
			this.ReadMftExtent(sector, ref value, ref count, ref clusterBytes, ref mftCluster);
			// Any zero output means no usable MFT description was found at this sector.
			if (value == 0UL || count == 0 || clusterBytes == 0 || mftCluster == 0)
			{
				return -1;
			}
			int sectorsPerCluster = clusterBytes / this.bytesPerSector;
			// The sector is accepted only if its own start cluster points back at it. For example,
			// 4096 / 512 = 8 sectors per cluster, and cluster 786432 gives sector 6291456.
			long position = (long)sectorsPerCluster * mftCluster;
			if (position == sector)
			{
				this.bootSector.mftStartCluster = (ulong)((long)mftCluster);
				this.bootSector.sectorsPerCluster = (byte)(clusterBytes / this.bytesPerSector);
				this.bootSector.isValid = true;
				this.imageHeader.bootSector = this.bootSector;
				FileModes.DiskImage.SetHeader(this.imageHeader, this.volumeName, this.imagePath);
				this.CountItems();
			}
			// A mismatch also returns 0; only the zero-output case above reports -1.
			return 0;
		}

		private int VerifyMirrorLocation(long sector)
		{
			ulong value = 0UL;
			int count = 0;
			int clusterBytes = 0;
			int mftCluster = 0;
			this.ReadMirrorExtent(sector, ref value, ref count, ref clusterBytes, ref mftCluster);
			int sectorsPerCluster = clusterBytes / this.bytesPerSector;
			long position = (long)sectorsPerCluster * mftCluster;
			// A mirror hit is expected one record past the start of the reported cluster.
			if (position == sector - (long)((ulong)this.sectorsPerRecord))
			{
				this.bootSector.mftStartCluster = (ulong)((long)mftCluster);
				this.bootSector.sectorsPerCluster = (byte)(clusterBytes / this.bytesPerSector);
				this.bootSector.isValid = true;
				this.imageHeader.bootSector = this.bootSector;
				FileModes.DiskImage.SetHeader(this.imageHeader, this.volumeName, this.imagePath);
				// The run list is decoded from mftSector and its byte total is then computed.
				this.mftRunList = this.ReadMftRuns((uint)this.mftSector);
				value = this.GetRunListBytes(this.mftRunList);
			}
			return 0;
		}

		private int MarkRecord(long sector)
		{
			// Overwrites the first four bytes of the sector with a fixed signature and writes the
			// sector back to the source.
			byte[] data = this.diskSource.ReadSector(sector, 1U);
			data[0] = 71;
			data[1] = 78;
			data[2] = 68;
			data[3] = 82;
			this.diskSource.WriteSectors(sector, data);
			return 0;
		}

		private ScanBase.FileRecord ToFileRecord(FileSystemStructs.FileRecord entry)
		{
			ScanBase.FileRecord result = default(ScanBase.FileRecord);
			result.fileName = entry.FileName;
			if (entry.IsDeleted)
			{
				result.attributes |= ScanBase.FlagBit4;
				result.hasStream = true;
			}
			// In the NTFS record flags, bit 2 marks a directory, so both 2 and 3 mean a folder.
			result.itemType = ((entry.RecordFlags == 3 || entry.RecordFlags == 2) ? "Folder" : ScanBase.GetExtension(entry.FileName));
			result.parentId = entry.ParentRecord;
			result.recordId = entry.RecordNumber;
			result.size = entry.DataSize;
			try
			{
				// NTFS times count 100 ns ticks from 1601, and DateTime counts from year 1, so
				// 1600 years are added. An out-of-range value throws and leaves this and the later
				// fields at their defaults, attributes included.
				result.created = new DateTime(entry.CreationTicks).AddYears(1600);
				result.accessed = new DateTime(entry.AccessTicks).AddYears(1600);
				result.modified = new DateTime(entry.ModificationTicks).AddYears(1600);
				result.attributes |= this.ConvertAttributes(entry.FileAttributes);
			}
			catch
			{
			}
			return result;
		}

		private short ConvertAttributes(uint flags)
		{
			short result = 0;
			// Maps the Windows attribute bits read-only 0x1, hidden 0x2, system 0x4, archive 0x20
			// and compressed 0x800; for example 0x21 gives FlagBit6 | FlagBit0, and all other bits
			// are dropped.
			uint bit = flags & 1U;
			if (bit >= 1U)
			{
				result |= ScanBase.FlagBit6;
			}
			bit = (flags & 2U);
			if (bit >= 1U)
			{
				result |= ScanBase.FlagBit1;
			}
			bit = (flags & 4U);
			if (bit >= 1U)
			{
				result |= ScanBase.FlagBit2;
			}
			bit = (flags & 32U);
			if (bit >= 1U)
			{
				result |= ScanBase.FlagBit0;
			}
			bit = (flags & 2048U);
			if (bit >= 1U)
			{
				result |= ScanBase.FlagBit3;
			}
			return result;
		}

		private unsafe int ParseIndexRoot(byte* data)
		{
			VolumeStructs.ExtentHeader* header = (VolumeStructs.ExtentHeader*)data;
			// 144 (0x90) is the NTFS index root attribute type.
			if (header->Attribute.Type != 144U)
			{
				return -1;
			}
			byte* start = data;
			int length = (int)header->Attribute.Length;
			// This skips the 24-byte resident header and the UTF-16 attribute name. The next two
			// steps skip the 16-byte root header and the 16-byte node header, so the name "$I30"
			// lands at 8 + 24 + 32 = 64 bytes.
			data += header->Attribute.NameLength * 2 + 24;
			data += 16;
			data += 16;
			this.ParseIndexEntries(data, start, length);
			return 0;
		}

		private unsafe int ParseIndexBuffer(byte* data)
		{
			byte* start = data;
			VolumeStructs.LogRecord* header = (VolumeStructs.LogRecord*)data;
			int length = (int)header->EntriesSize;
			// The count includes the sequence number itself, so a 4096-byte buffer with a count of
			// 9 restores 8 sector tails.
			int fixupBytes = header->UpdateSequenceCount * 2 - 2;
			int fixupOffset = header->UpdateSequenceOffset + 2;
			int sectorSize = 512;
			// Writes each saved word back over the last two bytes of its 512-byte sector, changing
			// the caller's buffer in place.
			for (int i = 0; i < fixupBytes / 2; i++)
			{
				*(ushort*)(data + (sectorSize * (i + 1) - 2)) = *(ushort*)(data + fixupOffset + i * 2);
			}
			// The entries offset is relative to the node header, which sits 24 bytes into the
			// buffer.
			data += header->EntriesOffset + 24U;
			this.ParseIndexEntries(data, start, length);
			return 0;
		}

		private unsafe int ParseIndexEntries(byte* data, byte* start, int length)
		{
			for (;;)
			{
				VolumeStructs.Superblock* entry = (VolumeStructs.Superblock*)data;
				// A zero, oversized or non-multiple-of-8 length is treated as the end of the
				// entries and stops the walk.
				if (entry->EntryLength <= 0 || entry->EntryLength > this.maxEntrySize || entry->EntryLength % 8 != 0)
				{
					break;
				}
				// Namespaces 0, 1 and 3 carry long or POSIX names. Entries in namespace 2, which
				// hold only the DOS short name, are skipped so each file is keyed once.
				if (entry->NameSpace == 0 || entry->NameSpace == 1 || entry->NameSpace == 3)
				{
					bool valid = true;
					ScanBase.FileRecord folder = this.ReadFolderEntry(entry, data, ref valid);
					if (valid && folder.fileName != "" && !this.pendingFolders.Contains(folder.recordId))
					{
						this.pendingFolders.Add(folder.recordId, folder);
					}
					// The name begins at byte 82 of the entry, the same offset ReadFolderEntry
					// uses.
					string name = this.ReadUnicodeName(data + 82, entry->NameLength);
					data += entry->EntryLength;
					string key = entry->ParentRecord + "?" + name;
					if (this.unresolvedEntries.Contains(key))
					{
						uint index = (uint)this.unresolvedEntries[key];
						if (index < (ulong)((long)this.unplacedRecords.Count))
						{
							ScanBase.FileRecord record = this.unplacedRecords[(int)index];
							// The waiting record takes the index's record number, and the key is
							// dropped only when the numbers differed.
							if (record.recordId != entry->RecordNumber)
							{
								record.recordId = entry->RecordNumber;
								this.unplacedRecords.RemoveAt((int)index);
								this.unplacedRecords.Insert((int)index, record);
								this.unresolvedEntries.Remove(key);
							}
						}
					}
					else if (!this.knownIndexEntries.Contains(key))
					{
						this.knownIndexEntries.Add(key, entry->RecordNumber);
					}
				}
				else
				{
					data += entry->EntryLength;
				}
				// The end check runs after the advance, so the walk stops once the next entry
				// would begin at or past the given length.
				if (data - start >= length)
				{
					break;
				}
			}
			return 0;
		}

		private unsafe ScanBase.FileRecord ReadFolderEntry(VolumeStructs.Superblock* entry, byte* data, ref bool valid)
		{
			ScanBase.FileRecord result = default(ScanBase.FileRecord);
			try
			{
				data += 82;
				string name = this.ReadUnicodeName(data, entry->NameLength);
				// Only entries whose file name attributes carry 0x10000000, the NTFS directory
				// flag, become folders. valid is left untouched on success, so the caller must
				// start it as true.
				if ((entry->FileAttributes & 0x10000000UL) == 0UL)
				{
					valid = false;
					return result;
				}
				result.recordId = entry->RecordNumber;
				result.parentId = entry->ParentRecord;
				result.fileName = name;
				result.hasStream = false;
				result.itemType = "Folder";
				result.size = 0UL;
				try
				{
					result.created = new DateTime((long)entry->CreatedTime).AddYears(1600);
					result.accessed = new DateTime((long)entry->AccessedTime).AddYears(1600);
					result.modified = new DateTime((long)entry->ModifiedTime).AddYears(1600);
					result.attributes |= this.ConvertAttributes((uint)entry->FileAttributes);
				}
				catch
				{
				}
			}
			catch (Exception)
			{
				// An empty name tells ParseIndexEntries to ignore the result.
				result.fileName = "";
			}
			return result;
		}

		private int MatchIndexEntry(ref FileSystemStructs.FileRecord entry)
		{
			string key = entry.ParentRecord + "?" + entry.FileName;
			if (this.knownIndexEntries.Contains(key))
			{
				uint recordId = (uint)this.knownIndexEntries[key];
				// Returns 1 only when the index gives a different number, which has then been
				// written back into the entry.
				if (entry.RecordNumber != recordId)
				{
					entry.RecordNumber = recordId;
					return 1;
				}
			}
			else
			{
				if (!this.unresolvedEntries.Contains(key))
				{
					// The current count is the position this record will take if it is appended
					// next. A repeated key keeps its first position.
					this.unresolvedEntries.Add(key, (uint)this.unplacedRecords.Count);
				}
				return 0;
			}
			return 0;
		}

		public override int CountItems()
		{
			try
			{
				if (this.mftRunList == null)
				{
					// A throw leaves mftRunList null, so the next call tries decoding again.
					this.mftRunList = this.BuildDataRunList();
				}
			}
			catch
			{
				return -1;
			}
			return 0;
		}

		private unsafe ArrayList ReadAttributeEntries(byte* data)
		{
			ArrayList entries = new ArrayList();
			VolumeStructs.ClusterRun* header = (VolumeStructs.ClusterRun*)data;
			// A flag of 1 means the attribute's content lives in clusters instead of inside the
			// record.
			if (header->NonResident == 1)
			{
				this.ReadNonResidentEntries(data, ref entries);
			}
			else
			{
				this.ReadResidentEntries(data, ref entries);
			}
			return entries;
		}

		private unsafe int ReadResidentEntries(byte* data, ref ArrayList entries)
		{
			byte* start = data;
			VolumeStructs.ClusterRun* header = (VolumeStructs.ClusterRun*)data;
			// Entries start after the 24-byte resident header. The pointer is advanced before the
			// zero-length test, so a zero length stops in place.
			data += 24;
			for (;;)
			{
				VolumeStructs.IndexEntry* entry = (VolumeStructs.IndexEntry*)data;
				data += entry->Length;
				if (entry->Length == 0)
				{
					break;
				}
				// 128 (0x80) is the NTFS data attribute type.
				if (entry->Type == 128U)
				{
					entries.Add(entry->RecordNumber);
				}
				if ((ulong)(data - start) > header->Length)
				{
					return 0;
				}
			}
			// Reaching -1 means the walk stopped on a zero-length entry instead of running past
			// the attribute's length.
			return -1;
		}

		private long GetRecordOffset(uint record)
		{
			long offset = 0L;
			ulong startCluster = 0UL;
			uint remainder = 0U;
			if (this.mftRunList != null)
			{
				if (this.mftRunList.Count > 1)
				{
					this.FindRecordRun(record, ref startCluster, ref remainder);
					offset = (long)startCluster * (long)((ulong)this.bootSector.sectorsPerCluster) + (long)((ulong)this.recordSize * remainder / this.bootSector.bytesPerSector);
				}
				else
				{
					// A contiguous MFT is assumed here: 786432 × 8 + 1024 × 100 / 512 puts record
					// 100 at sector 6291656.
					offset = (long)(this.bootSector.mftStartCluster * this.bootSector.sectorsPerCluster) + (long)((ulong)this.recordSize * record / this.bootSector.bytesPerSector);
				}
			}
			else
			{
				offset = (long)(this.bootSector.mftStartCluster * this.bootSector.sectorsPerCluster) + (long)((ulong)this.recordSize * record / this.bootSector.bytesPerSector);
			}
			return offset;
		}

		private int FindRecordRun(uint record, ref ulong startCluster, ref uint remainder)
		{
			// The inner division is integer, so 8 / (1024 / 512) gives 4 records per cluster.
			double recordsPerCluster = (double)this.bootSector.sectorsPerCluster / (this.recordSize / this.bootSector.bytesPerSector);
			uint targetCluster = (uint)(record / recordsPerCluster);
			uint clustersCovered = 0U;
			uint recordsCovered = 0U;
			ScanBase.ClusterRange run = default(ScanBase.ClusterRange);
			int i;
			// For example, runs of 100 and 50 clusters and record 450 give target cluster 112. The
			// first run totals 100, not more than 112, and covers 400 records; the second reaches
			// 150, so the remainder is 50.
			for (i = 0; i < this.mftRunList.Count; i++)
			{
				ScanBase.ClusterRange current = (ScanBase.ClusterRange)this.mftRunList[i];
				clustersCovered += (uint)current.clusterCount;
				if (clustersCovered > targetCluster)
				{
					break;
				}
				recordsCovered += (uint)(current.clusterCount * recordsPerCluster);
			}
			if (i < this.mftRunList.Count)
			{
				if (i > 0)
				{
					run = (ScanBase.ClusterRange)this.mftRunList[i];
				}
				else
				{
					// A target inside the first run uses mftStartCluster. A target past every run
					// leaves the default run, so startCluster comes out as 0.
					run.clusterCount = 0;
					run.startCluster = (int)this.bootSector.mftStartCluster;
				}
			}
			startCluster = (ulong)((long)run.startCluster);
			remainder = record - recordsCovered;
			return 0;
		}

		public ArrayList BuildDataRunList()
		{
			// The product is cast to uint and wraps above 4294967295 sectors.
			uint sector = (uint)(this.bootSector.mftStartCluster * this.bootSector.sectorsPerCluster);
			return this.ReadMftRuns(sector);
		}

		private ulong GetRunListBytes(ArrayList runs)
		{
			ulong total = 0UL;
			if (runs == null)
			{
				return total;
			}
			if (runs.Count <= 0)
			{
				return total;
			}
			uint clusters = 0U;
			for (int i = 0; i < runs.Count; i++)
			{
				ScanBase.ClusterRange run = (ScanBase.ClusterRange)runs[i];
				clusters += (uint)run.clusterCount;
			}
			// For example, 150 clusters × 8 × 512 gives 614400 bytes; a null or empty list returns
			// 0.
			return (ulong)clusters * this.bootSector.sectorsPerCluster * (ulong)((long)this.bytesPerSector);
		}

		private int CountRunClusters(ArrayList runs)
		{
			int total = 0;
			if (runs == null)
			{
				return 0;
			}
			foreach (object run in runs)
			{
				// A null list counts as 0 clusters.
				total += ((ScanBase.ClusterRange)run).clusterCount;
			}
			return total;
		}

		public override byte[] ReadClusterData(uint cluster)
		{
			// One whole cluster is read, starting at cluster × sectorsPerCluster.
			long sector = (long)(cluster * (ulong)((long)((int)this.bootSector.sectorsPerCluster)));
			return this.diskSource.ReadSector(sector, this.bootSector.sectorsPerCluster);
		}

		private ArrayList ExpandRuns(ArrayList runs)
		{
			ArrayList clusters = new ArrayList();
			for (int i = 0; i < runs.Count; i++)
			{
				ScanBase.ClusterRange run = (ScanBase.ClusterRange)runs[i];
				// Runs that start at 0 are skipped; a run of 3 at 100 expands to 100, 101 and 102.
				if (run.startCluster != 0)
				{
					for (int j = 0; j < run.clusterCount; j++)
					{
						clusters.Add((uint)(run.startCluster + j));
					}
				}
			}
			return clusters;
		}

		private unsafe void ParseDataRuns(byte* data, byte* start, uint limit, ref ArrayList runs)
		{
			int startCluster = 0;
			ulong consumed = 0UL;
			int length = 0;
			ScanBase.ClusterRange run = default(ScanBase.ClusterRange);
			// A zero header byte ends the run list. Each header packs the length size in its low
			// nibble and the offset size in its high one, so 0x31 means 1 length byte and 3 offset
			// bytes.
			while (*data != 0)
			{
				byte header = *data;
				byte lengthSize = (byte)(header & 15);
				byte offsetSize = (byte)((header & 240) >> 4);
				data++;
				if (lengthSize <= 4)
				{
					length = this.ReadRunValue(data, lengthSize);
					data += lengthSize;
					if (offsetSize == 0)
					{
						// A run with no offset bytes has no location; it is stored with start 0
						// and does not move the running start.
						run.startCluster = 0;
						run.clusterCount = length;
						runs.Add(run);
					}
					else
					{
						// Offsets are signed deltas from the previous run's start, so they are
						// added to the running total.
						startCluster += this.ReadRunValue(data, offsetSize);
						data += offsetSize;
						consumed = (ulong)(data - start);
						if (consumed > limit)
						{
							// A run whose bytes reach past limit is dropped before it is added.
							return;
						}
						run.startCluster = startCluster;
						run.clusterCount = length;
						runs.Add(run);
					}
				}
				else
				{
					// A length too long for an int is not read: the run is left out, but its offset
					// still places the runs after it.
					data += lengthSize;
					startCluster += this.ReadRunValue(data, offsetSize);
					data += offsetSize;
				}
				if (data - start > (long)((ulong)limit))
				{
					return;
				}
			}
		}

		private unsafe int ReadRunValue(byte* data, byte length)
		{
			long value = 0L;
			sbyte lastByte = 0;
			// Bytes are read little-endian, and the last byte read is the most significant.
			for (byte i = 0; i < length; i += 1)
			{
				int part = *data;
				lastByte = (sbyte)part;
				part <<= i * 8;
				value += part;
				data++;
			}
			// A high bit in the top byte makes the value negative. For one byte 0xF0: 240, then
			// 255 − 240 + 1 = 16, returned as −16.
			if (lastByte < 0)
			{
				long mask = value;
				switch (length)
				{
				case 1:
					mask |= 255L;
					break;
				case 2:
					mask |= 65535L;
					break;
				case 3:
					mask |= 16777215L;
					break;
				case 4:
					mask |= 4294967295L;
					break;
				}
				value = mask - value + 1L;
				value = -value;
			}
			return (int)value;
		}

		public unsafe string ReadUnicodeName(byte* data, int length)
		{
			string name = "";
			for (int i = 0; i < length; i++)
			{
				// Reads one UTF-16 code unit at a time. Units below space are dropped, and U+FFFF,
				// the only value that passes the first test, becomes "x".
				char ch = (char)(*(ushort*)data);
				char letter = Convert.ToChar(ch);
				if (ch >= '\uffff')
				{
					name += "x";
				}
				else if (ch >= ' ')
				{
					name += letter.ToString();
				}
				data += 2;
			}
			return name;
		}

		public string BytesToString2(byte[] data)
		{
			if (data.Length < 1)
			{
				return "";
			}
			string text = "";
			for (int i = 0; i < data.Length; i++)
			{
				// Each byte becomes the character with the same code, so 0x41 gives "A".
				text += Convert.ToChar(data[i]).ToString();
			}
			return text;
		}
	}
}
