/*
 * Locates a three-byte signature in a stream and decodes an image from the signature to the end;
 * the constructor resets the position to zero and the search moves it. Each 512-byte block goes to
 * IndexOfSignature, which takes candidates from Array.IndexOf and confirms them byte by byte in
 * MatchesAt.
 */
using System;
using System.Linq;
using System.Drawing;
using System.IO;

namespace Carving
{
	internal partial class JpegSearcher
	{
		public JpegSearcher(MemoryStream source)
		{
			this.stream = source;
			source.Position = 0L;
		}

		public Image FindJpeg()
		{
			while (this.stream.Position + this.signature.Length < this.stream.Length)
			{
				byte[] block = new byte[512];
				// A short final read leaves zeros in the rest of the block; they cannot start a
				// match because the signature begins with 255.
				int read = this.stream.Read(block, 0, 512);
				int index = this.IndexOfSignature(block);
				if (index != -1)
				{
					// The block read moved the position ahead by the bytes read, so adding
					// index - read rewinds to the first signature byte.
					this.stream.Position += index - read;
					byte[] data = new byte[this.stream.Length - this.stream.Position];
					this.stream.Read(data, 0, data.Length);
					MemoryStream imageStream = new MemoryStream();
					imageStream.Write(data, 0, data.Length);
					imageStream.Position = 0L;
					return Image.FromStream(imageStream);
				}
				// Moving back two bytes, one less than the signature length, lets the next block
				// catch a signature that straddled the boundary.
				this.stream.Position -= this.signature.Length - 1;
			}
			return null;
		}

		public int IndexOfSignature(byte[] block)
		{
			int index = 0;
			while (index + this.signature.Length <= block.Length)
			{
				index = Array.IndexOf<byte>(block, this.signature[0], index);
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

		private bool MatchesAt(byte[] block, int index)
		{
			return index + this.signature.Length <= block.Length && this.signature.SequenceEqual(block.Skip(index).Take(this.signature.Length));
		}

		private MemoryStream stream;

		private byte[] signature = new byte[]
		{
			byte.MaxValue,
			216,
			byte.MaxValue
		};
	}
}
