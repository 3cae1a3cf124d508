using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using App.Recovery;
using FileModes;
using Recovery.PhysicalMedia;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// A ReiserFS partition made by mkreiserfs, whose tree the fixture then writes from the on-disk
    /// format (nothing writes files into ReiserFS without mounting it): an internal root over two
    /// leaves with live files and folders (a file's items in both), a folder that nothing names,
    /// and a leaf outside the tree (twice, as in a journal) with a deleted file and older copies of
    /// live objects. Scanned once as the main window does.
    /// </summary>
    public class ReiserImage : IDisposable
    {
        private const int BlockSize = 4096;
        public const uint Accessed = 1000000000, Modified = 1100000000, Created = 1200000000;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "reiser-tests-" + Guid.NewGuid().ToString("N"));
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        internal readonly Dictionary<string, ScanBase.FileRecord> Found = new Dictionary<string, ScanBase.FileRecord>();
        internal ReiserTreeScanner Scanner;
        public string Volume, Device;

        public ReiserImage()
        {
            Directory.CreateDirectory(this.Folder);
            string part = Path.Combine(this.Folder, "part.img");
            File.WriteAllBytes(part, new byte[2048 * BlockSize]);
            Process make = Process.Start(new ProcessStartInfo("mkreiserfs", "-f -q -b 4096 -s 513 \"" + part + "\"") { UseShellExecute = false, RedirectStandardError = true });
            make.StandardError.ReadToEnd();
            make.WaitForExit();
            Assert.Equal(0, make.ExitCode);
            byte[] fs = File.ReadAllBytes(part);
            Assert.Equal(531, BitConverter.ToInt32(fs, 65536 + 8));   // the root block mkreiserfs chose
            BitConverter.GetBytes((ushort) 3).CopyTo(fs, 65536 + 68); // tree height: internal root

            Random random = new Random(5);
            byte[] photo = new byte[640 * BlockSize - 1000];
            random.NextBytes(photo);
            Array.Clear(photo, 3 * BlockSize, BlockSize);             // pointer 3 is a hole, and
            fs[603 * BlockSize] = 0xEE;                               // not the block that would follow
            byte[] notes = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("tail only ", 10)));
            byte[] report = new byte[2 * BlockSize + 300];
            random.NextBytes(report);
            byte[] gone = Encoding.ASCII.GetBytes("deleted, but its leaf is still on the disk......");
            byte[] lost = Encoding.ASCII.GetBytes("in a folder unnamed");
            this.Files["\\photo.jpg"] = photo;
            this.Files["\\notes.txt"] = notes;
            this.Files["\\docs\\report.bin"] = report;
            this.Files["\\gone.txt"] = gone;
            this.Files["\\PathUnknown\\[000032]\\lost.txt"] = lost;

            uint[] photoBlocks = Enumerable.Range(600, 640).Select(b => b == 603 ? 0u : (uint) b).ToArray();
            for (int i = 0; i < 640; i++)
            {
                if (photoBlocks[i] != 0)
                {
                    Buffer.BlockCopy(photo, i * BlockSize, fs, (int) photoBlocks[i] * BlockSize, Math.Min(BlockSize, photo.Length - i * BlockSize));
                }
            }
            Buffer.BlockCopy(report, 0, fs, 1300 * BlockSize, 2 * BlockSize);

            byte[] leafB;
            Put(fs, 532, Leaf(
                Stat(1, 2, 0x41ED, 0), Dir(1, 2, ".", 2, "..", 1, "photo.jpg", 5, "notes.txt", 6, "docs", 7),
                Stat(2, 5, 0x81A4, photo.Length)));
            Put(fs, 533, leafB = Leaf(
                Body(2, 5, 1, 1, photoBlocks.SelectMany(BitConverter.GetBytes).ToArray()),
                Stat(2, 6, 0x81A4, notes.Length), Body(2, 6, 1, 2, notes),
                Stat(2, 7, 0x41ED, 0), Dir(2, 7, ".", 7, "..", 2, "report.bin", 8),
                Stat(7, 8, 0x81A4, report.Length), Body(7, 8, 1, 1, BitConverter.GetBytes(1300).Concat(BitConverter.GetBytes(1301)).ToArray()),
                Body(7, 8, 2 * BlockSize + 1, 2, report.Skip(2 * BlockSize).ToArray()),
                Dir(49, 50, ".", 50, "..", 49, "lost.txt", 51),
                Stat(50, 51, 0x81A4, lost.Length), Body(50, 51, 1, 2, lost)));
            byte[] stale;
            Put(fs, 534, stale = Leaf(
                Dir(1, 2, ".", 2, "..", 1, "old-notes.txt", 6, "gone.txt", 9),
                Stat(2, 6, 0x81A4, 5), Body(2, 6, 1, 2, Encoding.ASCII.GetBytes("older")),
                Stat(2, 9, 0x81A4, gone.Length), Body(2, 9, 1, 2, gone)));
            Put(fs, 535, stale);                                      // as the journal keeps copies
            byte[] root = new byte[BlockSize];
            BitConverter.GetBytes((ushort) 2).CopyTo(root, 0);
            BitConverter.GetBytes((ushort) 1).CopyTo(root, 2);
            BitConverter.GetBytes((ushort) (BlockSize - 24 - 16 - 16)).CopyTo(root, 4);
            Buffer.BlockCopy(leafB, 24, root, 24, 16);                // the first key of the right leaf
            BitConverter.GetBytes(532).CopyTo(root, 40);
            BitConverter.GetBytes(533).CopyTo(root, 48);
            Put(fs, 531, root);

            byte[] disk = new byte[2048 * 512 + fs.Length];
            disk[0x1BE + 4] = 0x83;
            BitConverter.GetBytes(2048).CopyTo(disk, 0x1BE + 8);
            BitConverter.GetBytes(fs.Length / 512).CopyTo(disk, 0x1BE + 12);
            disk[510] = 0x55;
            disk[511] = 0xAA;
            fs.CopyTo(disk, 2048 * 512);
            string path = this.Device = Path.Combine(this.Folder, "disk.img");
            File.WriteAllBytes(path, disk);

            // As the main window: the volume of the added image (the stand-in's drives listed first,
            // so that their volume letters stay those the other tests know), the scanner the factory
            // makes for it, then NormalFilesScanner's calls and the export's walk from firstFolderId.
            TestImages.Folder.ToString();
            new PhysicalDrive();
            PhysicalDrive.AddDrive(path);
            string volume = this.Volume = (string) ((SortedList) DiskImage.Volumes[path]).GetKey(0);
            Assert.Equal("REISERFS", DiskImage.GetHeader(volume, path).fileSystem);
            this.Scanner = new ReiserTreeScanner(volume, path, false);
            this.Scanner.ConfigureProgress(false, "");
            this.Scanner.SetStage(ScanBase.ScanStage.Idle);
            this.Scanner.BindControls(new TextBox(), new TextBox(), new TextBox(), new TextBox(), new TextBox(), new TextBox(), new Label(), new ProgressBar());
            this.Scanner.Finish();
            this.Export(this.Scanner.firstFolderId, "");
        }

        private void Export(uint folderId, string path)
        {
            foreach (ScanBase.FileRecord record in this.Scanner.progress.FindEntries(folderId, true))
            {
                if (record.itemType == "Folder")
                {
                    this.Export(record.recordId, path + "\\" + record.fileName);
                }
                else
                {
                    this.Found.Add(path + "\\" + record.fileName, record);
                }
            }
        }

        public void Dispose()
        {
            PhysicalDrive.Drives.Remove(this.Device);
            DiskImage.Volumes.Remove(this.Device);
            Directory.Delete(this.Folder, true);
        }

        private static void Put(byte[] fs, int block, byte[] data)
        {
            data.CopyTo(fs, block * BlockSize);
        }

        private static byte[] Key(uint dirId, uint objectId, ulong offset, int type)
        {
            return BitConverter.GetBytes(dirId).Concat(BitConverter.GetBytes(objectId)).Concat(BitConverter.GetBytes(offset | ((ulong) type << 60))).ToArray();
        }

        /// <summary>An item: key, entry count, key format, body.</summary>
        private static object[] Item(byte[] key, int count, int version, byte[] body)
        {
            return new object[] { key, count, version, body };
        }

        private static object[] Stat(uint dirId, uint objectId, int mode, long size)
        {
            byte[] stat = new byte[44];
            BitConverter.GetBytes((ushort) mode).CopyTo(stat, 0);
            BitConverter.GetBytes(1).CopyTo(stat, 4);
            BitConverter.GetBytes(size).CopyTo(stat, 8);
            BitConverter.GetBytes(Accessed).CopyTo(stat, 24);
            BitConverter.GetBytes(Modified).CopyTo(stat, 28);
            BitConverter.GetBytes(Created).CopyTo(stat, 32);
            return Item(Key(dirId, objectId, 0, 0), 0, 1, stat);
        }

        /// <summary>File data from offset (1-based): type 1 block numbers, 2 the bytes themselves.</summary>
        private static object[] Body(uint dirId, uint objectId, long offset, int type, byte[] data)
        {
            return Item(Key(dirId, objectId, (ulong) offset, type), 0, 1, data.Concat(new byte[(8 - data.Length % 8) % 8]).ToArray());
        }

        /// <summary>A directory item (3.5 key, uniqueness 500) of name, object id pairs.</summary>
        private static object[] Dir(uint dirId, uint objectId, params object[] entries)
        {
            int count = entries.Length / 2;
            byte[][] names = Enumerable.Range(0, count).Select(i => Encoding.ASCII.GetBytes((string) entries[2 * i]).Concat(new byte[8]).Take(((string) entries[2 * i]).Length + 7 & ~7).ToArray()).ToArray();
            byte[] body = new byte[16 * count + names.Sum(name => name.Length)];
            int location = body.Length;
            for (int i = 0; i < count; i++)
            {
                location -= names[i].Length;
                names[i].CopyTo(body, location);
                BitConverter.GetBytes(i < 2 ? i + 1 : 128 * i).CopyTo(body, 16 * i);
                BitConverter.GetBytes(i == 1 ? 0 : objectId).CopyTo(body, 16 * i + 4);
                BitConverter.GetBytes((int) entries[2 * i + 1]).CopyTo(body, 16 * i + 8);
                BitConverter.GetBytes((ushort) location).CopyTo(body, 16 * i + 12);
                BitConverter.GetBytes((ushort) 4).CopyTo(body, 16 * i + 14);
            }
            byte[] key = BitConverter.GetBytes(dirId).Concat(BitConverter.GetBytes(objectId)).Concat(BitConverter.GetBytes(1)).Concat(BitConverter.GetBytes(500)).ToArray();
            return Item(key, count, 0, body);
        }

        /// <summary>A leaf: block head, item heads, bodies packed from the end of the block.</summary>
        private static byte[] Leaf(params object[][] items)
        {
            byte[] leaf = new byte[BlockSize];
            int location = BlockSize;
            for (int i = 0; i < items.Length; i++)
            {
                byte[] body = (byte[]) items[i][3];
                location -= body.Length;
                body.CopyTo(leaf, location);
                int head = 24 + 24 * i;
                ((byte[]) items[i][0]).CopyTo(leaf, head);
                BitConverter.GetBytes((ushort) (int) items[i][1]).CopyTo(leaf, head + 16);
                BitConverter.GetBytes((ushort) body.Length).CopyTo(leaf, head + 18);
                BitConverter.GetBytes((ushort) location).CopyTo(leaf, head + 20);
                BitConverter.GetBytes((ushort) (int) items[i][2]).CopyTo(leaf, head + 22);
            }
            BitConverter.GetBytes((ushort) 1).CopyTo(leaf, 0);
            BitConverter.GetBytes((ushort) items.Length).CopyTo(leaf, 2);
            BitConverter.GetBytes((ushort) (location - 24 - 24 * items.Length)).CopyTo(leaf, 4);
            return leaf;
        }
    }

    public class ReiserScanTests : IClassFixture<ReiserImage>
    {
        private readonly ReiserImage image;

        public ReiserScanTests(ReiserImage image)
        {
            this.image = image;
        }

        /// <summary>
        /// The file's data read through Layout.DataSource as the save reads it: in pieces of at most
        /// 2 MiB.
        /// </summary>
        private byte[] Saved(ScanBase.FileRecord record, ScanBase scanner = null)
        {
            Layout.DataSource source = new Layout.DataSource(scanner ?? this.image.Scanner, record);
            MemoryStream saved = new MemoryStream();
            for (long written = 0; written < (long) record.size; written += 2097152)
            {
                byte[] piece = source.ReadBytes((int) Math.Min(2097152L, (long) record.size - written));
                saved.Write(piece, 0, piece.Length);
            }
            return saved.ToArray();
        }

        [Fact]
        public void FilesAreFoundWithNamesAndSizesAndSavedIdentical()
        {
            foreach (string name in new[] { "\\photo.jpg", "\\notes.txt", "\\docs\\report.bin" })
            {
                ScanBase.FileRecord record = this.image.Found[name];
                Assert.Equal((ulong) this.image.Files[name].Length, record.size);
                Assert.Equal(this.image.Files[name], this.Saved(record));
            }
        }

        [Fact]
        public void FileOfAnUnnamedFolderIsExportedUnderPathUnknown()
        {
            Assert.Equal(this.image.Files.Keys.OrderBy(name => name), this.image.Found.Keys.OrderBy(name => name));
            string lost = "\\PathUnknown\\[000032]\\lost.txt";
            Assert.Equal(this.image.Files[lost], this.Saved(this.image.Found[lost]));
        }

        /// <summary>
        /// A loaded session reads its files through a new scanner of the volume, which has not
        /// scanned.
        /// </summary>
        [Fact]
        public void FilesAreReadByANewScannerAsForALoadedSession()
        {
            ReiserTreeScanner reader = new ReiserTreeScanner(this.image.Volume, this.image.Device, false);
            foreach (string name in new[] { "\\photo.jpg", "\\docs\\report.bin", "\\gone.txt" })
            {
                Assert.Equal(this.image.Files[name], this.Saved(this.image.Found[name], reader));
            }
        }

        [Fact]
        public void TimesAreTheStatDataTimes()
        {
            ScanBase.FileRecord record = this.image.Found["\\docs\\report.bin"];
            DateTime epoch = new DateTime(1970, 1, 1);
            Assert.Equal(epoch.AddSeconds(ReiserImage.Modified), record.modified);
            Assert.Equal(epoch.AddSeconds(ReiserImage.Accessed), record.accessed);
            Assert.Equal(epoch.AddSeconds(ReiserImage.Created), record.created);
        }

        [Fact]
        public void LeafOutsideTheTreeGivesDeletedFilesButNotOlderCopies()
        {
            Assert.Equal("deleted, but its leaf is still on the disk......", Encoding.ASCII.GetString(this.Saved(this.image.Found["\\gone.txt"])));
            Assert.Equal(this.image.Files["\\notes.txt"], this.Saved(this.image.Found["\\notes.txt"]));
            Assert.DoesNotContain(this.image.Found.Keys, name => name.Contains("old-notes"));
        }
    }
}
