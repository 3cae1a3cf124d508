using Dialogs;
using App.Imaging2;
using Carving;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace App.Imaging
{
    class RleBitmapDecoder2
    {
        public MemoryStream sourceStream;
        public RecoveryHeader header;
        private byte[] pixels;

        public RleBitmapDecoder2(MemoryStream stream)
        { 
            this.sourceStream = stream;
            stream.Position = 0;
            ReadHeader();
            DecodePixels();
        }
        private void ReadHeader()
        {
            header = new RecoveryHeader();
            header.FormatVersion = (byte)this.sourceStream.ReadByte();
            header.SectorsPerCluster = (byte)this.sourceStream.ReadByte();
            header.MediaType = (byte)this.sourceStream.ReadByte();
            header.DriveIndex = (byte)this.sourceStream.ReadByte();
            header.BlockSize = ReadInt16();   
            header.ClusterCount = ReadInt16();
            header.FirstCluster = ReadInt16();
            header.TotalSectors = ReadInt16();
            header.RootOffset = ReadInt16();
            header.FatCount = ReadInt16();
            sourceStream.Position += 48;
            sourceStream.ReadByte();
            header.Checksum = (byte)sourceStream.ReadByte();
            header.StartSector = ReadInt16();
            header.Width = ReadInt16();
            header.Height = ReadInt16();
            header.Depth = ReadInt16();
            sourceStream.Position += 54;
        }

        public Image DecodeImage()
        {
            if (this.pixels == null)
            {
                return null;
            }

            int bmp_W = header.FirstCluster - header.BlockSize + 1;
            int bmp_H = header.TotalSectors - header.ClusterCount + 1;
            Bitmap bitmap = new Bitmap(bmp_W, bmp_H, PixelFormat.Format32bppArgb);
            Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            IntPtr scan0 = bitmapData.Scan0;
            unsafe
            {
                byte* ptr = (byte*)((void*)scan0);
                for (int i = 0; i < bmp_H; i++)
                {
                    // A row holds the R, G and B planes one after another, StartSector bytes each.
                    int rowStart = i * header.Checksum * header.StartSector;
                    PackedId* pixel = (PackedId*)ptr;
                    for (int j = 0; j < bmp_W; j++)
                    {
                        int index = rowStart + j;
                        Color color = default(Color);
                        try
                        {
                            color = Color.FromArgb(pixels[index], pixels[index + header.StartSector], pixels[index + 2 * header.StartSector]);
                        }
                        catch (Exception ex)
                        {
                            ErrorReporter.ShowException(ex);
                        }

                        (*pixel).Part2 = color.R; // R
                        (*pixel).Part1 = color.G; // G
                        (*pixel).Part0 = color.B; // B
                        (*pixel).Part3 = 255; // alpha
                        pixel++;
                    }
                    ptr += bitmapData.Stride;
                }
            }
            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }

        private void DecodePixels()
        {
            int x = header.TotalSectors - header.ClusterCount + 1;
            int bytesPerRow = header.Checksum * header.StartSector;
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
                        int runLength = (int)(b - 192);
                        byte b2 = (byte)sourceStream.ReadByte();
                        for (int k = 0; k < runLength && j < bytesPerRow; k++, j++)
                        {
                            pixels[position++] = b2;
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

        private int ReadInt16()
        {
            int result = 0;
            byte[] array = new byte[2];
            sourceStream.Read(array, 0, array.Length);
            result = BitConverter.ToInt16(array, 0);
            return result;
        }
    }
}
