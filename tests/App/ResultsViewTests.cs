/*
 * Tests how carved results reach the screen: the details list filled in from the static found-file
 * list, thumbnails and previews scaled into their boxes, and the save progress dialog. Each test
 * gets a fresh temporary folder, deleted again by Dispose. The save test shows the modal dialog
 * and drives it from a WinForms timer, whose ticks run on the UI thread inside the dialog's
 * message loop. It reads the finished state and clicks OK, then closes a long save while its
 * thread still runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Imaging;
using App.Imaging2;
using Carving;
using Dialogs;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// What the main window shows of the results: the details list, thumbnails and previews, and
    /// the save progress form.
    /// </summary>
    public class ResultsViewTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance gives each test its own folder, since xUnit builds a new class
        /// instance for every test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "results-tests-" + Guid.NewGuid().ToString("N"));

        public ResultsViewTests()
        {
            // The object is discarded, so only its constructor's work matters here.
            new CarvingTests();
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            // Recursive, so the folder goes even when a save left files in it.
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void NewFilesAreAppendedToTheListWithProgressUpToAHundred()
        {
            // 150 results while the list already holds the first 50, so the populator has to
            // append the remaining 100 in order.
            frmBrowser.FoundFiles = Enumerable.Range(0, 150).Select(i => new CarvedFile(i, true, "JPG", "JPG " + i + ".jpg", "1 KB", 0, 0, null)).ToList();
            ListView details = new ListView();
            details.Items.AddRange(frmBrowser.FoundFiles.Take(50).Select(file => new ListViewItem(file.FileName)).ToArray());
            ListViewPopulator populator = new ListViewPopulator();

            populator.PopulateListViewWithProgress(details);

            Assert.Equal(frmBrowser.FoundFiles.Select(file => file.FileName), details.Items.Cast<ListViewItem>().Select(item => item.Text));
            Assert.InRange(populator.Progress(), 99, 100);
        }

        [Fact]
        public void ThumbnailsAndPreviewsFitTheirBoxKeepingTheAspect()
        {
            // A 200x150 bitmap scaled to a height of 100 gives a width of 200 × 100 / 150 = 133.3,
            // and the expected 133 drops the fraction.
            Assert.Equal(new Size(133, 100), ImageResizer.CreateThumbnail(new Bitmap(200, 150)).Size);
            Assert.Equal(new Size(100, 100), ImageResizer.CreateThumbnail(new Bitmap(300, 300)).Size);
            // Height is the limit here: 480 / 900 × 1000 = 533.3, expected as 533 × 480.
            Assert.Equal(new Size(533, 480), ImageResizer.FitToPictureBox(new PictureBox { Size = new Size(640, 480) }, new Bitmap(1000, 900)).Size);
        }

        [Fact]
        public void SaveFormShowsTheFinishedSaveAndStopsByKeyboardClose()
        {
            bool check = Control.CheckForIllegalCrossThreadCalls;
            // With the check on, any touch of a control from the save thread throws instead of
            // passing unnoticed.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                CarvingTests.ChooseTypes("JPG", "PNG", "BMP");
                List<CarvedFile> found = CarvingTests.Carve("PhysicalDrive1", "");
                SavingProgressForm form = new SavingProgressForm("drive", "partition", "", frmBrowser.IsDriveSelected, found.Count, 0, found, this.folder, null);
                string shown = null;
                Timer closer = new Timer { Interval = 100 };
                closer.Tick += delegate
                {
                    Button ok = (Button) form.Controls.Find("cancel_saving_btn", true)[0];
                    // The cancel button turning into "OK" marks the end of the save, so the labels
                    // are read only then.
                    if (ok.Text == "OK")
                    {
                        closer.Stop();
                        shown = form.Controls.Find("number_of_files", true)[0].Text + ", " + form.Controls.Find("percentage_lb", true)[0].Text;
                        ok.PerformClick();
                    }
                };
                closer.Start();
                form.ShowDialog();
                // Three carved files, all saved.
                Assert.Equal("3 of 3, 100 %", shown);
                Control.CheckForIllegalCrossThreadCalls = check;

                // A long save, closed by keyboard while it runs, is stopped.
                CarvedFile photo = found[0];
                // 3000 copies of the first photo's byte range make the save long enough to be
                // closed while it runs.
                form = new SavingProgressForm("drive", "partition", "", frmBrowser.IsDriveSelected, 3000, 0, Enumerable.Range(0, 3000).Select(i => new CarvedFile(i, true, photo.Extension, "copy " + i + ".jpg", photo.SizeText, photo.StartOffset, photo.EndOffset, null)).ToList(), this.folder, null);
                closer = new Timer { Interval = 100 };
                closer.Tick += delegate
                {
                    // Found by type name, and answered Yes to confirm stopping the save.
                    Form question = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.GetType().Name == "MessageBoxForm");
                    if (question != null)
                    {
                        question.Controls.OfType<Button>().Single(button => button.Text.Replace("&", "") == "Yes").PerformClick();
                    }
                    else if (form.saveThread.IsAlive)
                    {
                        // Queued onto the form's thread like a keyboard close, and repeated on
                        // each tick only while the save thread is alive.
                        form.BeginInvoke(new MethodInvoker(form.Close));
                    }
                };
                closer.Start();
                form.ShowDialog();
                closer.Stop();
                // Closing has to end the save thread, not just hide the form.
                Assert.False(form.saveThread.IsAlive);
            }
            finally
            {
                // Restored even when an assertion fails, so later tests see the old setting.
                Control.CheckForIllegalCrossThreadCalls = check;
            }
        }
    }
}
