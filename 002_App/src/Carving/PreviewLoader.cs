/*
 * Decodes preview images for runs of segments listed in TempStore, keeping the raw bytes of the
 * last run read so later requests inside it skip the read. firstIndex and lastIndex bound the
 * cached segments, and buffer holds their bytes with segment firstIndex at offset zero. LoadImages
 * either reads a new range through ByteStreamReader or decodes from the cache. Both decoders add
 * one entry per segment, with null for segments not in the buffer or that fail to decode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using App.Imaging;
using App.Imaging2;

namespace Carving
{
	internal class PreviewLoader
	{
		public PreviewLoader()
		{
			this.buffer = new byte[0];
		}

		public bool IsInRange(int start, int end)
		{
			bool result;
			if (start >= this.firstIndex && end <= this.lastIndex)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public List<Image> LoadImages(int startIndex, int count)
		{
			List<Image> result;
			// The range check uses startIndex + count, one past the last requested segment, as the
			// end index.
			if (!this.IsInRange(startIndex, startIndex + count))
			{
				Segment segment = TempStore.Segments[startIndex];
				// count is passed by ref, so the number of images decoded below is whatever
				// SumSegmentLengths leaves in it.
				int length = TempStore.SumSegmentLengths(startIndex, ref count);
				ByteStreamReader reader = new ByteStreamReader(TempStore.ReadRange(segment.Start, length));
				this.firstIndex = startIndex;
				this.buffer = reader.data;
				this.lastIndex = this.CountBufferedSegments(startIndex) + this.firstIndex;
				result = this.DecodeImages(startIndex, count, reader);
			}
			else
			{
				Segment segment = TempStore.Segments[startIndex];
				// Called here as well so count goes through the same adjustment as on the uncached
				// path.
				int length = TempStore.SumSegmentLengths(startIndex, ref count);
				result = this.DecodeCachedImages(startIndex, count);
			}
			return result;
		}

		private List<Image> DecodeImages(int startIndex, int count, ByteStreamReader reader)
		{
			List<Image> images = new List<Image>();
			MemoryStream memoryStream = null;
			try
			{
				Segment segment = TempStore.Segments[startIndex];
				Image image = null;
				for (int i = startIndex; i < count + startIndex; i++)
				{
					segment = TempStore.Segments[i];
					if (segment.InBuffer)
					{
						image = null;
						try
						{
							int length = segment.End - segment.Start;
							// Only InBuffer segments advance the reader, so their bytes are taken
							// back to back. A length running past the buffer yields zero bytes,
							// which fail to decode and add null.
							byte[] data = reader.ReadBytes(length);
							// A decoding failure is reported and null is added, so the list
							// length still matches count.
							memoryStream = new MemoryStream(data);
							image = Image.FromStream(memoryStream);
							// The image keeps reading its stream; only one that failed is closed below.
							memoryStream = null;
						}
						catch (Exception ex)
						{
							ErrorReporter.ShowException(ex);
						}
						images.Add(image);
					}
					else
					{
						images.Add(null);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorReporter.ShowException(ex);
			}
			finally
			{
				if (memoryStream != null)
				{
					memoryStream.Close();
				}
			}
			return images;
		}

		private List<Image> DecodeCachedImages(int startIndex, int count)
		{
			List<Image> images = new List<Image>();
			MemoryStream memoryStream = null;
			Image image = null;
			try
			{
				Segment segment = TempStore.Segments[startIndex];
				ByteStreamReader reader = new ByteStreamReader(this.buffer);
				// Starts reading at the requested segment's byte offset in the buffer rather than
				// at the first cached segment.
				reader.SetPosition(this.GetBufferOffset(startIndex));
				for (int i = startIndex; i < count + startIndex; i++)
				{
					segment = TempStore.Segments[i];
					if (segment.InBuffer)
					{
						image = null;
						try
						{
							int length = segment.End - segment.Start;
							byte[] data = reader.ReadBytes(length);
							memoryStream = new MemoryStream(data);
							image = Image.FromStream(memoryStream);
							// The image keeps reading its stream; only one that failed is closed below.
							memoryStream = null;
						}
						catch (Exception ex)
						{
							ErrorReporter.ShowException(ex);
						}
						images.Add(image);
					}
					else
					{
						images.Add(null);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorReporter.ShowException(ex);
			}
			finally
			{
				if (memoryStream != null)
				{
					memoryStream.Close();
				}
			}
			return images;
		}

		private int GetBufferOffset(int index)
		{
			Segment segment = TempStore.Segments[index];
			Segment firstSegment = TempStore.Segments[this.firstIndex];
			// For example, if the first cached segment starts at 1000 and this one at 1250,
			// reading starts 250 bytes into the buffer.
			return segment.Start - firstSegment.Start;
		}

		private int CountBufferedSegments(int startIndex)
		{
			int count = 0;
			if (this.buffer != null)
			{
				Segment segment = TempStore.Segments[startIndex];
				int bufferLength = this.buffer.Length;
				int total = 0;
				for (int i = startIndex; i < TempStore.Segments.Count; i++)
				{
					segment = TempStore.Segments[i];
					total += segment.End - segment.Start;
					// With a 300-byte buffer and segments of 100 bytes each, the totals 100 and
					// 200 are counted and 300 stops the loop, giving 2.
					if (total >= bufferLength)
					{
						break;
					}
					count++;
				}
			}
			return count;
		}

		public byte[] buffer;

		private int firstIndex;

		private int lastIndex;
	}
}
