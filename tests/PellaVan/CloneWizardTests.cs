/*
 * Steps the drive and partition wizards through their pages with the helpers of WizardTest, on
 * drive images made here, and checks the result. Image files are opened with RecoverImage and read
 * back block by block; clones are checked against the destination drive's bytes.
 * CloneWizards.ShowPartitionWizard blocks while its wizard is open, so that one test lets a timer
 * act as the user, one step per tick; the others open the wizard and call the steps directly.
 * Order matters throughout, because each Next, Pick or Find acts on whatever page the earlier
 * calls left showing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GeekInitiate;
using PellaVan;
using Xunit;

namespace Tests.PellaVan
{
    /// <summary>
    /// The drive and partition wizards: images of a drive and of a partition, read back, and
    /// partition and drive clones.
    /// </summary>
    public class CloneWizardTests : WizardTest
    {
        [Fact]
        public void PartitionImagedFromTheMainWindowCommandReadsBackAsThePartition()
        {
            byte[] disk = MakeDrive(0, 4000, new[] { 0x07, 63, 500 }, new[] { 0x0C, 600, 3000 });
            string image = Path.Combine(Drives, "partition.img");
            int action = 0;
            // ShowPartitionWizard does not return while the wizard is open, so this timer acts for
            // the user one step per tick, waiting while the wizard is hidden or another modal
            // window such as a file dialog is up.
            Timer user = new Timer { Interval = 20 };
            user.Tick += delegate
            {
                Partition wizard = Application.OpenForms.OfType<Partition>().SingleOrDefault();
                if (wizard == null || !wizard.Visible || Application.OpenForms.Cast<Form>().Any(f => f.Modal && !(f is ParentWizard)))
                    return;
                // Past 1500 steps the wizard is disposed, so a stuck run still ends
                // ShowPartitionWizard.
                if (action > 1500)
                {
                    wizard.Dispose();
                    return;
                }
                switch (action++)
                {
                    case 0: Next(wizard); break;
                    case 1: Pick(wizard, 0); Next(wizard); break;
                    case 2: Find<RadioButton>(wizard, "rb_PartitiontoImage").Checked = true; Next(wizard); break;
                    case 3: Browse(wizard, "Dlg_SaveImgFile", "btn_BrowseImageFileLocation", image); break;
                    case 4: Next(wizard); Next(wizard); SaveReportHereAndGoOn(wizard); break;
                    default:
                        // After the last step the timer keeps ticking until the summary is shown,
                        // then Cancel closes the wizard.
                        if (Summarised(wizard))
                            Find<Button>(wizard, "btnCancel").PerformClick();
                        break;
                }
            };
            user.Start();
            using (Form owner = new Form())
            {
                owner.Show();
                CloneWizards.ShowPartitionWizard(owner);
                // The owner form must be enabled again once the wizard has closed.
                Assert.True(owner.Enabled);
            }
            user.Dispose();

            RecoverImage read = new RecoverImage();
            Assert.True(read.OpenFile(image));
            Assert.Equal(CurrentCloningAction.PartitionToImage, read.ImageInfo.SaveDriveInfo.CCloningAction);
            Assert.Equal(63, read.ImageInfo.LogicalDrive.Single().StartSector);
            // The image holds the 500 sectors of the partition at 63: block 0 is disk sector 63,
            // block 100 is sector 163, and block 500, past its end, reads as zeros.
            Assert.True(Sectors(disk, 63, 500).SequenceEqual(read.ReadBlock(0, 500)));
            Assert.True(Sectors(disk, 163, 1).SequenceEqual(read.ReadBlock(100, 1)));
            Assert.True(new byte[Sector].SequenceEqual(read.ReadBlock(500, 1)));
            read.Dispose();
        }

        [Fact]
        public void DriveImagedToACompressedFileReadsBackAsTheDrive()
        {
            byte[] disk = MakeDrive(0, 6000, new[] { 0x07, 63, 2000 }, new[] { 0x0C, 2063, 3000 });
            string image = Path.Combine(Drives, "drive.img");
            Drive wizard = Open(i => new Drive(i));
            Next(wizard);
            Pick(wizard, 0);
            Next(wizard);
            Find<RadioButton>(wizard, "rb_DrivetoImage").Checked = true;
            Next(wizard);
            Browse(wizard, "Dlg_SaveImgFile", "btn_BrowseImageFileLocation", image);
            Find<RadioButton>(wizard, "rb_Compress").Checked = true;
            Next(wizard);
            Next(wizard);
            SaveReportHereAndGoOn(wizard);
            RunToSummary(wizard);

            // Apart from their stamps the sectors are zeros, so compression must leave the file
            // under half the drive's size.
            Assert.True(new FileInfo(image).Length < disk.Length / 2);
            RecoverImage read = new RecoverImage();
            Assert.True(read.OpenFile(image));
            Assert.Equal(CurrentCloningAction.DriveToImage, read.ImageInfo.SaveDriveInfo.CCloningAction);
            Assert.Equal(new long[] { 63, 2063 }, read.ImageInfo.LogicalDrive.Select(p => p.StartSector));
            Assert.True(disk.SequenceEqual(read.ReadBlock(0, 6000)));
            // The header of the image just written is taken from the engine's static before the
            // file is cut.
            ImageFileStr header = PerformCloning.ObjImageFileStr;
            read.Dispose();

            using (FileStream cut = new FileStream(image, FileMode.Open))
                cut.SetLength(header.LookupTableLocation * Sector + header.LookupTableSize / 2);
            read = new RecoverImage();
            Assert.False(read.OpenFile(image));
            read.Dispose();
        }

        [Fact]
        public void PartitionClonedToPartitionLeavesTheSectorAfterIt()
        {
            byte[] from = MakeDrive(0, 6000, new[] { 0x07, 63, 2000 }, new[] { 0x0C, 2063, 3000 });
            MakeDrive(1, 8000, new[] { 0x83, 1000, 4000 });
            Partition wizard = Open(i => new Partition(i));
            Next(wizard);
            Pick(wizard, 1);
            Next(wizard);
            Next(wizard);
            // After a source on drive 0 is picked, only the partition on drive 1 is offered as a
            // destination.
            Assert.Equal(new[] { "E: (Disk # 1)" }, Find<ListView>(wizard, "lvDestination").Items.Cast<ListViewItem>().Select(i => i.Text));
            Pick(wizard, 0);
            Next(wizard);
            Next(wizard);
            SaveReportHereAndGoOn(wizard);
            RunToSummary(wizard);

            byte[] to = Drive(1);
            Assert.True(Sectors(from, 2063, 3000).SequenceEqual(Sectors(to, 1000, 3000)));
            // Sector 4000, right after the 3000 sectors copied to 1000, still holds its own number
            // and drive 1's stamp.
            Assert.Equal(4000, BitConverter.ToInt64(to, 4000 * Sector));
            Assert.Equal(0xA1, to[4000 * Sector + 8]);
            Assert.Equal(0x0C, to[446 + 4]);
            Assert.Equal(3000, BitConverter.ToInt32(to, 446 + 12));
        }

        [Fact]
        public void UnregisteredDriveCloneStopsAtItsLicenceStep()
        {
            MakeDrive(0, 4000);
            byte[] before = MakeDrive(1, 5000);
            Drive wizard = Open(i => new Drive(i));
            Next(wizard);
            Pick(wizard, 0);
            Next(wizard);
            Next(wizard);
            Pick(wizard, 0);
            Next(wizard);
            Next(wizard);
            Next(wizard);
            // Without CLicenseType set to Registered, Next from EditSector goes to the last page
            // with Next disabled; Back returns, and the destination drive is left untouched.
            Assert.Equal(ClonningSteps.EditSector, Step(wizard));
            Next(wizard);

            Assert.Equal(ClonningSteps.Step7_CloneCompleteInformaition, Step(wizard));
            Assert.False(Find<Button>(wizard, "btnNext").Enabled);
            Find<Button>(wizard, "btnBack").PerformClick();
            Assert.Equal(ClonningSteps.EditSector, Step(wizard));
            Assert.True(Find<Button>(wizard, "btnNext").Enabled);
            Assert.True(before.SequenceEqual(Drive(1)));
        }

        [Fact]
        public void DriveCloneOfARangeEditedInMegabytesCopiesThoseMegabytes()
        {
            byte[] from = MakeDrive(0, 8192);
            MakeDrive(1, 10240);
            Drive wizard = Open(i => new Drive(i));
            // Setting Registered lets this clone run past EditSector, unlike the unregistered test
            // above.
            wizard.CLicenseType = LicenseType.Registered;
            Next(wizard);
            Pick(wizard, 0);
            Next(wizard);
            Next(wizard);
            Pick(wizard, 0);
            Next(wizard);
            Next(wizard);
            SaveReportHereAndGoOn(wizard);
            Find<RadioButton>(wizard, "rb_EditMB").Checked = true;
            Find<Button>(wizard, "btn_SEndEdit").PerformClick();
            // An end of 2 megabytes is 2 × 1024 × 1024 / 512 = 4096 sectors, so sectors 0 to 4095
            // are copied and sector 4096 keeps drive 1's stamp.
            Find<NumericUpDown>(wizard, "num_SoruceEnd").Value = 2;
            Find<Button>(wizard, "btn_SEndEdit").PerformClick();
            Next(wizard);
            RunToSummary(wizard);

            byte[] to = Drive(1);
            Assert.True(Sectors(from, 0, 4096).SequenceEqual(Sectors(to, 0, 4096)));
            Assert.Equal(0xA1, to[4096 * Sector + 8]);
        }
    }
}
