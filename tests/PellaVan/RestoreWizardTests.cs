using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GeekInitiate;
using GeekLogRpt;
using PellaVan;
using Xunit;

namespace Tests.PellaVan
{
    /// <summary>
    /// The File wizard restoring images made by the drive and partition wizards: to a partition,
    /// to a drive, a drive image to a drive; a restore cancelled during the copy and resumed,
    /// zero-filled or retried; the report.
    /// </summary>
    public class RestoreWizardTests : WizardTest
    {
        private readonly List<Form> _seen = new List<Form>();
        private int _start;

        public RestoreWizardTests()
        {
            Seen = form => _seen.Add(form);
        }

        private static CloningProcessState State
        {
            get { return global::PellaVan.CloneState.CProgress.State; }
        }

        /// <summary>
        /// An image of the partition in row row of the partition wizard's source list.
        /// </summary>
        private long _heldSectors;

        private string PartitionImage(int row, bool compress = false, bool cancel = false)
        {
            string image = Path.Combine(Drives, "partition" + row + ".img");
            Func<Partition> start = () =>
            {
                // Made anew on a retry (see CancelDuringCopy), with no question to replace the last.
                System.IO.File.Delete(image);
                Partition wizard = Open(i => new Partition(i));
                Next(wizard);
                Pick(wizard, row);
                Next(wizard);
                Find<RadioButton>(wizard, "rb_PartitiontoImage").Checked = true;
                Next(wizard);
                Browse(wizard, "Dlg_SaveImgFile", "btn_BrowseImageFileLocation", image);
                Find<RadioButton>(wizard, compress ? "rb_Compress" : "rb_WithoutCompress").Checked = true;
                Next(wizard);
                Next(wizard);
                SaveReportHereAndGoOn(wizard);
                return wizard;
            };
            if (cancel)
            {
                // The image as Do nothing leaves it, its table saved after the blocks written so
                // far; taken while the job is held, so no block written after it can overlap it.
                string held = image + ".held";
                Partition cancelled = CancelDuringCopy(start, wizard =>
                {
                    ((PerformCloning)typeof(ParentWizard).GetField("PCloning", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard)).SaveFileData();
                    System.IO.File.Copy(image, held);
                    _heldSectors = State.Source.SectorClone;
                });
                RunUntil(() => cancelled.IsDisposed);
                return held;
            }
            else
                RunToSummary(start());
            return image;
        }

        /// <summary>
        /// The File wizard on its image page with image opened, its report to be saved in the
        /// drives' folder.
        /// </summary>
        private global::PellaVan.File Restore(string image)
        {
            global::PellaVan.File wizard = Open(i => new global::PellaVan.File(i));
            ReportHere(wizard, "restore");
            Next(wizard);
            Browse(wizard, "Dlg_OpenImgFile", "bt_OpenImageFile", image);
            return wizard;
        }

        private static string[] Listed(Form wizard)
        {
            return Find<ListView>(wizard, "lvDestination").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void PartitionImageRestoredFromTheMainWindowCommandThroughTheDemoNag()
        {
            byte[] from = MakeDrive(0, 6000, new[] { 0x07, 63, 2000 }, new[] { 0x0C, 2063, 3000 });
            MakeDrive(1, 8000, new[] { 0x83, 1000, 4000 });
            string image = PartitionImage(0);
            string[] report = null;
            int action = 0;
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 20 };
            user.Tick += delegate
            {
                global::PellaVan.File wizard = Application.OpenForms.OfType<global::PellaVan.File>().SingleOrDefault();
                if (wizard == null || !wizard.Visible || Application.OpenForms.Cast<Form>().Any(f => f.Modal && !(f is ParentWizard)))
                    return;
                if (action > 1500)
                {
                    wizard.Dispose();
                    return;
                }
                switch (action++)
                {
                    case 0: ReportHere(wizard, "restore"); Next(wizard); break;
                    case 1: Browse(wizard, "Dlg_OpenImgFile", "bt_OpenImageFile", image); break;
                    case 2: Next(wizard); Next(wizard); Pick(wizard, Array.FindIndex(Listed(wizard), name => name.EndsWith("(Disk # 1)"))); Next(wizard); break;
                    case 3: Next(wizard); break;
                    default:
                        if (Summarised(wizard) && report == null && _seen.OfType<DemoNotification>().Any())
                        {
                            Seen = form => report = new[] { form.Controls.Find("label_Source", true).Single().Text }
                                .Concat(Find<ListView>(form, "lv_Report").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text)).ToArray();
                            Find<Button>(wizard, "button_ShowDetailReport").PerformClick();
                        }
                        else if (report != null)
                            Find<Button>(wizard, "btnCancel").PerformClick();
                        break;
                }
            };
            user.Start();
            using (Form owner = new Form())
            {
                owner.Show();
                CloneWizards.ShowRestoreWizard(owner);
            }
            user.Dispose();

            byte[] to = Drive(1);
            Assert.True(Sectors(from, 63, 2000).SequenceEqual(Sectors(to, 1000, 2000)));
            Assert.Equal(3000, BitConverter.ToInt64(to, 3000 * Sector));
            Assert.Equal(0x07, to[446 + 4]);
            Assert.Equal(2000, BitConverter.ToInt32(to, 446 + 12));
            Assert.Contains("C: (Disk # 0)", report[0]);
            Assert.Contains(report, line => line.StartsWith("Cloning task complete successfully"));
        }

        [Fact]
        public void PartitionImageRestoredToADriveStartsWhereTheRangeWasEdited()
        {
            byte[] from = MakeDrive(0, 3000, new[] { 0x07, 63, 2000 });
            MakeDrive(1, 4000, new[] { 0x83, 100, 3000 });
            string image = PartitionImage(0);
            global::PellaVan.File wizard = Restore(image);
            wizard.CLicenseType = LicenseType.Registered;
            Next(wizard);
            Find<RadioButton>(wizard, "rb_FiletoDrive").Checked = true;
            Next(wizard);
            Assert.Equal(new[] { "Disk#0", "Disk#1" }, Listed(wizard));
            Pick(wizard, 1);
            Next(wizard);
            Next(wizard);
            Assert.Equal(ClonningSteps.EditSector, Step(wizard));
            Find<Button>(wizard, "btn_DStartEdit").PerformClick();
            Find<NumericUpDown>(wizard, "num_DestinatonStart").Value = 100;
            Find<Button>(wizard, "btn_DStartEdit").PerformClick();
            Next(wizard);
            RunToSummary(wizard);

            byte[] to = Drive(1);
            Assert.True(Sectors(from, 63, 2000).SequenceEqual(Sectors(to, 100, 2000)));
            Assert.Equal(0xA1, to[99 * Sector + 8]);
            Assert.Equal(0xA1, to[2100 * Sector + 8]);
        }

        [Fact]
        public void DriveImageRestoredToADriveFromBehindTheLicenceCheck()
        {
            byte[] from = MakeDrive(0, 6000, new[] { 0x07, 63, 2000 }, new[] { 0x0C, 2063, 3000 });
            MakeDrive(1, 5000);
            MakeDrive(2, 7000, new[] { 0x83, 63, 6000 });
            string image = Path.Combine(Drives, "drive.img");
            Drive imaging = Open(i => new Drive(i));
            Next(imaging);
            Pick(imaging, 0);
            Next(imaging);
            Find<RadioButton>(imaging, "rb_DrivetoImage").Checked = true;
            Next(imaging);
            Browse(imaging, "Dlg_SaveImgFile", "btn_BrowseImageFileLocation", image);
            Next(imaging);
            Next(imaging);
            SaveReportHereAndGoOn(imaging);
            RunToSummary(imaging);

            global::PellaVan.File wizard = Restore(image);
            wizard.CLicenseType = LicenseType.Registered;
            Next(wizard);
            Assert.Equal(new[] { "Disk#0", "Disk#2" }, Listed(wizard));
            Pick(wizard, 1);
            Next(wizard);
            Next(wizard);
            Next(wizard);
            RunToSummary(wizard);

            byte[] to = Drive(2);
            Assert.True(from.SequenceEqual(Sectors(to, 0, 6000)));
            Assert.Equal(0xA2, to[6000 * Sector + 8]);
        }

        /// <summary>
        /// Starts restoring a compressed image of a 16384-sector partition onto the partition of
        /// drive 1 and cancels the copy once it has begun, answering the cancel with DeadAction.
        /// </summary>
        private global::PellaVan.File CancelDuringRestore(out byte[] from, out string image)
        {
            from = MakeDrives();
            string made = image = PartitionImage(0, true);
            return CancelDuringCopy(() => StartRestoreToDrive1(made));
        }

        /// <summary>
        /// Drive 0 with a 16384-sector partition, drive 1 with a larger one at a start of its own,
        /// so that no other run's unfinished job matches this one.
        /// </summary>
        private byte[] MakeDrives()
        {
            _start = 1000 + new Random().Next(1000);
            byte[] from = MakeDrive(0, 17000, new[] { 0x07, 63, 16384 });
            MakeDrive(1, 19000, new[] { 0x83, _start, 17000 });
            return from;
        }

        /// <summary>
        /// Starts a copy of drive 0's 16384-sector partition with start and cancels it once part
        /// of it is done (see HoldAfterTheFirstBlock), first calling whileHeld. On a busy machine
        /// this thread may get the CPU only once the whole partition is copied: that job is then
        /// let run to its end and the copy started again on fresh drives, at most five times.
        /// </summary>
        private T CancelDuringCopy<T>(Func<T> start, Action<ParentWizard> whileHeld = null) where T : ParentWizard
        {
            for (int tries = 1; ; tries++)
            {
                T wizard = start();
                Thread job = (Thread)typeof(ParentWizard).GetField("WriteThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
                HoldAfterTheFirstBlock(job);
                if (State.Source.SectorClone < 16384 || tries == 5)
                {
                    Assert.InRange(State.Source.SectorClone, 1, 16383);
                    if (whileHeld != null)
                        whileHeld(wizard);
                    Find<Button>(wizard, "btnCancel").PerformClick();
                    return wizard;
                }
                job.Resume();
                RunToSummary(wizard);
                MakeDrives();
            }
        }

        /// <summary>
        /// The copy of a few blocks is quicker than a click, and on a busy machine quicker than
        /// another thread may be scheduled to watch it. So this thread watches it: each time it
        /// waits (first for this thread's messages, which have not run since the click that
        /// started it) it is held, as the cancel holds it, and let go again once the wait is
        /// over, until its first block is written; it is left held then.
        /// </summary>
        private static void HoldAfterTheFirstBlock(Thread job)
        {
            while (true)
            {
                while (State.Source.SectorClone == 0 && (job.ThreadState & ThreadState.WaitSleepJoin) == 0 && job.IsAlive)
                {
                }
                job.Suspend();
                RunUntil(() => (job.ThreadState & ThreadState.Suspended) != 0);
                if (State.Source.SectorClone != 0)
                    break;
                job.Resume();
            }
        }

        private global::PellaVan.File StartRestoreToDrive1(string image)
        {
            global::PellaVan.File wizard = Restore(image);
            Next(wizard);
            Next(wizard);
            Pick(wizard, Array.FindIndex(Listed(wizard), name => name.EndsWith("(Disk # 1)")));
            Next(wizard);
            Next(wizard);
            return wizard;
        }

        [Fact]
        public void RestoreCancelledDuringTheCopyIsResumedToTheEnd()
        {
            byte[] from;
            string image;
            global::PellaVan.File wizard = CancelDuringRestore(out from, out image);
            RunUntil(() => wizard.IsDisposed);
            Assert.False(Sectors(from, 63, 16384).SequenceEqual(Sectors(Drive(1), _start, 16384)));
            Assert.False(State.IsComplete);

            wizard = Restore(image);
            Next(wizard);
            Next(wizard);
            Pick(wizard, Array.FindIndex(Listed(wizard), name => name.EndsWith("(Disk # 1)")));
            Next(wizard);
            Assert.Single(_seen.OfType<ResumeCloning>());
            RunToSummary(wizard);

            Assert.True(Sectors(from, 63, 16384).SequenceEqual(Sectors(Drive(1), _start, 16384)));
            Assert.Contains(CloningInformation.LogInfo.Cast<SaveLongReportVal>(), line => line.dislayMessage.StartsWith("Resume Cloning Process"));
        }

        /// <summary>
        /// The partition wizard on drive 0's partition to drive 1's, up to the step after the
        /// destination, where a kept job is offered for resume.
        /// </summary>
        private Partition PartitionCloneToDrive1()
        {
            Partition wizard = Open(i => new Partition(i));
            ReportHere(wizard, "partition");
            Next(wizard);
            Pick(wizard, 0);
            Next(wizard);
            Next(wizard);
            Pick(wizard, 0);
            Next(wizard);
            return wizard;
        }

        [Fact]
        public void PartitionCloneCancelledDuringTheCopyIsResumedToTheEnd()
        {
            byte[] from = MakeDrives();
            Partition wizard = CancelDuringCopy(() =>
            {
                Partition started = PartitionCloneToDrive1();
                Next(started);
                Next(started);
                return started;
            });
            RunUntil(() => wizard.IsDisposed);
            Assert.False(Sectors(from, 63, 16384).SequenceEqual(Sectors(Drive(1), _start, 16384)));

            wizard = PartitionCloneToDrive1();
            Assert.Single(_seen.OfType<ResumeCloning>());
            RunToSummary(wizard);

            Assert.True(Sectors(from, 63, 16384).SequenceEqual(Sectors(Drive(1), _start, 16384)));
        }

        [Fact]
        public void RestoreCancelledWithZeroFillLeavesTheRestZero()
        {
            DeadAction = DeadDriveAction.WriteZeroOnDestination;
            byte[] from;
            string image;
            global::PellaVan.File wizard = CancelDuringRestore(out from, out image);
            RunToSummary(wizard);

            byte[] to = Drive(1);
            long copied = State.Destination.ZeroFill - _start;
            Assert.InRange(copied, 1, 16383);
            Assert.True(Sectors(from, 63, copied).SequenceEqual(Sectors(to, _start, copied)));
            Assert.True(Sectors(to, _start + copied, 16384 - copied).All(b => b == 0));
            Assert.Equal(0xA1, to[(_start + 16384) * Sector + 8]);
        }

        [Fact]
        public void PartitionImageCancelledDuringTheCopyReadsBackWhatItHolds()
        {
            byte[] from = MakeDrives();
            string image = PartitionImage(0, false, true);
            long copied = _heldSectors;

            RecoverImage read = new RecoverImage();
            Assert.True(read.OpenFile(image));
            byte[] back = null;
            Thread reading = new Thread(() => back = read.ReadBlock(0, 16384)) { IsBackground = true };
            reading.Start();
            Assert.True(reading.Join(10000), "the read did not end");
            read.Dispose();
            Assert.True(Sectors(from, 63, copied).SequenceEqual(Sectors(back, 0, copied)));
            Assert.True(Sectors(back, 16383, 1).All(b => b == 0));
        }

        [Fact]
        public void RestoreCancelledAndRetriedGoesOnToTheEnd()
        {
            DeadAction = DeadDriveAction.RetryReadAttemps;
            byte[] from;
            string image;
            global::PellaVan.File wizard = CancelDuringRestore(out from, out image);
            RunToSummary(wizard);

            Assert.True(Sectors(from, 63, 16384).SequenceEqual(Sectors(Drive(1), _start, 16384)));
        }
    }
}
