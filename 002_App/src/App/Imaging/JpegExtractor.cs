/*
 * Cuts an image out of an in-memory buffer. The bytes from the fixed dataOffset up to and
 * including the first endMarker pair after it are copied behind the four startMarker bytes. The
 * result is decoded with System.Drawing's Image.FromStream. The constructor runs the extraction
 * once and fills imageData; ExtractImage can be called again to get the decoded Image, or null if
 * any step throws.
 */
using System;
using System.Linq;
using System.IO;
using System.Drawing;

namespace App.Imaging
{
    partial class JpegExtractor
    {
        private MemoryStream sourceStream;
        private byte[] imageData;
        private byte[] endMarker = new byte[]
		{
			255,
			217
		};
        private byte[] startMarker = new byte[]
		{
			255,
			216,
			255,
			219
		};
        private int dataOffset = 65543;

        public JpegExtractor(MemoryStream stream)
        {
            this.sourceStream = stream;
            this.ExtractImage();
        }

        public System.Drawing.Image ExtractImage()
        {
            try{
            sourceStream.Position = dataOffset;
            long size = FindEnd();
            // FindEnd returns the position just past the end marker. A marker at 70,000 gives
            // 70,002, so the array holds 70,002 − 65,543 + 4 = 4,463 bytes. With no marker FindEnd
            // returns 0, the length goes negative and the catch returns null.
            imageData = new byte[size - dataOffset + startMarker.Length];
            Buffer.BlockCopy(startMarker, 0, imageData, 0, startMarker.Length);
            sourceStream.Position = dataOffset;
            // The copied body starts at index 4, right after the startMarker bytes.
            sourceStream.Read(imageData, 4, imageData.Length - startMarker.Length);
            MemoryStream memoryStream = new MemoryStream();
            memoryStream.Write(imageData, 0, imageData.Length);
            memoryStream.Position = 0;
            return Image.FromStream(memoryStream);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private bool IsMarkerAt(byte[] buffer, int index)
        {
            return index + endMarker.Length <= buffer.Length && endMarker.SequenceEqual(buffer.Skip(index).Take(endMarker.Length));
        }

        private long FindEnd()
        {
            while (sourceStream.Position + endMarker.Length < sourceStream.Length)
            {
                byte[] block = new byte[512];
                int read = sourceStream.Read(block, 0, 512);
                int found = FindMarker(block);
                if (found != -1)
                {
                    // Moves back from the end of the block to just past the marker: a 512-byte
                    // block read at P with the marker at 10 leaves the position at P + 512 − 500 =
                    // P + 12.
                    sourceStream.Position -= read - found - endMarker.Length;
                    return sourceStream.Position;
                }
                // Steps back one byte so that a marker split across two blocks is seen whole in
                // the next block.
                sourceStream.Position -= endMarker.Length - 1;
            }
            return 0L;
        }

        public int FindMarker(byte[] buffer)
        {
            for (int i = 0; i + endMarker.Length <= buffer.Length; i++)
            {
                // IndexOf jumps to the next byte equal to the marker's first byte. IsMarkerAt then
                // checks the rest and rejects a match that would run past the buffer's end.
                i = Array.IndexOf<byte>(buffer, endMarker[0], i);
                if (i == -1)
                {
                    break;
                }

                if (IsMarkerAt(buffer, i))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
