using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Recovery;
using FileModes;
using Layout;
using NtfsRecovery;
using Recovery.PhysicalMedia;
using Scanning;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// The file-system scan of the NTFS partition of the made MBR image (sector 10240), driven as
    /// NormalFilesScanner drives it, and its files read back through DataSource as the save reads them.
    /// </summary>
    public class NtfsScanTests
    {
        private const long NtfsStart = 10240;
        private static readonly string[] Deleted = { "notes.txt", "photo3.bmp" };

        public NtfsScanTests()
        {
            new CarvingTests();
            CarvingTests.ChooseTypes("JPG", "PNG", "BMP");
        }

        private static string VolumeOf(string device)
        {
            SortedList volumes = (SortedList) DiskImage.Volumes[device];
            return (string) volumes.GetKey(volumes.IndexOfValue(volumes.Values.Cast<DiskImage.ImageHeader>().First(v => v.firstSector == NtfsStart)));
        }

        /// <summary>
        /// The scan as NormalFilesScanner runs it, then the export of the chosen types into files.
        /// </summary>
        private static MftRecoveryScanner Scan(string device, out FileList files)
        {
            string volume = VolumeOf(device);
            MftRecoveryScanner scanner = new MftRecoveryScanner(volume, device, false);
            scanner.ConfigureProgress(false, "");
            scanner.SetStage(ScanBase.ScanStage.Idle);
            scanner.BindControls(new TextBox(), new TextBox(), new TextBox(), new TextBox(), new TextBox(), new TextBox(), new Label(), new ProgressBar());
            scanner.Finish();
            files = new FileList();
            new Layout.ProgressTracker(scanner, files, volume).StartExport();
            return scanner;
        }

        private static byte[] Read(ScanBase scanner, object record)
        {
            DataSource source = new DataSource(scanner, record);
            return source.ReadBytes((int) source.Length());
        }

        /// <summary>
        /// All four known files in the root folder (MFT record 5) with their sizes, the deleted ones
        /// marked, the chosen types exported under the volume, and every file read back identical.
        /// </summary>
        private static MftRecoveryScanner AssertFound(string device)
        {
            FileList files;
            MftRecoveryScanner scanner = Scan(device, out files);
            Dictionary<string, ScanBase.FileRecord> root = scanner.progress.FindEntries(5, true).Cast<ScanBase.FileRecord>().ToDictionary(r => r.fileName);
            foreach (string name in new[] { "notes.txt", "photo1.jpg", "photo2.png", "photo3.bmp" })
            {
                byte[] original = File.ReadAllBytes(TestImages.PathOf(name));
                ScanBase.FileRecord record = root[name];
                Assert.Equal(new object[] { (ulong) original.Length, Deleted.Contains(name) }, new object[] { record.size, (record.attributes & ScanBase.FlagBit4) != 0 });
                Assert.Equal(original, Read(scanner, record));
            }
            Assert.Equal("Folder", root["$Extend"].itemType);
            List<RecoveredItem> items = files.ToEntryList();
            Assert.Equal(new[] { "photo1.jpg", "photo2.png", "photo3.bmp" }, items.Select(i => i.Path).OrderBy(p => p));
            Assert.True(items.All(i => i.Name == VolumeOf(device)));
            foreach (RecoveredItem item in items)
            {
                Assert.Equal(File.ReadAllBytes(TestImages.PathOf(item.Path)), Read(scanner, item.Source));
            }
            return scanner;
        }

        [Fact]
        public void FilesOfThePartitionAreFoundDeletedOnesIncludedAndReadBackIdentical()
        {
            AssertFound("PhysicalDrive0");
        }

        /// <summary>
        /// A copy of the made disk beside it, changed by change(image, first byte of the MFT, bytes of
        /// a record), listed as a drive (so it stays for the run, as listed drives do).
        /// </summary>
        private static string Damaged(string name, Action<byte[], long, int> change)
        {
            byte[] image = File.ReadAllBytes(TestImages.PathOf("PhysicalDrive0.img"));
            long volume = NtfsStart * 512;
            long mft = BitConverter.ToInt64(image, (int) volume + 48) * image[volume + 13] * 512 + volume;
            change(image, mft, 1 << -(sbyte) image[volume + 64]);
            string path = TestImages.PathOf("ntfs-" + name);
            File.WriteAllBytes(path, image);
            PhysicalDrive.AddDrive(path);
            return path;
        }

        /// <summary>
        /// Only a boot sector gives the clusters a record (-10: 2^10 bytes), so here the backup's.
        /// </summary>
        [Fact]
        public void DamagedBootSectorIsReplacedByItsBackupAtTheLastSector()
        {
            MftRecoveryScanner scanner = AssertFound(Damaged("boot.img", (image, mft, size) => Array.Clear(image, (int) NtfsStart * 512, 512)));
            Assert.Equal(-10, scanner.bootSector.clustersPerRecord);
        }

        [Fact]
        public void WithoutBootSectorsAndMftRecordZeroTheMftIsFoundThroughItsMirror()
        {
            string path = Damaged("mirror.img", (image, mft, size) =>
            {
                Array.Clear(image, (int) NtfsStart * 512, 512);
                Array.Clear(image, (int) (NtfsStart + 8191) * 512, 512);
                Array.Clear(image, (int) mft, 4);
            });
            AssertFound(path);
            DiskImage.ImageHeader header = DiskImage.GetHeader(VolumeOf(path), path);
            Assert.Equal(new object[] { true, 4UL, (byte) 8 }, new object[] { header.bootSector.isValid, header.bootSector.mftStartCluster, header.bootSector.sectorsPerCluster });
        }

        /// <summary>
        /// The MFT (19 clusters at cluster 4) cut in two runs, the second (from record 64, the known
        /// files) moved to cluster 1000: a record in the first cluster of a later run is read there.
        /// </summary>
        [Fact]
        public void RecordsAtTheStartOfALaterMftRunAreReadFromThatRun()
        {
            AssertFound(Damaged("runs.img", (image, mft, size) =>
            {
                Array.Copy(image, mft + 16 * 4096, image, NtfsStart * 512 + 1000 * 4096, 3 * 4096);
                Array.Clear(image, (int) mft + 16 * 4096, 3 * 4096);
                int data = Attributes(image, (int) mft).Single(at => image[at] == 0x80);
                new byte[] { 0x11, 0x10, 0x04, 0x21, 0x03, 0xE4, 0x03, 0x00 }.CopyTo(image, data + BitConverter.ToUInt16(image, data + 32));
            }));
        }

        /// <summary>
        /// notes.txt's folder made record 8, which the root's index lists as a 0-byte file ($BadClus):
        /// no folder of that number is known, so it is placed under PathUnknown by its number.
        /// </summary>
        [Fact]
        public void FileWhoseFolderNumberNowNamesAnEmptyFileIsListedUnderPathUnknown()
        {
            FileList files;
            MftRecoveryScanner scanner = Scan(Damaged("orphan.img", (image, mft, size) =>
            {
                int name = Attributes(image, (int) mft + 67 * size).Single(at => image[at] == 0x30);
                BitConverter.GetBytes(8L).CopyTo(image, name + BitConverter.ToUInt16(image, name + 20));
            }), out files);
            ScanBase.FileRecord folder = scanner.progress.FindEntries(13, true).Cast<ScanBase.FileRecord>().Single(r => r.recordId == 8);
            Assert.Equal(new object[] { "[000008]", "Folder" }, new object[] { folder.fileName, folder.itemType });
            Assert.Equal("notes.txt", scanner.progress.FindEntries(8, true).Cast<ScanBase.FileRecord>().Single().fileName);
        }

        /// <summary>
        /// notes.txt's name in its record begun with two Korean letters: the name is read as it stands.
        /// </summary>
        [Fact]
        public void KoreanNameIsReadAsItStands()
        {
            FileList files;
            MftRecoveryScanner scanner = Scan(Damaged("korean.img", (image, mft, size) =>
            {
                int name = Attributes(image, (int) mft + 67 * size).Single(at => image[at] == 0x30);
                System.Text.Encoding.Unicode.GetBytes("\uB178\uD2B8").CopyTo(image, name + BitConverter.ToUInt16(image, name + 20) + 66);
            }), out files);
            Assert.Contains("\uB178\uD2B8tes.txt", scanner.progress.FindEntries(5, true).Cast<ScanBase.FileRecord>().Select(r => r.fileName));
        }

        private static List<int> Attributes(byte[] image, int record)
        {
            List<int> attributes = new List<int>();
            for (int at = record + BitConverter.ToUInt16(image, record + 20); BitConverter.ToUInt32(image, at) != 0xFFFFFFFF; at += BitConverter.ToInt32(image, at + 4))
            {
                attributes.Add(at);
            }
            return attributes;
        }

        /// <summary>
        /// photo2.png's $DATA moved to the free MFT record 30, and an $ATTRIBUTE_LIST naming it put
        /// in its place in record 65: the size and data come from the extension record.
        /// </summary>
        [Fact]
        public void DataInAnExtensionRecordGivesTheFilesSizeAndData()
        {
            AssertFound(Damaged("list.img", (image, mft, size) =>
            {
                int baseAt = (int) mft + 65 * size, extensionAt = (int) mft + 30 * size;
                Fixups(image, baseAt, false);
                Fixups(image, extensionAt, false);
                List<byte[]> attributes = Attributes(image, baseAt).Select(at => image.Skip(at).Take(BitConverter.ToInt32(image, at + 4)).ToArray()).ToList();
                byte[] data = attributes.Single(a => a[0] == 0x80);
                attributes.Remove(data);
                byte[] list = new byte[24 + 3 * 32];
                BitConverter.GetBytes(0x20).CopyTo(list, 0);
                BitConverter.GetBytes(list.Length).CopyTo(list, 4);
                BitConverter.GetBytes(3 * 32).CopyTo(list, 16);
                list[20] = 24;
                ushort sequence = BitConverter.ToUInt16(image, baseAt + 16);
                int[] types = { 0x10, 0x30, 0x80 };
                for (int i = 0; i < 3; i++)
                {
                    BitConverter.GetBytes(types[i]).CopyTo(list, 24 + 32 * i);
                    BitConverter.GetBytes((short) 32).CopyTo(list, 28 + 32 * i);
                    list[30 + 32 * i + 1] = 26;
                    BitConverter.GetBytes((types[i] == 0x80 ? 30L : 65L) | (long) sequence << 48).CopyTo(list, 40 + 32 * i);
                }
                attributes.Insert(1, list);
                WriteAttributes(image, baseAt, size, attributes);
                BitConverter.GetBytes((short) 1).CopyTo(image, extensionAt + 22);
                BitConverter.GetBytes(65L | (long) sequence << 48).CopyTo(image, extensionAt + 32);
                WriteAttributes(image, extensionAt, size, new List<byte[]> { data });
                Fixups(image, baseAt, true);
                Fixups(image, extensionAt, true);
            }));
        }

        private static void WriteAttributes(byte[] image, int record, int size, List<byte[]> attributes)
        {
            int at = record + BitConverter.ToUInt16(image, record + 20);
            Array.Clear(image, at, record + size - at);
            foreach (byte[] attribute in attributes)
            {
                attribute.CopyTo(image, at);
                at += attribute.Length;
            }
            BitConverter.GetBytes(0xFFFFFFFF).CopyTo(image, at);
            BitConverter.GetBytes(at + 8 - record).CopyTo(image, record + 24);
        }

        /// <summary>
        /// Takes the update sequence out of a record's sector ends (apply) or puts it back.
        /// </summary>
        private static void Fixups(byte[] image, int record, bool put)
        {
            int sequence = record + BitConverter.ToUInt16(image, record + 4);
            for (int i = 1; i < BitConverter.ToUInt16(image, record + 6); i++)
            {
                int end = record + i * 512 - 2;
                Array.Copy(image, put ? end : sequence + 2 * i, image, put ? sequence + 2 * i : end, 2);
                if (put)
                {
                    Array.Copy(image, sequence, image, end, 2);
                }
            }
        }
    }
}
