/*
 * Reads a carved file's sector range into a MemoryStream, either through DriveReader or through
 * PartitionReader. Offsets are treated as sector numbers of 512 bytes each. Ranges over 2 MiB are
 * read as 4096-sector chunks plus a remainder. A chunk the reader returns as null is written as
 * zeros of its expected size, so later data keeps its position in the stream.
 */
using System.Runtime.CompilerServices;
using System.Resources;
using System.IO;

namespace Scanning
{
	internal class StreamProvider
	{
		/// <summary>
		/// Includes EndOffset itself: offsets 100 to 10099 give 10000 sectors (5,120,000 bytes),
		/// read as 4096 sectors from 100, 4096 from 4196, then a 1808-sector remainder from 8292.
		/// </summary>
		public static MemoryStream ReadRangeInclusive(Carving.CarvedFile file)
		{
			MemoryStream memoryStream = new MemoryStream();

			long sector = file.StartOffset;

			long lastSector = file.EndOffset;

			uint sectorCount = (uint)(lastSector - sector) + 1U;

			double byteCount = (double)sectorCount * 512U;

			int readStatus = 1;

			// Exactly 4096 sectors (2,097,152 bytes) still takes the single read below.
			if (byteCount > 2097152)
			{
				uint remainder = sectorCount % 4096U;

				for (int i = 4096; i <= sectorCount; i += 4096)
				{
					byte[] chunk = App.Imaging.frmBrowser.DriveReader.ReadChunkAt(sector, 4096U, ref readStatus);

					if (chunk != null)
					{
						memoryStream.Write(chunk, 0, chunk.Length);
					}
					else
					{
						if (chunk == null)
						{
							// 2097152 bytes is one 4096-sector chunk at 512 bytes per sector.
							chunk = new byte[2097152];

							memoryStream.Write(chunk, 0, chunk.Length);
						}
					}
					sector += 4096L;
				}
				if (remainder != 0U)
				{
					byte[] chunk = App.Imaging.frmBrowser.DriveReader.ReadChunkAt(sector, remainder, ref readStatus);

					if (chunk != null)
					{
						memoryStream.Write(chunk, 0, chunk.Length);
					}
					else
					{
						if (chunk == null)
						{
							chunk = new byte[(int)(remainder * 512UL)];

							memoryStream.Write(chunk, 0, chunk.Length);
						}
					}
				}
				return memoryStream;
			}
			byte[] data = App.Imaging.frmBrowser.DriveReader.ReadChunkAt(sector, sectorCount, ref readStatus);

			if (data != null)
			{
				memoryStream.Write(data, 0, data.Length);
			}
			else
			{
				if (data == null)
				{
					data = new byte[(int)(sectorCount * 512UL)];

					memoryStream.Write(data, 0, data.Length);
				}
			}
			return memoryStream;
		}

		/// <summary>
		/// Same as ReadRangeInclusive but reads through PartitionReader and stops one sector before
		/// EndOffset, so offsets 100 to 110 give 10 sectors.
		/// </summary>
		public static MemoryStream ReadRangeExclusiveEnd(Carving.CarvedFile file)
		{
			MemoryStream memoryStream = new MemoryStream();

			long sector = file.StartOffset;

			long lastSector = file.EndOffset - 1L;

			uint sectorCount = (uint)(lastSector - sector) + 1U;

			double byteCount = (double)sectorCount * 512U;

			int readStatus = 1;

			if (byteCount > 2097152)
			{
				uint remainder = sectorCount % 4096U;

				for (int i = 4096; i <= sectorCount; i += 4096)
				{
					byte[] chunk = App.Imaging.frmBrowser.PartitionReader.ReadChunkAt(sector, 4096U, ref readStatus);

					if (chunk != null)
					{
						memoryStream.Write(chunk, 0, chunk.Length);
					}
					else
					{
						if (chunk == null)
						{
							chunk = new byte[2097152];

							memoryStream.Write(chunk, 0, chunk.Length);
						}
					}
					sector += 4096L;
				}
				if (remainder != 0U)
				{
					byte[] chunk = App.Imaging.frmBrowser.PartitionReader.ReadChunkAt(sector, remainder, ref readStatus);

					if (chunk != null)
					{
						memoryStream.Write(chunk, 0, chunk.Length);
					}
					else
					{
						if (chunk == null)
						{
							chunk = new byte[(int)(remainder * 512UL)];

							memoryStream.Write(chunk, 0, chunk.Length);
						}
					}
				}
				return memoryStream;
			}
			byte[] data = App.Imaging.frmBrowser.PartitionReader.ReadChunkAt(sector, sectorCount, ref readStatus);

			if (data != null)
			{
				memoryStream.Write(data, 0, data.Length);
			}
			else
			{
				if (data == null)
				{
					data = new byte[(int)(sectorCount * 512UL)];

					memoryStream.Write(data, 0, data.Length);
				}
			}
			return memoryStream;
		}
	}
}
