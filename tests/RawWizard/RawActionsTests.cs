/*
 * Tests drive the raw recovery wizard's forms as a user would, reaching their private controls by
 * reflection: types are chosen on the selection form, then the wizard is stepped from source to
 * search to results. Recovery, saving and loading of results, and custom headers are then called
 * directly. The constructor points the wizard's static store paths at a store rebuilt from the
 * seed file in a folder of this test's own. Dispose removes that folder and res.dat beside the
 * startup path. Search needs ChooseTypes first because the types are taken from the selection form
 * before the wizard opens.
 */
using System;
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
    /// The wizard's actions after a search of the made images: recovering the checked files, saving
    /// and loading results, and the users' own file types. Each test gets the header store made
    /// from the shipped seed, in a folder of its own; res.dat goes beside the test host, as the
    /// wizard puts it beside its exe, and is removed afterwards.
    /// </summary>
    public class RawActionsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "rawwizard-actions-" + Guid.NewGuid().ToString("N"));

        public RawActionsTests()
        {
            // The value is discarded; the line only makes TestImages.Folder be evaluated when each
            // test starts.
            TestImages.Folder.ToString();
            Directory.CreateDirectory(this.folder);
            RecoveryWizard.original_headers_file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OriginalHeaders.txt");
            RecoveryWizard.header_storage_manager_file = Path.Combine(this.folder, "HeadersStorage.dat");
            // The store holds each seed line as Base64 of its UTF-8 bytes, one per line, so a
            // fresh store has exactly as many entries as the seed has lines, which the edit test
            // relies on.
            File.WriteAllLines(RecoveryWizard.header_storage_manager_file, File.ReadAllLines(RecoveryWizard.original_headers_file).Select(line => Convert.ToBase64String(Encoding.UTF8.GetBytes(line))));
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
            // File.Delete does not throw when res.dat was never written, so tests that run no
            // search still tear down.
            File.Delete(Path.Combine(Application.StartupPath, "res.dat"));
        }

        /// <summary>
        /// Checks exactly the items whose text is among extensions, unchecking all the others; the
        /// match is an exact, case-sensitive comparison.
        /// </summary>
        private static void ChooseTypes(params string[] extensions)
        {
            SelectionForm form = new SelectionForm(new ImageList());
            form.Show();
            foreach (ListViewItem item in ((ListView)form.Controls.Find("listView", true)[0]).Items)
            {
                item.Checked = extensions.Contains(item.Text);
            }
            ((Button)form.Controls.Find("ok_btn", true)[0]).PerformClick();
        }

        /// <summary>
        /// GetField with these flags finds only fields declared on the form's runtime type; a wrong
        /// name gives null and GetValue then throws.
        /// </summary>
        private static T Part<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Next(RecoveryWizard wizard)
        {
            Part<Button>(wizard, "btnNext").PerformClick();
        }

        /// <summary>
        /// Steps through the wizard from the first step to the results of a search of the source
        /// (the types are chosen first: the wizard's own button opens the selection modally).
        /// </summary>
        private static RecoveryWizard Search(string drive, string partition, params string[] extensions)
        {
            ChooseTypes(extensions);
            RecoveryWizard wizard = new RecoveryWizard();
            wizard.Show();
            Next(wizard);
            // Nodes are looked up by key, so a drive name not in the tree gives null here.
            TreeNode source = Part<TreeView>(wizard, "treeView_Source").Nodes[drive];
            // An empty partition name selects the whole drive node; otherwise the partition node
            // under it is selected.
            Part<TreeView>(wizard, "treeView_Source").SelectedNode = partition == "" ? source : source.Nodes[partition];
            Next(wizard);
            Next(wizard);
            Next(wizard);
            return wizard;
        }

        private static TreeNode Root(RecoveryWizard wizard)
        {
            return Part<TreeView>(wizard, "treeView_Results").Nodes[0];
        }

        private static void CheckAll(RecoveryWizard wizard)
        {
            foreach (TreeNode category in Root(wizard).Nodes)
            {
                foreach (TreeNode extension in category.Nodes)
                {
                    // Only extension nodes are checked; categories and files under them are left
                    // as they are.
                    extension.Checked = true;
                }
            }
        }

        /// <summary>
        /// Every extension node under its category, with its files' names and sectors.
        /// </summary>
        private static string[] Tree(RecoveryWizard wizard)
        {
            // Each entry reads "Category/EXT: name start-end, ...", e.g. "Other Types/XYZ: XYZ
            // 0.xyz 40-55". The files come from TreeDisplayManager by extension, not from the
            // tree's own child nodes.
            return Root(wizard).Nodes.Cast<TreeNode>().SelectMany(category => category.Nodes.Cast<TreeNode>()
                .Select(node => category.Text + "/" + node.Text + ": " + string.Join(", ", new TreeDisplayManager().GetFileItems(node.Text).Select(item => item.fileName + " " + item.starting_sector + "-" + item.ending_sector)))).ToArray();
        }

        [Fact]
        public void SearchedPhotosAreSavedLoadedOnTheFirstStepAndRecoveredIdenticalToTheOriginals()
        {
            RecoveryWizard searched = Search("PhysicalDrive1", "", "JPG", "PNG", "BMP");
            string saved = Path.Combine(this.folder, "saved.dat");
            searched.Save_Results(saved);
            string[] tree = Tree(searched);
            // One extension node each for JPG, PNG and BMP.
            Assert.Equal(3, tree.Length);
            // Another search rewrites res.dat, so the load must bring the saved results back.
            Search("PhysicalDrive0", "C:", "PNG");

            RecoveryWizard wizard = new RecoveryWizard();
            wizard.Show();
            wizard.Load_Results(saved);
            // The loaded tree must give the same strings as the one saved before the second
            // search.
            Assert.Equal(tree, Tree(wizard));
            // Loaded without a search: the source comes next, and Step Next goes to the results.
            Part<TreeView>(wizard, "treeView_Source").SelectedNode = Part<TreeView>(wizard, "treeView_Source").Nodes["PhysicalDrive1"];
            Next(wizard);
            Assert.True(wizard.Controls.Contains(Part<Panel>(wizard, "panel_Results")));
            CheckAll(wizard);
            Assert.True(Part<Button>(wizard, "btnRecover").Enabled);

            string target = Path.Combine(this.folder, "recovered");
            // The return value is the count of recovered files, each named "EXT 0.ext" in a folder
            // named after its category.
            Assert.Equal(3, wizard.Recover_Checked_Files(target));
            Assert.Equal(File.ReadAllBytes(TestImages.PathOf("photo1.jpg")), File.ReadAllBytes(Path.Combine(target, "Image Types", "JPG 0.jpg")));
            Assert.Equal(File.ReadAllBytes(TestImages.PathOf("photo2.png")), File.ReadAllBytes(Path.Combine(target, "Image Types", "PNG 0.png")));
            Assert.Equal(File.ReadAllBytes(TestImages.PathOf("photo3.bmp")), File.ReadAllBytes(Path.Combine(target, "Image Types", "BMP 0.bmp")));

            // Back from results that were loaded goes to the source, not to a search.
            Part<Button>(wizard, "btnBack").PerformClick();
            Assert.True(wizard.Controls.Contains(Part<Panel>(wizard, "panel_Source")));
        }

        [Fact]
        public void OnlyCheckedTypesAreRecoveredAndAPartitionIsReadFromItsOwnStart()
        {
            RecoveryWizard wizard = Search("PhysicalDrive0", "C:", "JPG", "PNG");
            // PNG was searched too but is left unchecked, so it must not be recovered.
            Root(wizard).Nodes["Image Types"].Nodes["JPG"].Checked = true;

            string target = Path.Combine(this.folder, "recovered");
            Assert.Equal(1, wizard.Recover_Checked_Files(target));

            byte[] photo = File.ReadAllBytes(TestImages.PathOf("photo1.jpg"));
            // Only the first photo.Length bytes are compared, so the recovered file may run past
            // the photo's end.
            Assert.Equal(photo, File.ReadAllBytes(Path.Combine(target, "Image Types", "JPG 0.jpg")).Take(photo.Length));
            // The folder must hold the JPG alone, showing the unchecked PNG was not written.
            Assert.Equal(new[] { "JPG 0.jpg" }, Directory.GetFiles(Path.Combine(target, "Image Types")).Select(Path.GetFileName));
        }

        [Fact]
        public void ALoadThatCannotWriteTheResultsFileFailsInsteadOfLeavingTheOldResults()
        {
            // A folder in res.dat's place cannot be written as a file.
            string results = Path.Combine(Application.StartupPath, "res.dat");
            Directory.CreateDirectory(results);
            try
            {
                // The exception must come out of the load rather than be swallowed, so results
                // from an earlier search are not silently kept.
                Assert.Throws<UnauthorizedAccessException>(() => new FutureResultsManager().Load_Scan_Results(new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes("2?JPG?16?20\r\n")))));
            }
            finally
            {
                // The directory must go before Dispose, whose File.Delete on a directory path
                // would throw.
                Directory.Delete(results);
            }
        }

        [Fact]
        public void ACustomTypeAddedInTheDialogIsFoundByTheNextSearch()
        {
            // The second sector of photo2.png starts with bytes that no seed type has as a header.
            byte[] png = File.ReadAllBytes(TestImages.PathOf("photo2.png"));
            CustomFileTypesForm form = new CustomFileTypesForm();
            form.Show();
            Part<TextBox>(form, "textBox_Offset").Text = "0";
            Part<TextBox>(form, "textBox_Extension").Text = "XYZ";
            Part<TextBox>(form, "textBox_Description").Text = "Test type";
            // BitConverter.ToString gives "AB-CD-..."; dashes become spaces to match the dialog's
            // hex format for eight bytes from offset 512.
            Part<TextBox>(form, "textBox_Header").Text = BitConverter.ToString(png, 512, 8).Replace('-', ' ');
            Part<Button>(form, "btnAdd").PerformClick();
            Assert.Single(Part<ListView>(form, "listView_Types").Items);

            RecoveryWizard wizard = Search("PhysicalDrive1", "", "XYZ");

            // Integer division: for a 5000-byte photo1.jpg, 5000 / 512 = 9, so start = 16 + 9 + 1
            // = 26; a 3000-byte png then ends at 26 + 5 - 2 = 29.
            long start = 16 + new FileInfo(TestImages.PathOf("photo1.jpg")).Length / 512 + 1;
            Assert.Equal(new[] { "Other Types/XYZ: XYZ 0.xyz " + start + "-" + (start + png.Length / 512 - 2) }, Tree(wizard));
        }

        [Theory]
        [InlineData("FF ZZ 00")]
        [InlineData("FF  D8")]
        public void AHeaderWithABadByteIsRefusedAndNothingIsStored(string header)
        {
            string before = File.ReadAllText(RecoveryWizard.header_storage_manager_file);

            // One header has a non-hex pair, the other an empty field between two spaces; each
            // must throw.
            Assert.ThrowsAny<Exception>(() => new FileExtensionManager().Add_User_Custom_Header("0", "XYZ", "Test type", header));
            // The store's text must be byte-for-byte unchanged, so nothing was written before the
            // check failed.
            Assert.Equal(before, File.ReadAllText(RecoveryWizard.header_storage_manager_file));
        }

        [Fact]
        public void AStoreThatCannotBeMadeAtTheFirstStartIsNotReportedAsSaved()
        {
            // The store's folder is missing, so the store cannot be written.
            RecoveryWizard.header_storage_manager_file = Path.Combine(this.folder, "missing", "HeadersStorage.dat");
            var shown = new System.Collections.Generic.List<Form>();
            // A Forms timer ticks only while a message loop runs, so it closes the boxes from
            // inside the loop of the modal box shown during the synchronous call.
            Timer closer = new Timer { Interval = 50 };
            closer.Tick += delegate
            {
                // Boxes are found by type name, and the shown list keeps a box still closing from
                // being counted twice.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(open => open.GetType().Name == "MessageBoxForm" && !shown.Contains(open)).ToList())
                {
                    shown.Add(box);
                    box.Close();
                }
            };
            closer.Start();
            new FileExtensionManager().Basic_File_Types_Serialization();
            closer.Stop();

            // Exactly one box: a failure report, and no second one claiming the store was saved.
            Assert.Single(shown);
        }

        [Fact]
        public void EditKeepsATypeInPlaceAndDeleteThenAddKeepEveryIndexAtItsPosition()
        {
            FileExtensionManager manager = new FileExtensionManager();
            manager.Add_User_Custom_Header("0", "AAA", "First", "01 02");
            manager.Add_User_Custom_Header("0", "BBB", "Second", "03 04");
            manager.Add_User_Custom_Header("0", "CCC", "Third", "05 06");
            // Custom types are stored after the seed entries, so the first custom one sits at
            // index seed.
            int seed = File.ReadAllLines(RecoveryWizard.original_headers_file).Length;

            // Edits AAA to offset 4, extension AAB, header 0A 0B; then BBB at seed + 1 is deleted
            // and DDD added.
            manager.Edit_User_Custom_Header(new HeadersStorageManager().Deserialize_Headers_Information()[seed], "4", "AAB", "Edited", "0A 0B");
            manager.Delete_User_Custom_Header(new HeadersStorageManager().Deserialize_Headers_Information()[seed + 1]);
            manager.Add_User_Custom_Header("0", "DDD", "Fourth", "07 08");

            var types = new HeadersStorageManager().Deserialize_Headers_Information();
            // Indexes must stay contiguous from 0 after the delete, with no gap left at BBB's old
            // place.
            Assert.Equal(Enumerable.Range(0, types.Count), types.Select(type => type.index));
            // Header bytes print in decimal, so "0A 0B" becomes "10 11"; AAB keeps AAA's place
            // ahead of CCC, and DDD goes last.
            Assert.Equal(new[] { "AAB 4 10 11", "CCC 0 5 6", "DDD 0 7 8" }, types.Skip(seed).Select(type => type.extension + " " + type.offset + " " + string.Join(" ", type.header)));
        }
    }
}
