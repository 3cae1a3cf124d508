/*
 * Scans a drive or partition one 512-byte sector at a time, feeding each sector to a CarvingEngine
 * and keeping progress figures. The fromDrive flag selects either frmBrowser.DriveReader or
 * frmBrowser.PartitionReader, both for the size and for every chunk read. ReadDrive runs the whole
 * loop and updates sectorsDone and the stopwatch. GetRemainingTime and GetPercentDone read those
 * figures or the selected reader's own progress. When the scan ends, whether it succeeds or fails,
 * it sets frmBrowser.IsScanDone and flushes TempStore.
 */
using App.Imaging;
using Carving;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace App.Imaging2
{
	internal class DriveImageReader
	{
		private string sourceName;

		private string targetName;

		private string outputPath;

		private long totalSectors;

		private long sectorsDone;

		private string remainingTimeText;

		private int percent;

		private bool fromDrive;

		private Stopwatch stopwatch;

		private TimeSpan elapsed;

		private TimeSpan remaining;

		private byte[] buffer;

		/// <summary>
		/// Sets the length of the engine's Data buffer and is the divisor that turns a chunk's byte
		/// length into a sector count.
		/// </summary>
		private int sectorSize = 512;

		public DriveImageReader(string sourceName, string targetName, string outputPath, bool fromDrive)
		{
			this.sourceName = sourceName;
			this.targetName = targetName;
			this.outputPath = outputPath;
			this.fromDrive = fromDrive;
			this.sectorsDone = 0L;
			this.stopwatch = new Stopwatch();
		}

		/// <summary>
		/// Returns a count of sectors, not of bytes.
		/// </summary>
		public long GetBytesDone()
		{
			return this.sectorsDone;
		}

		/// <summary>
		/// The estimate is elapsed time divided by sectors done, times sectors left. For example,
		/// 10 s for 1000 sectors with 9000 left gives 90 s. No time is given until a sector has
		/// been read.
		/// </summary>
		public string GetRemainingTime()
		{
			if (this.sectorsDone == 0)
			{
				return this.remainingTimeText = string.Empty;
			}
			this.elapsed = this.stopwatch.Elapsed;
			long remainingSeconds = (long)(this.elapsed.TotalSeconds / this.sectorsDone * (this.totalSectors - this.sectorsDone));
			this.remaining = TimeSpan.FromSeconds(remainingSeconds);
			if (this.remaining.TotalSeconds > 0)
			{
				this.remainingTimeText = string.Format("{0:00}:{1:00}:{2:00}", (int)this.remaining.TotalHours, this.remaining.Minutes, this.remaining.Seconds);
				return this.remainingTimeText;
			}
			return this.remainingTimeText = string.Empty;
		}

		/// <summary>
		/// Takes the percent from whichever reader is selected; every branch returns it unchanged,
		/// including values at or below 0 or above 100.
		/// </summary>
		public int GetPercentDone()
		{
			if (!this.fromDrive)
			{
				this.percent = frmBrowser.PartitionReader.GetProgressPercent();
			}
			else if (this.fromDrive)
			{
				this.percent = frmBrowser.DriveReader.GetProgressPercent();
			}
			checked
			{
				if (!frmBrowser.IsDriveSelected)
				{
					if (this.percent <= 0 || this.percent > 100)
					{
						return this.percent;
					}
					return this.percent;
				}
				if (this.percent <= 0 || this.percent > 100)
				{
					return this.percent;
				}
				return this.percent;
			}
		}

		public void StartTimer()
		{
			this.stopwatch.Start();
		}

		public void StopTimer()
		{
			this.stopwatch.Stop();
		}

		public void ReadDrive()
		{
			// Starts the same stopwatch that StartTimer starts, so elapsed time counts from the
			// beginning of the scan.
			this.stopwatch.Start();
			if (this.fromDrive)
			{
				this.totalSectors = frmBrowser.DriveReader.GetSize();
			}
			else if (!this.fromDrive)
			{
				this.totalSectors = frmBrowser.PartitionReader.GetSize();
			}
			CarvingEngine engine = new CarvingEngine(this.totalSectors);
			try
			{
				engine.Data = new byte[this.sectorSize];
				// ReadNextChunk sets readType: 1 carves each sector, 0 only counts the chunk's
				// sectors, and -1 ends the loop.
				int readType = 0;
				if (this.fromDrive)
				{
					this.buffer = frmBrowser.DriveReader.ReadNextChunk(ref readType);
				}
				else if (!this.fromDrive)
				{
					this.buffer = frmBrowser.PartitionReader.ReadNextChunk(ref readType);
				}
				// Computed once from the first chunk and reused for every later chunk; for
				// example, a 4096-byte chunk gives 8 sectors each time.
				int count = this.buffer.Length / this.sectorSize;
				// The first chunk is handled before readType is tested, and a -1 is only checked
				// after the next chunk has been read.
				do
				{
					if (readType == 1)
					{
						for (int i = 0; i < count; i++)
						{
							Buffer.BlockCopy(this.buffer, i * 512, engine.Data, 0, 512);
							if (this.sectorsDone > this.totalSectors)
							{
								break;
							}
							// The engine receives the absolute sector index, while Data holds that
							// sector's bytes.
							engine.ProcessFile(this.sectorsDone);
							this.sectorsDone += 1L;
						}
					}
					else if (readType == 0)
					{
						this.sectorsDone += count;
					}
					if (this.fromDrive)
					{
						this.buffer = frmBrowser.DriveReader.ReadNextChunk(ref readType);
					}
					else if (!this.fromDrive)
					{
						this.buffer = frmBrowser.PartitionReader.ReadNextChunk(ref readType);
					}
				}
				while (readType != -1);
				// Lets the engine close whatever it was carving at the end of the source.
				engine.FinishCurrent(this.totalSectors);
			}
			catch (NullReferenceException)
			{
				// A NullReferenceException is shown as a prompt to check the drive, not passed to
				// ErrorReporter.
				MessageBox.Show("Please check that the drive should be properly plugged in", "Read Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception ex)
			{
				ErrorReporter.ShowException(ex);
			}
			finally
			{
				// Runs on success and on failure, so IsScanDone is always set and pending data
				// flushed.
				frmBrowser.IsScanDone = true;
				TempStore.FlushPending();
			}
		}
	}
}
