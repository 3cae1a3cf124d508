/*
 * Reads chunks in order from a byte array, starting at a position that SetPosition can move.
 */
using System;

namespace Carving
{
	internal class ByteStreamReader
	{
		public ByteStreamReader(byte[] source)
		{
			this.data = source;
			this.position = 0L;
		}

		public byte[] ReadBytes(int count)
		{
			byte[] bytes = new byte[count];
			byte[] result;
			// A read that would pass the end returns count zero bytes and leaves the position
			// unchanged: with 10 bytes, position 8 and count 4, the result is four zeros.
			if (this.position + count <= this.data.Length)
			{
				int offset = (int)this.position;
				Buffer.BlockCopy(this.data, offset, bytes, 0, count);
				this.position += count;
				result = bytes;
			}
			else
			{
				result = bytes;
			}
			return result;
		}

		public void SetPosition(long value)
		{
			this.position = value;
		}

		public byte[] data;

		private long position;
	}
}
