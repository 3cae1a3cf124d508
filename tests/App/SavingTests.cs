/*
 * Tests that checked results are written byte-identical to the source images and unchecked ones
 * are skipped. It also covers how an existing target file is skipped or renamed as the user
 * answers, and how Check All and Uncheck All set every result and list item. Save builds the
 * progress form and polls its save thread. Between polls it answers any open overwrite question
 * through that form's own thread. Each test gets its own temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App.Imaging;
using App.Imaging2;
using Carving;
using Dialogs;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// Saving found files as the main window and the thumbnails start it once the licence check has
    /// let them through (a demo cannot save; these tests begin behind that check).
    /// </summary>
    public class SavingTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "saving-tests-" + Guid.NewGuid().ToString("N"));

        public SavingTests()
        {
            new CarvingTests();
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        /// <summary>
        /// Runs the save dialog's job to its end, answering an "already exists" question with the
        /// given button.
        /// </summary>
        private void Save(List<CarvedFile> files, Func<SaveOptionsForm, Button> answer)
        {
            SavingProgressForm form = new SavingProgressForm("drive", "partition", "", frmBrowser.IsDriveSelected, files.Count, 0, files, this.folder, null);
            // Join with a timeout lets open questions be answered between polls; a plain Join
            // could wait on a question nobody answers.
            while (!form.saveThread.Join(100))
            {
                // ToList takes a snapshot, since a click can close a form and change the
                // open-forms collection.
                foreach (SaveOptionsForm question in Application.OpenForms.OfType<SaveOptionsForm>().ToList())
                {
                    // Invoke runs the click on the question form's own thread. answer is called
                    // only when a question appears, which is why null is passed where none is
                    // expected.
                    question.Invoke(new MethodInvoker(answer(question).PerformClick));
                }
            }
        }

        private byte[] Saved(string name)
        {
            return File.ReadAllBytes(Path.Combine(this.folder, name));
        }

        [Fact]
        public void CheckedResultsAreSavedIdenticalToThePhotosAndUncheckedSkipped()
        {
            CarvingTests.ChooseTypes("JPG", "PNG", "BMP");
            List<CarvedFile> found = CarvingTests.Carve("PhysicalDrive1", "");
            // The PNG result is unchecked, so only two files are saved, named by type and index.
            found[1].IsChecked = false;

            this.Save(found.FindAll(file => file.IsChecked), null);

            Assert.Equal(File.ReadAllBytes(TestImages.PathOf("photo1.jpg")), this.Saved("JPG 0.jpg"));
            Assert.Equal(File.ReadAllBytes(TestImages.PathOf("photo3.bmp")), this.Saved("BMP 2.bmp"));
            Assert.Equal(2, Directory.GetFiles(this.folder).Length);
        }

        [Fact]
        public void ExistingTargetIsSkippedOrRenamedAsAnswered()
        {
            CarvingTests.ChooseTypes("JPG");
            List<CarvedFile> found = CarvingTests.Carve("PhysicalDrive1", "");
            File.WriteAllText(Path.Combine(this.folder, "JPG 0.jpg"), "older");

            // Skip leaves the older file in place.
            this.Save(found, question => question.skip_btn);
            Assert.Equal("older", File.ReadAllText(Path.Combine(this.folder, "JPG 0.jpg")));

            // Rename keeps the older file and writes the new one with a "-0" suffix.
            this.Save(found, question => question.rename_btn);
            Assert.Equal(File.ReadAllBytes(TestImages.PathOf("photo1.jpg")), this.Saved("JPG 0-0.jpg"));
        }

        [Fact]
        public void CheckAllAndUncheckAllSetEveryResult()
        {
            CarvingTests.ChooseTypes("JPG", "PNG", "BMP");
            CarvingTests.Carve("PhysicalDrive1", "");
            ListView details = new ListView { CheckBoxes = true };
            new ListViewPopulator().PopulateListView(details);

            // Uncheck All runs first, so each command changes the state left by the one before.
            foreach (string command in new[] { "Uncheck All", "Check All" })
            {
                Waiting_Form wait = new Waiting_Form();
                new ListViewChecker().UpdateCheckAll(wait, command, true, details);
                bool checkedAll = command == "Check All";
                Assert.False(wait.KeepOpen);
                Assert.True(frmBrowser.FoundFiles.All(file => file.IsChecked == checkedAll));
                Assert.True(details.Items.Cast<ListViewItem>().All(item => item.Checked == checkedAll));
            }
        }
    }
}
