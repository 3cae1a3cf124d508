/*
 * Decodes a run-length-encoded planar image held in a MemoryStream into a 32-bit bitmap. The
 * constructor reads the 128-byte header at the start of the stream, then expands the compressed
 * rows that follow into the pixels array. DecodeImage later turns that array into a Bitmap, taking
 * red, green and blue from three consecutive planes of each row. The header must be read first:
 * DecodePixels sizes its buffer from header fields and relies on the stream sitting just past the
 * header.
 */
using Dialogs;
using App.Imaging2;
using Carving;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace App.Imaging
{
    class PcxDecoder
    {
        public MemoryStream sourceStream;
        public RecoveryHeader header;
        private byte[] pixels;

        public PcxDecoder(MemoryStream stream)
        { 
            this.sourceStream = stream;
            stream.Position = 0;
            ReadHeader();
            DecodePixels();
        }
        private void ReadHeader()
        {
            header = new RecoveryHeader();
            header.Manufacturer = (byte)this.sourceStream.ReadByte();
            header.Version = (byte)this.sourceStream.ReadByte();
            header.Encoding = (byte)this.sourceStream.ReadByte();
            header.BitsPerPixel = (byte)this.sourceStream.ReadByte();
            header.XMin = ReadInt16();   
            header.YMin = ReadInt16();
            header.XMax = ReadInt16();
            header.YMax = ReadInt16();
            header.HorizontalDpi = ReadInt16();
            header.VerticalDpi = ReadInt16();
            // Skips the 48 bytes between the DPI fields and the single byte read before Planes.
            sourceStream.Position += 48;
            sourceStream.ReadByte();
            header.Planes = (byte)sourceStream.ReadByte();
            header.BytesPerLine = ReadInt16();
            header.PaletteInfo = ReadInt16();
            header.HorizontalScreenSize = ReadInt16();
            header.VerticalScreenSize = ReadInt16();
            // Skipping the last 54 bytes leaves the stream at offset 128 (16 + 48 + 2 + 8 + 54),
            // where the compressed pixel data begins.
            sourceStream.Position += 54;
        }

        public Image DecodeImage()
        {
            if (this.pixels == null)
            {
                return null;
            }

            // Bounds are inclusive, so XMin 0 and XMax 639 give a width of 640.
            int bmp_W = header.XMax - header.XMin + 1;
            int bmp_H = header.YMax - header.YMin + 1;
            Bitmap bitmap = new Bitmap(bmp_W, bmp_H, PixelFormat.Format32bppArgb);
            Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            IntPtr scan0 = bitmapData.Scan0;
            unsafe
            {
                byte* ptr = (byte*)((void*)scan0);
                for (int i = 0; i < bmp_H; i++)
                {
                    // A row holds the R, G and B planes one after another, BytesPerLine bytes each.
                    int rowStart = i * header.Planes * header.BytesPerLine;
                    PackedId* pixel = (PackedId*)ptr;
                    for (int j = 0; j < bmp_W; j++)
                    {
                        // Example: with Planes 3 and BytesPerLine 640, pixel 5 of row 2 takes red
                        // from byte 3845, green from 4485 and blue from 5125.
                        int index = rowStart + j;
                        Color color = default(Color);
                        // When an index runs past the array, the exception is reported and the
                        // pixel keeps the default color, which is written as opaque black.
                        try
                        {
                            color = Color.FromArgb(pixels[index], pixels[index + header.BytesPerLine], pixels[index + 2 * header.BytesPerLine]);
                        }
                        catch (Exception ex)
                        {
                            ErrorReporter.ShowException(ex);
                        }

                        (*pixel).Red = color.R; // R
                        (*pixel).Green = color.G; // G
                        (*pixel).Blue = color.B; // B
                        (*pixel).Alpha = 255; // alpha
                        pixel++;
                    }
                    // Stride can exceed width times four, so each row starts from the row pointer
                    // rather than from where the last pixel ended.
                    ptr += bitmapData.Stride;
                }
            }
            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }

        private void DecodePixels()
        {
            // x is the row count, taken from the inclusive Y bounds.
            int x = header.YMax - header.YMin + 1;
            int bytesPerRow = header.Planes * header.BytesPerLine;
            pixels = new byte[x * bytesPerRow];
            int position = 0;
            for (int i = 0; i < x; i++)
            {
                // j counts decoded bytes; a byte with its two top bits set is a run of the next byte.
                for (int j = 0; j < bytesPerRow; )
                {
                    byte b = (byte)sourceStream.ReadByte();
                    if (b >= 192)
                    {
                        // The low six bits give the count, e.g. 197 repeats the next byte 5 times;
                        // 192 gives a run of zero that still consumes the value byte.
                        int runLength = b - 192;
                        byte value = (byte)sourceStream.ReadByte();
                        // The j check cuts a run off at the row end, so each row yields exactly
                        // bytesPerRow bytes and position stays on row starts.
                        for (int k = 0; k < runLength && j < bytesPerRow; k++, j++)
                        {
                            pixels[position++] = value;
                        }
                    }
                    else
                    {
                        pixels[position++] = b;
                        j++;
                    }
                }
            }
        }

        /// <summary>
        /// Reads two bytes as a signed 16-bit value in the machine's byte order, so values above
        /// 32767 come back negative.
        /// </summary>
        private int ReadInt16()
        {
            byte[] bytes = new byte[2];
            sourceStream.Read(bytes, 0, bytes.Length);
            return BitConverter.ToInt16(bytes, 0);
        }
    }
}
