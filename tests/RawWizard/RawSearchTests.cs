/*
 * Tests the raw recovery wizard end to end on generated disk images. Each test first sets the
 * wizard's shared static state: the header store file, the chosen types through the selection
 * form, and the drive through FutureResultsManager. It then runs a search, or feeds sectors
 * straight into FileHeaderSearcher, and reads back the '?'-separated records written to res.dat.
 * The last test skips the search, writes records by hand, and checks how LoadResults and the
 * results tree show them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GallaLor.FileHeaders;
using RawRecoveryWizard;
using Xunit;

namespace Tests.RawWizard
{
    /// <summary>
    /// The raw recovery wizard's search and results tree over the made images (PhysicalDrive1: 16
    /// empty sectors, then photo1.jpg, photo2.png and photo3.bmp one after another). Each test
    /// gets the header store made from the shipped seed, in a folder of its own.
    /// </summary>
    public class RawSearchTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test class instance gives each test its own folder, so res.dat and the
        /// header store never clash between tests.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "rawwizard-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string results;

        public RawSearchTests()
        {
            // Reading Folder builds the images and sets STUB_DRIVES before any wizard code opens a
            // drive.
            TestImages.Folder.ToString();
            Directory.CreateDirectory(this.folder);
            this.results = Path.Combine(this.folder, "res.dat");
            // These are static fields, so every test resets them to its own folder.
            RecoveryWizard.original_headers_file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OriginalHeaders.txt");
            RecoveryWizard.header_storage_manager_file = Path.Combine(this.folder, "HeadersStorage.dat");
            // The seed's lines in Base64, as FileExtensionManager stores them (its
            // Basic_File_Types_Serialization ends on a message box).
            File.WriteAllLines(RecoveryWizard.header_storage_manager_file, File.ReadAllLines(RecoveryWizard.original_headers_file).Select(line => Convert.ToBase64String(Encoding.UTF8.GetBytes(line))));
        }

        /// <summary>
        /// The recursive delete removes res.dat and the header store together.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        /// <summary>
        /// Integer division drops a partial last sector, so a 20,000-byte file counts as 39
        /// sectors.
        /// </summary>
        private static long Sectors(string name)
        {
            return new FileInfo(TestImages.PathOf(name)).Length / 512;
        }

        /// <summary>
        /// Checks only the given types in the selection form and presses its OK button.
        /// </summary>
        private static void ChooseTypes(params string[] extensions)
        {
            // Controls.Find searches child controls recursively, and the [0] index throws if the
            // named control is missing.
            SelectionForm form = new SelectionForm(new ImageList());
            form.Show();
            foreach (ListViewItem item in ((ListView)form.Controls.Find("listView", true)[0]).Items)
            {
                // The match is exact and case-sensitive, and every type not named is unchecked.
                item.Checked = extensions.Contains(item.Text);
            }
            ((Button)form.Controls.Find("ok_btn", true)[0]).PerformClick();
        }

        /// <summary>
        /// Reads a private instance field by name, and a wrong name makes GetField return null, so
        /// the call fails.
        /// </summary>
        private static T Part<T>(RecoveryWizard wizard, string name)
        {
            return (T)typeof(RecoveryWizard).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
        }

        [Fact]
        public void SearchOfThePhotoImageWritesOneRecordPerChosenPhotoAtItsSectors()
        {
            // The constructed object is discarded, so only its constructor's side effects matter
            // here.
            new FutureResultsManager("PhysicalDrive1", "", Environment.MachineName, true);
            ChooseTypes("JPG", "PNG");

            new ProgressClass(this.results).Search_Sectors();

            // The photo starts at sector 16, after sectors 0–15, so with 40 sectors it ends at 55
            // and the PNG starts at 56.
            long jpgEnd = 15 + Sectors("photo1.jpg");
            long pngEnd = jpgEnd + Sectors("photo2.png");
            // Each record holds a leading number, the type, the first sector and the last sector,
            // and BMP is absent because it was not chosen.
            Assert.Equal(new[] { "2?JPG?16?" + jpgEnd, "17?PNG?" + (jpgEnd + 1) + "?" + pngEnd }, File.ReadAllLines(this.results));
            Assert.Equal(2, FileHeaderSearcher.files_counter);
        }

        [Fact]
        public void PartitionSearchNumbersSectorsFromThePartitionStart()
        {
            new FutureResultsManager("PhysicalDrive0", "C:", Environment.MachineName, false);
            ChooseTypes("JPG");

            new ProgressClass(this.results).Search_Sectors();

            string[] record = File.ReadAllLines(this.results).Single().Split('?');
            byte[] first = new byte[512];
            using (FileStream disk = File.OpenRead(TestImages.PathOf("PhysicalDrive0.img")))
            {
                // Adding 2048 to the record's sector locates it on the whole disk, which shows
                // that records count from the partition start.
                disk.Position = (2048 + long.Parse(record[2])) * 512;
                disk.Read(first, 0, 512);
            }
            Assert.Equal(File.ReadAllBytes(TestImages.PathOf("photo1.jpg")).Take(512), first);
        }

        [Fact]
        public void ASearchThatFindsNoHeaderWritesNoRecord()
        {
            new FutureResultsManager();
            ChooseTypes("BMP");
            // The searcher writes through this static writer, so it must be opened before
            // comparisons and closed before reading the file.
            ProgressClass.writer = new StreamWriter(this.results);
            FileHeaderSearcher searcher = new FileHeaderSearcher();
            // A zero-filled buffer stands for each of the 16 empty sectors.
            searcher.buffer = new byte[512];
            for (long sector = 0; sector < 16; sector++)
            {
                searcher.Headers_Footers_Comparison(sector);
            }
            // Closes any open record at sector 16, and with no header found nothing is written.
            searcher.SaveLastRecord(16);
            ProgressClass.writer.Close();

            Assert.Empty(File.ReadAllLines(this.results));
        }

        [Fact]
        public void AnOfficeDocumentIsTypedOnlyByItsWholeFooterWhereverItEndsInTheSector()
        {
            new FutureResultsManager();
            ChooseTypes("OLE", "DOC", "XLS");
            byte[] ole = { 208, 207, 17, 224, 161, 177, 26, 225 };
            byte[][] sectors = { ole, Encoding.ASCII.GetBytes("W1o1r1d1D1o1c1u1m1e1n1t1"), ole, Encoding.Unicode.GetBytes("W" + "Workbook") };
            ProgressClass.writer = new StreamWriter(this.results);
            FileHeaderSearcher searcher = new FileHeaderSearcher();
            for (int sector = 0; sector < sectors.Length; sector++)
            {
                // The last sector ends on "W" and then the whole footer "Workbook".
                searcher.buffer = new byte[512];
                // For sector 3 the offset puts the bytes flush against the sector's end: 18 UTF-16
                // bytes land at 494.
                sectors[sector].CopyTo(searcher.buffer, sector == 3 ? 512 - sectors[sector].Length : 0);
                searcher.Headers_Footers_Comparison(sector);
            }
            searcher.SaveLastRecord(4);
            ProgressClass.writer.Close();

            // Per these records, the first pair of sectors stays OLE while the second pair is
            // typed XLS by the footer at its end.
            Assert.Equal(new[] { "113?OLE?0?1", "115?XLS?2?3" }, File.ReadAllLines(this.results));
        }

        [Fact]
        public void TreeShowsThePhotosUnderImageTypesWithTheirCountsAndSizes()
        {
            long jpg = Sectors("photo1.jpg");
            long png = Sectors("photo2.png");
            // These are the same records the first test expects, so the tree is checked without
            // running a search.
            File.WriteAllLines(this.results, new[] { "2?JPG?16?" + (15 + jpg), "17?PNG?" + (16 + jpg) + "?" + (15 + jpg + png) });
            new LoadResults().PopulateStructure(this.results);
            RecoveryWizard wizard = new RecoveryWizard();
            TreeView tree = Part<TreeView>(wizard, "treeView_Results");
            ListView list = Part<ListView>(wizard, "listView_Results");
            Label totals = Part<Label>(wizard, "label_Totals");

            wizard.Build_Results_Tree();

            TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Recovered Folders", root.Text);
            Assert.Equal(new[] { "Adobe Types", "Image Types", "Microsoft Types", "Multimedia Types", "Other Types" }, root.Nodes.Cast<TreeNode>().Select(node => node.Text));
            // Sizes are sector counts times 512 as a double, and the label uses three spaces
            // between its parts.
            Assert.Equal("Files: 2   Size: " + SizeConversion.GB_MB_KB_String((jpg + png) * 512.0), totals.Text);

            TreeNode images = root.Nodes["Image Types"];
            Assert.Equal(new[] { "JPG", "PNG" }, images.Nodes.Cast<TreeNode>().Select(node => node.Text));
            // Setting SelectedNode raises the selection handler, which refills the list and the
            // totals label.
            tree.SelectedNode = images;
            Assert.Equal(new[] { "JPG", "PNG" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));
            Assert.Equal("Files: 2   Size: " + SizeConversion.GB_MB_KB_String((jpg + png) * 512.0), totals.Text);

            tree.SelectedNode = images.Nodes["PNG"];
            // The subitems are the name, the kind, the first and last sectors, and the size.
            Assert.Equal(new[] { "PNG 0.png", "File", (16 + jpg).ToString(), (15 + jpg + png).ToString(), SizeConversion.GB_MB_KB_String(png * 512.0) },
                list.Items.Cast<ListViewItem>().Single().SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text));
            Assert.Equal("Files: 1   Size: " + SizeConversion.GB_MB_KB_String(png * 512.0), totals.Text);

            // The list opens a folder row the same way, with its own total.
            Assert.Equal(SizeConversion.GB_MB_KB_String(jpg * 512.0), new TreeDisplayManager().GetFileSystemItemsforListView(images.Nodes["JPG"], "JPG").filenSizeStructObj.totalSize);
        }
    }
}
