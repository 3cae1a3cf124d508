/*
 * Builds pages of thumbnail controls for found files and holds three decoders that turn data in a
 * MemoryStream into an Image. ThumbnailLoader works out how many cells fit in the ListView and
 * loads that page's previews in one batch from TempStore, or in debug mode decodes each file from
 * its source. It publishes the controls through Thumbnails, with Progress, HasRemaining and
 * IsLoadComplete for callers to poll. PngExtractor finds a signature anywhere in the data and
 * decodes from there, EmbeddedImageReader decodes a range named by two big-endian numbers at a
 * fixed offset, and RleBitmapDecoder expands planar run-length or raw channels into an RGB bitmap.
 */
using App.Imaging2;
using Carving;
using Layout;
using Dialogs;
using Scanning;
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace App.Imaging
{
    internal class ThumbnailLoader
    {
        private ListView listView;

        /// <summary>
        /// Items per page; LoadPage may replace it with PageCapacity, which also changes what
        /// Progress and HasRemaining report.
        /// </summary>
        private int pageSize;

        private int initialPageSize;

        /// <summary>
        /// Controls built so far in the current LoadPage run; reset to zero at each start.
        /// </summary>
        private int loadedCount;

        /// <summary>
        /// Checked before each item, so setting it ends LoadPage early and keeps the controls built
        /// up to that point.
        /// </summary>
        public bool CancelRequested;

        public List<Image_Control> Thumbnails;

        public int PageCapacity;

        private bool loadComplete;

        internal delegate void SetLinkVisibleHandler(LinkLabel link, bool flag);

        public ThumbnailLoader(ListView listView, int pageSize)
        {
            this.loadComplete = false;
            this.listView = listView;
            this.pageSize = pageSize;
            this.initialPageSize = pageSize;
        }

        public void SetLinkVisible(LinkLabel linkLabel, bool visible)
        {
            // Off the control's thread the call is marshalled through Invoke and repeats on the
            // owning thread, where InvokeRequired is false and the property is set.
            if (linkLabel.InvokeRequired)
            {
                ThumbnailLoader.SetLinkVisibleHandler handler = new ThumbnailLoader.SetLinkVisibleHandler(this.SetLinkVisible);
                linkLabel.Invoke(handler, new object[]
                {
                    linkLabel,
                    visible
                });
                return;
            }
            linkLabel.Visible = visible;
        }

        public int Progress()
        {
            // Integer percent of the page done, e.g. 7 of 24 gives 29; a page size of zero throws.
            return Convert.ToInt32(this.loadedCount * 100 / this.pageSize);
        }

        public bool HasRemaining()
        {
            bool result;
            // True only while fewer controls than the page size are loaded; equal or more gives
            // false.
            if (this.loadedCount == this.pageSize)
            {
                result = false;
            }
            else
            {
                if (this.loadedCount < this.pageSize)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        public bool IsLoadComplete()
        {
            return this.loadComplete;
        }

        public void LoadPage(bool loadFlag, frmBrowser browser, int page)
        {
            try
            {
                this.loadComplete = false;
                List<Image_Control> thumbnails = new List<Image_Control>();
                // first is computed with the page size from before this call's capacity update
                // below.
                int first = page * this.pageSize;
                if (ComputeCapacity(page))
                {
                    this.pageSize = this.PageCapacity;
                }
                this.loadedCount = 0;
                List<Image> images = null;
                if (!ErrorReporter.DebugMode)
                {
                    // Indexed below by imageIndex, which advances with every item, so images[k] is
                    // read for item first + k.
                    images = TempStore.LoadThumbnails(first, this.pageSize);
                }

                int imageIndex = 0;
                for (int i = first; i < first + this.pageSize; i++)
                {
                    // The loop ends at the page end, after the last found file, or on a cancel
                    // request.
                    if (this.CancelRequested || i >= frmBrowser.FoundFiles.Count)
                    {
                        break;
                    }
                    Image_Control control = new Image_Control(browser);
                    CarvedFile carvedFile = frmBrowser.FoundFiles[i];
                    // Items for which IsLargeEnough is false get a picture and a hidden link; the
                    // others get a visible link and no picture.
                    if (!FileSizeValidator.IsLargeEnough(carvedFile))
                    {
                        this.SetLinkVisible(control.linkLabel, false);
                        System.Drawing.Image image = null;
                        if (this.CancelRequested)
                        {
                            break;
                        }
                        if (!ErrorReporter.DebugMode)
                        {
                            // A null entry leaves the picture box empty.
                            if (images[imageIndex] != null)
                            {
                                image = images[imageIndex];
                            }
                        }
                        else
                        {
                            MemoryStream stream = null;
                            if (carvedFile.SourceItem != null)
                            {
                                DataSource source = new DataSource(browser.FileSystemScanner, carvedFile.SourceItem.Source);
                                // Sources of 52,428,800 bytes (50 MiB) or more are not read, so
                                // the image loader receives a null stream.
                                if (source.Length() < 52428800L)
                                {
                                    stream = new MemoryStream(source.ReadBytes((int)source.Length()));
                                    source.Close();
                                }
                            }
                            image = ImageResizer.CreateThumbnail(ImageLoader.LoadImage(loadFlag, carvedFile, stream));
                        }
                        if (image != null)
                        {
                            control.pictureBox1.Image = image;
                        }
                    }
                    else
                    {
                        if (this.CancelRequested)
                        {
                            break;
                        }
                        this.SetLinkVisible(control.linkLabel, true);
                        control.pictureBox1.Image = null;
                    }
                    control.name_lb.Text = carvedFile.FileName;
                    control.size_lb.Text = carvedFile.SizeText;
                    control.ItemIndex = i;
                    control.check_box.Checked = carvedFile.IsChecked;
                    thumbnails.Add(control);
                    this.loadedCount++;
                    // imageIndex moves for every item, including those shown without a picture, so
                    // it stays equal to i - first.
                    imageIndex++;
                }
                // Reached on success or cancel with the controls built so far; after an exception
                // Thumbnails keeps the previous page.
                this.Thumbnails = thumbnails;
                this.loadComplete = true;
            }
            catch (Exception e)
            {
                ErrorReporter.ShowException(e);
            }
            finally
            {
                // Set even after an exception, so callers polling IsLoadComplete also see a failed
                // load end.
                this.loadComplete = true;
            }
        }

        public bool ComputeCapacity(int page)
        {
            // Example with width 820, margin 20, cells 160 by 180, gap 10 and height 600: 5
            // columns, rows 2, (600 + 20) / 180 gives 3 visible rows with remainder 80; 80 exceeds
            // 45, so PageCapacity becomes 20 and the method returns true.
            int columns = (this.listView.Width - frmBrowser.ThumbnailListMargin) / frmBrowser.ThumbnailCellWidth;
            int rows = this.listView.Height / frmBrowser.ThumbnailCellHeight - 1;
            int visibleRows = (this.listView.Height + rows * frmBrowser.ThumbnailRowGap) / frmBrowser.ThumbnailCellHeight;
            int remainder = (this.listView.Height + rows * frmBrowser.ThumbnailRowGap) % frmBrowser.ThumbnailCellHeight;
            bool result;
            // A leftover of more than a quarter cell counts as one more partly visible row, and
            // the true result tells LoadPage to adopt the new capacity.
            if (remainder > frmBrowser.ThumbnailCellHeight / 4)
            {
                this.PageCapacity = columns * visibleRows + columns;
                result = true;
            }
            else
            {
                this.PageCapacity = columns * visibleRows;
                result = false;
            }
            return result;
        }
    }

    internal partial class PngExtractor
    {
        private MemoryStream stream;

        /// <summary>
        /// Six-byte pattern searched for; the image is decoded from its first occurrence to the end
        /// of the data.
        /// </summary>
        private byte[] signature = new byte[]
        {
            137,
            80,
            78,
            71,
            13,
            10
        };

        private bool MatchesSignature(byte[] buffer, int index)
        {
            // The length check makes a candidate cut off by the end of the buffer count as no
            // match.
            return index + this.signature.Length <= buffer.Length && this.signature.SequenceEqual(buffer.Skip(index).Take(this.signature.Length));
        }

        public PngExtractor(MemoryStream stream)
        {
            this.stream = stream;
            stream.Position = 0L;
        }

        public System.Drawing.Image ExtractImage()
        {
            // Scanning stops once six or fewer bytes remain, so each pass reads at least seven
            // bytes and the step back below still moves forward.
            while (this.stream.Position + this.signature.Length < this.stream.Length)
            {
                byte[] block = new byte[512];
                int read = this.stream.Read(block, 0, 512);
                int found = this.FindSignature(block);
                if (found != -1)
                {
                    // After the read, Position sits read bytes past the block start, so adding
                    // found - read lands on the match: a match at 100 in a full block read from
                    // 1024 gives 1536 + 100 - 512 = 1124.
                    this.stream.Position += found - read;
                    byte[] rest = new byte[this.stream.Length - this.stream.Position];
                    this.stream.Read(rest, 0, rest.Length);
                    MemoryStream memoryStream = new MemoryStream();
                    memoryStream.Write(rest, 0, rest.Length);
                    memoryStream.Position = 0L;
                    // The new stream is left open, since Image.FromStream needs its stream for the
                    // image's lifetime.
                    return System.Drawing.Image.FromStream(memoryStream);
                }
                // Stepping back five bytes makes consecutive blocks overlap, so a signature split
                // across two blocks is still found; after reading bytes 0 to 511 the next block
                // starts at 507.
                this.stream.Position -= this.signature.Length - 1;
            }
            return null;
        }

        public int FindSignature(byte[] buffer)
        {
            for (int i = 0; i + this.signature.Length <= buffer.Length; i++)
            {
                // IndexOf jumps to the next occurrence of the first signature byte; after a failed
                // candidate the loop's i++ moves past it.
                i = Array.IndexOf<byte>(buffer, this.signature[0], i);
                if (i == -1)
                {
                    return -1;
                }
                if (this.MatchesSignature(buffer, i))
                {
                    return i;
                }
            }
            return -1;
        }
    }

    internal class EmbeddedImageReader
    {
        private MemoryStream stream;

        public EmbeddedImageReader(MemoryStream stream)
        {
            this.stream = stream;
            // The two location numbers are read starting at offset 84.
            stream.Position = 84L;
        }

        public System.Drawing.Image ReadImage()
        {
            int offset = this.ReadBigEndianInt32();
            int length = this.ReadBigEndianInt32();
            // Negative values or an offset past the end throw; a length running past the end is
            // cut, e.g. offset 1000 and length 5000 in 4000 bytes of data give 3000 bytes.
            if (offset < 0 || length < 0 || offset > this.stream.Length)
            {
                throw new InvalidDataException("Embedded image location is outside the data.");
            }
            length = (int)Math.Min(length, this.stream.Length - offset);
            byte[] data = new byte[length];
            this.stream.Position = offset;
            this.stream.Read(data, 0, length);
            MemoryStream memoryStream = new MemoryStream();
            memoryStream.Write(data, 0, data.Length);
            memoryStream.Position = 0L;
            return System.Drawing.Image.FromStream(memoryStream);
        }

        private unsafe int ReadBigEndianInt32()
        {
            byte[] bytes = new byte[4];
            this.stream.Read(bytes, 0, 4);
            // BitConverter uses machine order; reversing the four bytes turns that into a
            // big-endian reading on little-endian machines.
            int value = BitConverter.ToInt32(bytes, 0);
            this.ReverseBytes((byte*)(&value), 4);
            return value;
        }

        private unsafe void ReverseBytes(byte* pByte, int length)
        {
            for (int i = 0; i < length / 2; i++)
            {
                byte b = pByte[i];
                // pByte - i + length - 1 addresses pByte[length - 1 - i], so for four bytes
                // positions 0 and 3, then 1 and 2, swap.
                pByte[i] = *(pByte - i + length - 1);
                *(pByte - i + length - 1) = b;
            }
        }
    }

    internal class RleBitmapDecoder
    {
        private MemoryStream stream;

        private ImageHeader header;

        /// <summary>
        /// Planar storage: each channel holds the whole image row by row, one array per channel.
        /// </summary>
        private byte[][] channels;

        private int compression;

        public RleBitmapDecoder(MemoryStream stream)
        {
            this.stream = stream;
            this.Parse();
        }

        /// <summary>
        /// Order matters, because each step starts where the previous one left the stream.
        /// </summary>
        public void Parse()
        {
            this.ReadHeader();
            this.SkipSections();
            this.ReadChannels();
        }

        private void ReadHeader()
        {
            this.header = new ImageHeader();
            this.stream.Position = 0L;
            // After 12 skipped bytes the header fields follow, all big-endian, leaving the stream
            // at offset 26.
            this.stream.Position += 12L;
            this.header.Channels = this.ReadInt16();
            this.header.Height = this.ReadInt32();
            this.header.Width = this.ReadInt32();
            this.header.Depth = this.ReadInt16();
            this.header.ColorMode = (ScanPhase)this.ReadInt16();
        }

        private void SkipSections()
        {
            // Each section is a four-byte length followed by that many bytes; lengths 0, 100 and 0
            // move the stream 112 bytes.
            int colorDataLength = this.ReadInt32();
            this.stream.Position += colorDataLength;
            int resourcesLength = this.ReadInt32();
            this.stream.Position += resourcesLength;
            int layersLength = this.ReadInt32();
            this.stream.Position += layersLength;
        }

        private void ReadChannels()
        {
            this.compression = this.ReadInt16();
            if (this.header.Channels <= 0 || this.header.Width <= 0 || this.header.Height <= 0)
            {
                throw new InvalidDataException("Invalid image dimensions or channel count.");
            }
            if ((long)this.header.Width * this.header.Height > int.MaxValue)
            {
                throw new InvalidDataException("Image dimensions are too large.");
            }
            if (this.header.ColorMode == ScanPhase.Rgb && this.header.Channels < 3)
            {
                throw new InvalidDataException("Image has too few channels for its color mode.");
            }
            this.channels = new byte[this.header.Channels][];
            if (this.compression == 1)
            {
                // With compression 1, a table of two-byte row byte counts comes first, one per row
                // per channel (600 bytes for 100 rows and 3 channels); it is skipped because
                // DecodeRow stops on decoded length instead.
                long rowCountsLength = (long)this.header.Height * this.header.Channels * 2L;
                if (rowCountsLength > this.stream.Length - this.stream.Position)
                {
                    throw new InvalidDataException("Row byte counts exceed the data.");
                }
                this.stream.Position += rowCountsLength;
            }
            int rowLength = 0;
            // Depths other than 1, 8 and 16 leave rowLength at 0, so every channel array is empty.
            if (this.header.Depth == 1 || this.header.Depth == 8)
            {
                rowLength = this.header.Width;
            }
            else
            {
                if (this.header.Depth == 16)
                {
                    if (this.header.Width * 2L > int.MaxValue)
                    {
                        throw new InvalidDataException("Image dimensions are too large.");
                    }
                    rowLength = this.header.Width * 2;
                }
            }
            long channelLength = (long)this.header.Height * rowLength;
            if (channelLength > int.MaxValue)
            {
                throw new InvalidDataException("Image dimensions are too large.");
            }
            for (int i = 0; i < this.header.Channels; i++)
            {
                this.channels[i] = new byte[(int)channelLength];
                if (this.compression == 1)
                {
                    for (int j = 0; j < this.header.Height; j++)
                    {
                        this.DecodeRow(this.channels[i], j * rowLength, rowLength);
                    }
                }
                else
                {
                    // Compression values other than 0 and 1 leave the channels zero-filled.
                    if (this.compression == 0)
                    {
                        this.stream.Read(this.channels[i], 0, this.channels[i].Length);
                    }
                }
            }
        }

        private void DecodeRow(byte[] target, int offset, int length)
        {
            int done = 0;
            while (done < length)
            {
                byte[] head = new byte[1];
                this.stream.Read(head, 0, 1);
                int count = head[0];
                // A header above 128 gives a run of 257 - n copies of the next byte (253 gives 4);
                // below 128, n + 1 literal bytes follow; exactly 128 reads nothing more.
                if (count > 128)
                {
                    count = 255 - count;
                    byte[] value = new byte[1];
                    this.stream.Read(value, 0, 1);
                    for (int i = 0; i < count + 2; i++)
                    {
                        // Bytes that would land past the end of target are dropped.
                        if (offset + done < target.Length)
                        {
                            target[offset + done] = value[0];
                            done++;
                        }
                    }
                }
                else
                {
                    if (count < 128)
                    {
                        count++;
                        for (int j = 0; j < count; j++)
                        {
                            if (offset + done < target.Length)
                            {
                                byte[] value = new byte[1];
                                this.stream.Read(value, 0, 1);
                                target[offset + done] = value[0];
                                done++;
                            }
                        }
                    }
                }
            }
        }

        public unsafe System.Drawing.Image ToBitmap()
        {
            Bitmap bitmap = new Bitmap(this.header.Width, this.header.Height, PixelFormat.Format32bppArgb);
            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            IntPtr scan = bitmapData.Scan0;
            byte* ptr = (byte*)scan.ToPointer();
            for (int i = 0; i < bitmap.Height; i++)
            {
                // index counts pixels in row-major order; GetPixel scales it for 16-bit depth.
                int rowStart = i * bitmap.Width;
                Rgba32* ptr2 = (Rgba32*)ptr;
                for (int j = 0; j < bitmap.Width; j++)
                {
                    int index = rowStart + j;
                    Color color = this.GetPixel(index);
                    ptr2->Alpha = 255;
                    ptr2->Red = color.R;
                    ptr2->Green = color.G;
                    ptr2->Blue = color.B;
                    ptr2++;
                }
                // Rows are Stride bytes apart, which can exceed width times four, so each row
                // restarts from the row pointer.
                ptr += bitmapData.Stride;
            }
            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }

        private System.Drawing.Color GetPixel(int index)
        {
            System.Drawing.Color result = default(System.Drawing.Color);
            // A sample of 16 bits takes two bytes, the high one first.
            index *= this.header.Depth == 16 ? 2 : 1;
            // Only RGB mode yields a color; other modes return the default, which ToBitmap writes
            // as opaque black. In a 10-pixel-wide 16-bit image, pixel 3 of row 2 has index 23 and
            // reads byte 46 of each channel.
            if (this.header.ColorMode == ScanPhase.Rgb)
            {
                result = System.Drawing.Color.FromArgb(this.channels[0][index], this.channels[1][index], this.channels[2][index]);
            }
            return result;
        }

        private unsafe short ReadInt16()
        {
            short result = 0;
            byte[] bytes = new byte[2];
            this.stream.Read(bytes, 0, 2);
            result = BitConverter.ToInt16(bytes, 0);
            // Big-endian read on little-endian machines, as in ReadInt32 below.
            this.ReverseBytes((byte*)(&result), 2);
            return result;
        }

        private unsafe int ReadInt32()
        {
            int result = 0;
            byte[] bytes = new byte[4];
            this.stream.Read(bytes, 0, bytes.Length);
            result = BitConverter.ToInt32(bytes, 0);
            this.ReverseBytes((byte*)(&result), 4);
            return result;
        }

        private unsafe void ReverseBytes(byte* pByte, int length)
        {
            for (int i = 0; i < length / 2; i++)
            {
                byte b = pByte[i];
                pByte[i] = *(pByte - i + length - 1);
                *(pByte - i + length - 1) = b;
            }
        }
    }
}
