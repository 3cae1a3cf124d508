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
    /// File-system scans of FAT volumes, run as NormalFilesScanner runs a scanner, walked as
    /// Layout.ProgressTracker walks the results, and read through DataSource as the save reads them.
    /// </summary>
    public class FatScanTests
    {
        /// <summary>
        /// The volume of the given file system on a drive or image; the stand-in's drives are
        /// listed first, so that their volume letters are those the other tests know.
        /// </summary>
        private static string Volume(string device, string fileSystem)
        {
            TestImages.Folder.ToString();
            new PhysicalDrive();
            PhysicalDrive.AddDrive(device);
            SortedList volumes = (SortedList) DiskImage.Volumes[device];
            return (string) volumes.GetKey(volumes.IndexOfValue(volumes.Values.Cast<DiskImage.ImageHeader>().First(header => header.fileSystem == fileSystem)));
        }

        private static Dictionary<string, ScanBase.FileRecord> Scan(ScanBase scanner)
        {
            scanner.ConfigureProgress(false, "");
            scanner.SetStage(ScanBase.ScanStage.Idle);
            scanner.BindControls(new TextBox(), new TextBox(), new TextBox(), new TextBox(), new TextBox(), new TextBox(), new Label(), new ProgressBar());
            scanner.Finish();
            Dictionary<string, ScanBase.FileRecord> found = new Dictionary<string, ScanBase.FileRecord>();
            Walk(scanner, scanner.firstFolderId, "", found);
            return found;
        }

        private static void Walk(ScanBase scanner, uint folderId, string path, Dictionary<string, ScanBase.FileRecord> found)
        {
            foreach (ScanBase.FileRecord record in scanner.progress.FindEntries(folderId, true))
            {
                found.Add(path + "/" + record.fileName, record);
                if (record.itemType == "Folder")
                {
                    Walk(scanner, record.recordId, path + "/" + record.fileName, found);
                }
            }
        }

        /// <summary>
        /// A found file's data as FileSaveJob.SaveItemFromSource writes it.
        /// </summary>
        private static byte[] Saved(ScanBase scanner, ScanBase.FileRecord record)
        {
            return new DataSource(scanner, record).ReadBytes((int) record.size) ?? new byte[record.size];
        }

        private static byte[] Known(string name)
        {
            return File.ReadAllBytes(TestImages.PathOf(name));
        }

        private static bool Deleted(ScanBase.FileRecord record)
        {
            return (record.attributes & ScanBase.FlagBit4) != 0;
        }

        /// <summary>
        /// The FAT16 partition of the made disk: its files and folders, the deleted ones marked (an
        /// 8.3 name has lost its first letter), with their sizes; the chosen types exported into
        /// the file list under their folders, and every file saved identical.
        /// </summary>
        [Fact]
        public void Fat16PartitionListsItsFilesDeletedOnesTooAndSavesThemWhole()
        {
            new CarvingTests();
            CarvingTests.ChooseTypes("JPG", "PNG", "BMP");
            string volume = Volume("PhysicalDrive0", "FAT16");
            ScanBase scanner = new FatScanner(volume, "PhysicalDrive0", false);
            Dictionary<string, ScanBase.FileRecord> found = Scan(scanner);
            FileList files = new FileList();
            new Layout.ProgressTracker(scanner, files, volume).StartExport();

            Assert.Equal(new[] { "/DCIM", "/DCIM/photo1.jpg", "/PathUnknown", "/_hoto3.bmp", "/_otes.txt", "/photo2.png" }, found.Keys.OrderBy(name => name, StringComparer.Ordinal));
            Assert.Equal("Folder", found["/DCIM"].itemType);
            string[] names = { "/DCIM/photo1.jpg", "/photo2.png", "/_hoto3.bmp", "/_otes.txt" };
            string[] known = { "photo1.jpg", "photo2.png", "photo3.bmp", "notes.txt" };
            Assert.Equal(new[] { false, false, true, true }, names.Select(name => Deleted(found[name])));
            Assert.Equal(known.Select(name => (ulong) Known(name).Length), names.Select(name => found[name].size));
            Assert.Equal(known.Select(Known), names.Select(name => Saved(scanner, found[name])));
            List<RecoveredItem> items = files.ToEntryList().OrderBy(item => item.Path).ToList();
            Assert.Equal(new[] { "_hoto3.bmp|" + volume, "photo1.jpg|" + volume + "\\DCIM", "photo2.png|" + volume }, items.Select(item => item.Path + "|" + item.Name));
            Assert.Equal(new[] { "photo3.bmp", "photo1.jpg", "photo2.png" }.Select(Known), items.Select(item => Saved(scanner, (ScanBase.FileRecord) item.Source)));
        }

        [Fact]
        public void Fat32LongNamesFoldersAndDeletedOnesAreFoundAndSavedWhole()
        {
            string image = TestImages.PathOf("fat32.img");
            string volume = Volume(image, "FAT32");
            Dictionary<string, ScanBase.FileRecord> found = Scan(new Fat32Scanner(volume, image, false));

            Assert.Equal(new[] { "/A rather long notes file name.txt", "/Camera Roll", "/Camera Roll/Summer holiday.jpg", "/Old", "/Old/_hoto3.bmp", "/PathUnknown", "/photo2.png" }, found.Keys.OrderBy(name => name, StringComparer.Ordinal));
            Assert.Equal(new[] { true, false, false, true, true, false }, new[] { "/A rather long notes file name.txt", "/Camera Roll", "/Camera Roll/Summer holiday.jpg", "/Old", "/Old/_hoto3.bmp", "/photo2.png" }.Select(name => Deleted(found[name])));
            // Read as a loaded session reads them: by a new scanner of the volume, which has not
            // scanned.
            Fat32Scanner reader = new Fat32Scanner(volume, image, false);
            Assert.Equal(Known("photo1.jpg"), Saved(reader, found["/Camera Roll/Summer holiday.jpg"]));
            Assert.Equal(Known("photo2.png"), Saved(reader, found["/photo2.png"]));
            Assert.Equal(Known("notes.txt"), Saved(reader, found["/A rather long notes file name.txt"]));
            Assert.Equal(Known("photo3.bmp"), Saved(reader, found["/Old/_hoto3.bmp"]));
        }

        [Fact]
        public void Fat12ChainsAcrossPiecesAndFoldersOfManyClustersAreFollowed()
        {
            string image = TestImages.PathOf("fat12.img");
            FatScanner scanner = new FatScanner(Volume(image, "FAT12"), image, false);
            Dictionary<string, ScanBase.FileRecord> found = Scan(scanner);

            // photo2.png lies in two pieces, found through 12-bit FAT entries.
            Assert.Equal(Known("photo2.png"), Saved(scanner, found["/photo2.png"]));
            Assert.Equal(Known("photo1.jpg"), Saved(scanner, found["/photo1.jpg"]));
            // The deleted folder OLD had the first cluster of "New folder", whose entry comes after
            // it: the folder is read whole, to the name that starts in its first cluster and ends
            // in its second.
            string[] copies = new[] { "one", "two", "three" }.Select(n => "/New folder/The notes copied once more, this time as copy number " + n + ".txt").ToArray();
            Assert.Equal(copies.OrderBy(name => name), found.Keys.Where(name => name.StartsWith("/New folder/")).OrderBy(name => name));
            Assert.All(copies, name => Assert.Equal(Known("notes.txt"), Saved(scanner, found[name])));
            Assert.DoesNotContain("/OLD", found.Keys);
        }

        /// <summary>
        /// A copy of fat12.img with a change made, and its FAT12 volume.
        /// </summary>
        private static FatScanner Changed(string name, Action<byte[]> change)
        {
            string image = Path.Combine(TestImages.Folder, name);
            byte[] disk = File.ReadAllBytes(TestImages.PathOf("fat12.img"));
            change(disk);
            File.WriteAllBytes(image, disk);
            return new FatScanner(Volume(image, "FAT12"), image, false);
        }

        [Fact]
        public void DamagedBootSectorGivesAnEmptyScan()
        {
            FatScanner scanner = Changed("fat12-boot.img", disk => disk[2048 * 512 + 13] = 0);

            Assert.Equal(new[] { "/PathUnknown" }, Scan(scanner).Keys);
        }

        [Fact]
        public void LongNameWhoseChecksumIsNotThatOfItsShortEntryGivesWayToTheShortName()
        {
            byte[] part = System.Text.Encoding.Unicode.GetBytes("New f");
            FatScanner scanner = Changed("fat12-checksum.img", disk =>
            {
                int at = Enumerable.Range(2048 * 512, disk.Length - 2048 * 512).First(i => disk.Skip(i).Take(part.Length).SequenceEqual(part)) - 1;
                disk[at + 13] ^= 0xFF;
            });

            Assert.Equal(3, Scan(scanner).Keys.Count(name => name.StartsWith("/NEWFOL~1/")));
        }
    }
}
