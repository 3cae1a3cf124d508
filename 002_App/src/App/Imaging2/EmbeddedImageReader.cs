/*
 * Pulls an image out of a byte buffer by reading a 32-bit offset at fixed position 708. If that
 * offset exceeds 10000, everything from it to the end is copied and decoded as a Bitmap. Otherwise
 * a second offset stored at 712 is tried and decoded with Image.FromStream. Offsets are read in
 * the machine's byte order through BitConverter.
 */
using System;
using System.Drawing;
using System.IO;

namespace App.Imaging2
{
	internal class EmbeddedImageReader
	{
		public EmbeddedImageReader(MemoryStream source)
		{
			this.stream = source;
			this.stream.Position = 0L;
		}

		public Image ReadImage()
		{
			this.stream.Position = 708L;
			int offset = this.ReadInt32();
			if (offset > 10000)
			{
				this.stream.Position = offset;
				byte[] data = new byte[this.stream.Length - offset];
				this.stream.Read(data, 0, data.Length);
				MemoryStream imageStream = new MemoryStream();
				imageStream.Write(data, 0, data.Length);
				// Rewinds after the write; otherwise the decoder would begin reading at the end.
				imageStream.Position = 0L;
				return new Bitmap(imageStream);
			}
			this.stream.Position = 712L;
			offset = this.ReadInt32();
			// After the read at 712 the position is 716, so the second offset must point past it
			// and not beyond the end; otherwise null is returned.
			if (offset <= this.stream.Position || offset > this.stream.Length)
			{
				return null;
			}
			this.stream.Position = offset;
			byte[] data2 = new byte[this.stream.Length - offset];
			this.stream.Read(data2, 0, data2.Length);
			MemoryStream imageStream2 = new MemoryStream();
			imageStream2.Write(data2, 0, data2.Length);
			imageStream2.Position = 0L;
			return Image.FromStream(imageStream2);
		}

		private int ReadInt32()
		{
			byte[] bytes = new byte[4];
			this.stream.Read(bytes, 0, bytes.Length);
			return BitConverter.ToInt32(bytes, 0);
		}

		private MemoryStream stream;
	}
}
