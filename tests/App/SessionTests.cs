/*
 * Saves the results held in frmBrowser.FoundFiles to a session file with ReportWriter, loads it
 * through LoadProgress into a new frmBrowser, and checks two things: the loaded list must match,
 * and files saved from it must equal the test images byte for byte. The static frmBrowser
 * selection (device, volume, whole-drive flag) is shared state. It must describe the scan when the
 * session is written, and Select switches it to the drive being loaded just before loading, which
 * is how a session of another drive gets refused. Each test gets its own temporary folder, deleted
 * with its contents on Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Imaging;
using App.Imaging2;
using Carving;
using Layout;
using Scanning;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// Saving a recovery session and loading it again as the main window does, for a raw scan and
    /// for an NTFS scan; files are then saved from the loaded results.
    /// </summary>
    public class SessionTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "session-tests-" + Guid.NewGuid().ToString("N"));

        public SessionTests()
        {
            // The CarvingTests instance is thrown away; only what its constructor sets up is
            // wanted here.
            new CarvingTests();
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        private static void Select(string device, string volume)
        {
            frmBrowser.SelectedDevice = device;
            frmBrowser.SelectedVolume = volume;
            // An empty volume name means the whole drive was chosen, not a partition.
            frmBrowser.IsDriveSelected = volume == "";
        }

        /// <summary>
        /// Writes the session of FoundFiles, then loads it into a new main window; null when refused.
        /// </summary>
        private frmBrowser SaveAndLoad(string device, string volume)
        {
            string session = Path.Combine(this.folder, "session.rcs");
            // The session records the selection in force now, before Select changes it to the
            // drive being loaded.
            new ReportWriter().WriteReport(frmBrowser.SelectedDevice, frmBrowser.SelectedVolume, "target", frmBrowser.IsDriveSelected, session);
            Select(device, volume);
            LoadProgress progress = new LoadProgress();
            // Every 200 ms any modal window the loader opens is closed, so a message box cannot
            // stall the wait loop below.
            Timer closer = new Timer { Interval = 200 };
            closer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    open.Close();
                }
            };
            closer.Start();
            progress.StartLoading(session);
            // DoEvents keeps the message loop running, so both the loader and the timer get to run
            // until Loaded is set.
            while (!progress.recoveryJob.Loaded)
            {
                Application.DoEvents();
            }
            closer.Stop();
            // A session the loader rejects, such as one written for another drive, ends here with
            // null.
            if (!progress.recoveryJob.IsValid)
            {
                return null;
            }
            frmBrowser browser = new frmBrowser(null);
            browser.LoadSession(progress.recoveryJob.Entries());
            return browser;
        }

        private void AssertSameAndSavedIdentical(List<CarvedFile> found, frmBrowser browser, params string[] originals)
        {
            // Files are compared as one string of their visible fields, in list order, so any
            // change of order, size, offsets or check state fails.
            Func<CarvedFile, string> key = f => f.Extension + " " + f.FileName + " " + f.SizeText + " " + f.StartOffset + " " + f.EndOffset + " " + f.IsChecked;
            Assert.Equal(found.Select(key), frmBrowser.FoundFiles.Select(key));
            Assert.True(frmBrowser.FoundFiles.All(f => f.HasThumbnail));
            SavingProgressForm saving = new SavingProgressForm("drive", "partition", "", frmBrowser.IsDriveSelected, frmBrowser.FoundFiles.Count, 0, frmBrowser.FoundFiles, this.folder, browser);
            // Joining the save thread waits until every file is written before the folder is read.
            saving.saveThread.Join();
            foreach (string name in originals)
            {
                // Single needs exactly one file with each original's extension; the session file's
                // .rcs extension keeps it out of the match.
                Assert.Equal(File.ReadAllBytes(TestImages.PathOf(name)), File.ReadAllBytes(Directory.GetFiles(this.folder, "*" + Path.GetExtension(name)).Single()));
            }
        }

        [Fact]
        public void RawScanSessionLoadsBackAndItsFilesSaveIdentical()
        {
            CarvingTests.ChooseTypes("JPG", "PNG", "BMP");
            List<CarvedFile> found = CarvingTests.Carve("PhysicalDrive1", "");
            Select("PhysicalDrive1", "");
            AssertSameAndSavedIdentical(found, this.SaveAndLoad("PhysicalDrive1", ""), "photo1.jpg", "photo2.png", "photo3.bmp");
        }

        [Fact]
        public void NtfsScanSessionLoadsBackAndItsFilesSaveIdentical()
        {
            CarvingTests.ChooseTypes("JPG", "PNG", "BMP");
            Select("PhysicalDrive0", "D:");
            frmBrowser scanning = new frmBrowser(null);
            // Starting from an empty list makes the count of three below be the scan's own
            // results.
            frmBrowser.FoundFiles = new List<CarvedFile>();
            scanning.FileSystemScanner = new FileSystemScannerFactory().CreateRecovery("D:", "PhysicalDrive0");
            FileList files = new FileList();
            frmPleaseWait wait = new frmPleaseWait();
            NormalFilesScanner filesScanner = new NormalFilesScanner(scanning.FileSystemScanner, ref files, "D:", "PhysicalDrive0", scanning, false, ref wait);
            wait.SetScanner(ref filesScanner);
            filesScanner.Run();
            wait.Dispose();
            List<CarvedFile> found = frmBrowser.FoundFiles.ToList();
            Assert.Equal(3, found.Count);

            AssertSameAndSavedIdentical(found, this.SaveAndLoad("PhysicalDrive0", "D:"), "photo1.jpg", "photo2.png", "photo3.bmp");
        }

        [Fact]
        public void SessionOfAnotherDriveIsRefused()
        {
            CarvingTests.ChooseTypes("JPG");
            CarvingTests.Carve("PhysicalDrive1", "");
            Select("PhysicalDrive1", "");
            // The session was written for PhysicalDrive1 but is loaded while PhysicalDrive0 is
            // selected, so it must be refused.
            Assert.Null(this.SaveAndLoad("PhysicalDrive0", ""));
        }
    }
}
