/*
 * Tests raw carving the way the main window runs it. ChooseTypes drives the real type-selection
 * form, and its result is left in frmBrowser. Carve then sets frmBrowser's reader and result
 * fields and runs DriveImageReader, which fills frmBrowser.FoundFiles. The tests compare each
 * carved file's type and start and end sectors with the known photo sizes. Because that state is
 * static, each test has to choose its types before it carves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Imaging;
using App.Imaging2;
using Carving;
using Recovery.PhysicalMedia;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// Raw carving as the main window runs it: the real type dialog, then DriveImageReader over a
    /// DiskReader (whole drive) or a VolumeReader (partition) of the made images.
    /// </summary>
    public class CarvingTests
    {
        public CarvingTests()
        {
            // The value is discarded; the access only makes sure TestImages' static members are
            // initialized before the PhysicalDrive below is constructed.
            TestImages.Folder.ToString();
            // The instance is dropped and is made only for what its constructor does; after it,
            // the tests expect PhysicalDrive.Drives to list the image drives.
            new PhysicalDrive();
            frmBrowser.HeadersFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "headers.dat");
        }

        /// <summary>
        /// Checks the given types in the real selection form and presses Start; true when it closed
        /// with OK. A message box that the form shows is closed by a timer.
        /// </summary>
        internal static bool ChooseTypes(params string[] extensions)
        {
            SelectionForm form = new SelectionForm("drive", "partition", true, null, new ImageList());
            // The form is shown modeless so its controls exist and can be found and checked before
            // Start is pressed.
            form.Show();
            foreach (ListViewItem item in ((ListView) form.Controls.Find("listView", true)[0]).Items)
            {
                // An item is checked only when its text is one of the extensions; with none given,
                // every item ends up unchecked.
                item.Checked = extensions.Contains(item.Text);
            }
            // A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal
            // loop that PerformClick can enter when the form shows a message box.
            Timer closer = new Timer { Interval = 200 };
            closer.Tick += delegate
            {
                // The list is copied first, because closing a form changes Application.OpenForms
                // while it is being enumerated.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Modal).ToList())
                {
                    open.Close();
                }
            };
            closer.Start();
            ((Button) form.Controls.Find("start_btn", true)[0]).PerformClick();
            closer.Stop();
            bool chosen = form.DialogResult == DialogResult.OK;
            form.Dispose();
            return chosen;
        }

        internal static List<CarvedFile> Carve(string device, string volume)
        {
            // An empty volume means the whole drive, read through DiskReader; otherwise a
            // VolumeReader over that partition is used.
            frmBrowser.IsDriveSelected = volume == "";
            if (frmBrowser.IsDriveSelected)
            {
                frmBrowser.DriveReader = new global::App.Recovery.DiskReader(device, "");
            }
            else
            {
                frmBrowser.PartitionReader = new global::App.Recovery.VolumeReader(volume, device, "");
            }
            // A fresh list keeps files found by an earlier test out of this result.
            frmBrowser.FoundFiles = new List<CarvedFile>();
            global::App.Imaging.TempStore.Open();
            new DriveImageReader("drive", "partition", "", frmBrowser.IsDriveSelected).ReadDrive();
            return frmBrowser.FoundFiles;
        }

        private static long Sectors(string name)
        {
            // Integer division by 512 gives whole sectors and drops any partial last sector.
            return new FileInfo(TestImages.PathOf(name)).Length / 512;
        }

        [Fact]
        public void ScanOfThePhotoImageFindsEachPhotoAtItsSectors()
        {
            Assert.Equal("", new DriveImageReader("drive", "partition", "", true).GetRemainingTime());
            Assert.True(ChooseTypes("JPG", "PNG", "BMP"));
            List<CarvedFile> found = Carve("PhysicalDrive1", "");

            // The photos lie back to back from sector 16. For example, if photo1.jpg were 8
            // sectors, the PNG would start at 24, and each file's end would be the next file's
            // start.
            long jpg = 16, png = jpg + Sectors("photo1.jpg"), bmp = png + Sectors("photo2.png"), end = bmp + Sectors("photo3.bmp");
            Assert.Equal(new[] { "JPG 16 " + png, "PNG " + png + " " + bmp, "BMP " + bmp + " " + end }, found.Select(f => f.Extension + " " + f.StartOffset + " " + f.EndOffset));
            Assert.Equal(new[] { "4 KB", "16.5 KB", "9.5 KB" }, found.Select(f => f.SizeText));
            Assert.True(found.All(f => f.HasThumbnail));
        }

        [Fact]
        public void PartitionScanGivesSectorsFromThePartitionStart()
        {
            Assert.True(ChooseTypes("JPG"));
            CarvedFile jpeg = Carve("PhysicalDrive0", "C:").Single();

            byte[] photo = File.ReadAllBytes(TestImages.PathOf("photo1.jpg"));
            byte[] start = new byte[512];
            using (FileStream disk = File.OpenRead(TestImages.PathOf("PhysicalDrive0.img")))
            {
                // StartOffset counts from the partition, which begins at sector 2048. So the byte
                // position is (2048 + start) × 512.
                disk.Position = (2048 + jpeg.StartOffset) * 512;
                disk.Read(start, 0, 512);
            }
            Assert.Equal(photo.Take(512), start);
        }

        [Fact]
        public void TypeNotChosenIsNotReportedAndAnEmptyChoiceIsRefused()
        {
            Assert.True(ChooseTypes("PNG"));
            CarvedFile png = Carve("PhysicalDrive1", "").Single();
            Assert.Equal(16 + Sectors("photo1.jpg") + Sectors("photo2.png"), png.EndOffset);

            // With nothing checked, the form does not close with OK, and no types stay selected.
            Assert.False(ChooseTypes());
            Assert.Empty(frmBrowser.SelectedTypes);
        }

        [Fact]
        public void PlainJpegAfterAnExifJpegIsCarvedOnItsOwn()
        {
            byte[] photo = File.ReadAllBytes(TestImages.PathOf("photo1.jpg"));
            byte[] exif = (byte[]) photo.Clone();
            // Makes the marker after start-of-image an APP1, and the next line writes its Exif
            // identifier at offset 6. The result is an Exif JPEG followed directly by the plain
            // one.
            exif[3] = 0xE1;
            System.Text.Encoding.ASCII.GetBytes("Exif").CopyTo(exif, 6);
            string image = Path.Combine(TestImages.Folder, "exif.img");
            File.WriteAllBytes(image, exif.Concat(photo).ToArray());
            Assert.True(ChooseTypes("JPG"));

            long sectors = photo.Length / 512;
            Assert.Equal(new[] { "0 " + sectors, sectors + " " + 2 * sectors }, Carve(image, "").Select(f => f.StartOffset + " " + f.EndOffset));
        }

        [Fact]
        public void JpegsAfterAPngAreCarvedOnTheirOwn()
        {
            byte[] jpg = File.ReadAllBytes(TestImages.PathOf("photo1.jpg"));
            byte[] png = File.ReadAllBytes(TestImages.PathOf("photo2.png"));
            string image = Path.Combine(TestImages.Folder, "mixed.img");
            File.WriteAllBytes(image, jpg.Concat(png).Concat(jpg).Concat(jpg).ToArray());
            Assert.True(ChooseTypes("JPG", "PNG"));

            long j = jpg.Length / 512, p = j + png.Length / 512;
            Assert.Equal(new[] { "JPG 0 " + j, "PNG " + j + " " + p, "JPG " + p + " " + (p + j), "JPG " + (p + j) + " " + (p + 2 * j) },
                Carve(image, "").Select(f => f.Extension + " " + f.StartOffset + " " + f.EndOffset));
        }
    }
}
