/*
 * Finds the first occurrence of a four-byte marker in a stream and decodes an image from that
 * point to the stream's end. The stream is read in 512-byte blocks. IndexOfMarker uses
 * Array.IndexOf to jump to candidate first bytes, and MatchesAt compares the full marker there.
 * Null is returned when no marker is found.
 */
using System;
using System.Linq;
using System.Drawing;
using System.IO;

namespace Carving
{
	internal partial class JpegQuantScanner
	{
		public JpegQuantScanner(MemoryStream source)
		{
			this.stream = source;
			source.Position = 0L;
		}

		public Image FindJpegQuant()
		{
			while (this.stream.Position + 4L < this.stream.Length)
			{
				byte[] block = new byte[512];
				int read = this.stream.Read(block, 0, block.Length);
				int index = this.IndexOfMarker(block);
				if (index != -1)
				{
					// Rewinds from the end of the bytes read to the first marker byte.
					this.stream.Position += index - read;
					byte[] data = new byte[this.stream.Length - this.stream.Position];
					this.stream.Read(data, 0, data.Length);
					MemoryStream imageStream = new MemoryStream();
					imageStream.Write(data, 0, data.Length);
					imageStream.Position = 0L;
					return Image.FromStream(imageStream);
				}
				// Steps back three bytes after each miss, so a marker split across two blocks lies
				// whole in the next block.
				this.stream.Position -= this.marker.Length - 1;
			}
			return null;
		}

		public int IndexOfMarker(byte[] block)
		{
			int index = 0;
			while (index + this.marker.Length <= block.Length)
			{
				// A candidate too close to the block end is rejected by MatchesAt and is found
				// again after the step back.
				index = Array.IndexOf<byte>(block, this.marker[0], index);
				if (index == -1)
				{
					break;
				}
				if (this.MatchesAt(block, index))
				{
					return index;
				}
				index++;
			}
			return -1;
		}

		private MemoryStream stream;

		private bool MatchesAt(byte[] block, int index)
		{
			return index + this.marker.Length <= block.Length && this.marker.SequenceEqual(block.Skip(index).Take(this.marker.Length));
		}

		private byte[] marker = new byte[]
		{
			byte.MaxValue,
			216,
			byte.MaxValue,
			219
		};
	}
}
