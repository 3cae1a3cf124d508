/*
 * Builds small MBR drive images in a temporary folder named by STUB_DRIVES, sets up a cloning job
 * in the static wizard state as the wizard would, runs PerformCloning and checks the destination
 * image sector by sector. MakeDrive must run before NewJob, because Initiate reads the drives that
 * exist when NewJob calls it. NewJob then fills WizardState.CProgress.State, which DriveToDrive
 * and the tests adjust before the engine starts. Each test may also leave a bad-sector list beside
 * the executable and a registry key under its project name; Dispose removes both along with the
 * drives.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GeekInitiate;
using GeekLogRpt;
using Microsoft.Win32;
using PellaVan;
using WizardState = PellaVan.CloneState;
using Xunit;

// The disk stand-in takes its drives from the process-wide STUB_DRIVES, and the clone engine keeps
// its job in statics; so test classes run one at a time (tests/xunit.runner.json), and these tests
// put STUB_DRIVES back.

namespace Tests.PellaVan
{
    /// <summary>
    /// Runs the clone engine the way the wizard sets it up (WizardState.NewState, Initiate, the
    /// File wizard as ParentWizard.MirrorImage) on drives of the disk stand-in made here.
    /// </summary>
    public class CloneEngineTests : IDisposable
    {
        private const int Sector = 512;
        /// <summary>
        /// Each test instance gets its own drives folder, which STUB_DRIVES points at until Dispose
        /// restores the old value.
        /// </summary>
        private readonly string _drives = Path.Combine(Path.GetTempPath(), "pellavan-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldDrives = Environment.GetEnvironmentVariable("STUB_DRIVES");
        /// <summary>
        /// A unique project name keeps each test's registry key apart, so Dispose deletes only its
        /// own.
        /// </summary>
        private readonly string _project = "PellaVan test " + Guid.NewGuid().ToString("N");
        /// <summary>
        /// Tests that write this file list sector numbers in it; those sectors then come out
        /// zero-filled and counted as not cloned.
        /// </summary>
        private readonly string _badSectorFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\Bad Sector Info.txt";
        private global::PellaVan.File _wizard;

        public CloneEngineTests()
        {
            Directory.CreateDirectory(_drives);
            Environment.SetEnvironmentVariable("STUB_DRIVES", _drives);
        }

        public void Dispose()
        {
            if (_wizard != null)
                _wizard.Dispose();
            System.IO.File.Delete(_badSectorFile);
            // Passing false makes the delete quiet when the key was never created.
            Registry.LocalMachine.DeleteSubKeyTree("Software\\GeekCLP\\" + _project, false);
            Environment.SetEnvironmentVariable("STUB_DRIVES", _oldDrives);
            Directory.Delete(_drives, true);
        }

        /// <summary>
        /// A drive image of sectors sectors, each stamped with the drive and its number, with an
        /// MBR holding the given (type, start, count) partitions.
        /// </summary>
        private void MakeDrive(int index, long sectors, params int[][] partitions)
        {
            // Every sector but 0 starts with its own number as a little-endian long and has 0xA0
            // plus the drive index at byte 8, so a copied sector shows where it came from. For
            // example, sector 4000 of drive 1 starts with 4000 and has 0xA1 at byte 8. Sector 0
            // stays zero except for the partition table and signature.
            byte[] disk = new byte[sectors * Sector];
            for (long s = 1; s < sectors; s++)
            {
                BitConverter.GetBytes(s).CopyTo(disk, s * Sector);
                disk[s * Sector + 8] = (byte)(0xA0 + index);
            }
            for (int i = 0; i < partitions.Length; i++)
            {
                // Entry i of the MBR table is 16 bytes at 446 + 16 i: byte 0 is the boot flag, set
                // to 0x80 only for the first entry, byte 4 is the type, then the start sector at 8
                // and the sector count at 12 as 32-bit values.
                int entry = 446 + i * 16;
                disk[entry] = (byte)(i == 0 ? 0x80 : 0);
                disk[entry + 4] = (byte)partitions[i][0];
                BitConverter.GetBytes(partitions[i][1]).CopyTo(disk, entry + 8);
                BitConverter.GetBytes(partitions[i][2]).CopyTo(disk, entry + 12);
            }
            disk[510] = 0x55;
            disk[511] = 0xAA;
            System.IO.File.WriteAllBytes(DrivePath(index), disk);
        }

        private string DrivePath(int index)
        {
            return Path.Combine(_drives, "PhysicalDrive" + index + ".img");
        }

        private static byte[] Sectors(byte[] disk, long first, long count)
        {
            // The slice is count sectors starting at sector first; byte offsets are cast to int,
            // which holds for images of this size.
            return disk.Skip((int)(first * Sector)).Take((int)(count * Sector)).ToArray();
        }

        /// <summary>
        /// The wizard's start: a new state, the drives found by Initiate, the File wizard; then the
        /// job's settings as the wizard's pages leave them.
        /// </summary>
        private CloningProcessState NewJob(CurrentCloningAction action)
        {
            // NewState and fresh Initiate lists clear what an earlier test left in the statics
            // before the drives are read again.
            WizardState.NewState();
            Initiate.AlHardDrives = new ArrayList();
            Initiate.PartitionList = new ArrayList();
            Initiate initiate = new Initiate();
            initiate.LoadDriveAndPartitionInformaiton();
            _wizard = new global::PellaVan.File(initiate);
            Assert.Same(_wizard, ParentWizard.MirrorImage);

            // Defaults every job shares: a forward normal clone, BSectorRAttemp of 1, registered,
            // and a report file inside the drives folder so Dispose removes it.
            CloningProcessState state = WizardState.CProgress.State;
            state.CCloningAction = action;
            state.CNormalCloneType = new CloneType { CurrentMode = CMode.Forward, CurrentType = CType.Nomal };
            state.MainCloneType = state.CNormalCloneType;
            state.IsRegister = true;
            state.BSectorRAttemp = 1;
            state.SetCurrentProjectName = _project;
            state.LogReportSaveLocation = Path.Combine(_drives, "GekRpt0.glf");
            return state;
        }

        private PerformCloning DriveToDrive(long sectors, Action<CloningProcessState> settings = null)
        {
            CloningProcessState state = NewJob(CurrentCloningAction.DriveToDrive);
            // The first two drives Initiate found become source and destination, matching the "0"
            // and "1" passed to PerformDriveCloning.
            WizardState.CProgress.SourceDriveInfo = (FullDriveInfo)Initiate.AlHardDrives[0];
            WizardState.CProgress.DestinationDriveInfo = (FullDriveInfo)Initiate.AlHardDrives[1];
            state.Source.Ending = sectors;
            state.Destination.Ending = sectors;
            // The callback runs after the defaults, so a test can replace the clone type or counts
            // before the engine starts.
            if (settings != null)
                settings(state);
            PerformCloning engine = new PerformCloning();
            engine.PerformDriveCloning("0", "1");
            engine.Dispose(true);
            return engine;
        }

        [Fact]
        public void WizardOpensOnItsWelcomePage()
        {
            MakeDrive(0, 2000);
            NewJob(CurrentCloningAction.None);

            _wizard.Show();
            Application.DoEvents();

            Assert.True(_wizard.Controls.Find("panel_Welcome", false).Single().Visible);
            Assert.Empty(_wizard.Controls.Find("panel_SelectFile", false));
            Assert.False(_wizard.Controls.Find("btnBack", false).Single().Enabled);
        }

        [Fact]
        public void DriveCopiedToDriveHasIdenticalSectors()
        {
            MakeDrive(0, 8292, new[] { 0x07, 63, 4000 });
            MakeDrive(1, 12000, new[] { 0x0B, 2048, 8000 });

            // The source has 8292 sectors and the destination 12000. The first 8292 sectors, MBR
            // included, must match, sector 8292 must keep drive 1's 0xA1 stamp, and nothing may be
            // counted as not cloned.
            DriveToDrive(8292);

            byte[] source = System.IO.File.ReadAllBytes(DrivePath(0));
            byte[] destination = System.IO.File.ReadAllBytes(DrivePath(1));
            Assert.True(source.SequenceEqual(Sectors(destination, 0, 8292)));
            Assert.Equal(0xA1, destination[8292 * Sector + 8]);
            Assert.True(WizardState.CProgress.State.IsComplete);
            Assert.Equal(0, WizardState.CProgress.State.NumberOfSectorNotClone);
        }

        [Fact]
        public void PartitionCopiedToPartitionCopiesItsSectorsAndEntry()
        {
            MakeDrive(0, 6000, new[] { 0x07, 63, 2000 }, new[] { 0x0C, 2063, 3000 });
            MakeDrive(1, 8000, new[] { 0x83, 1000, 4000 });
            CloningProcessState state = NewJob(CurrentCloningAction.PartitionToPartition);
            // PartitionList holds drive 0's two partitions at 0 and 1 and drive 1's at 2, so the
            // copy goes from the 3000 sectors at 2063 to the partition at 1000.
            PartitionInfo source = (PartitionInfo)Initiate.PartitionList[1];
            PartitionInfo destination = (PartitionInfo)Initiate.PartitionList[2];
            Assert.Equal("E: (Disk # 1)", destination.CureentPartitionName);
            WizardState.CProgress.SourcePartitionInformation = source;
            WizardState.CProgress.DestinationPartitionInformation = destination;
            state.Source.Starting = source.StartSector;
            // Ending takes SectorInPartition, a count of sectors, as the expected 3000-sector copy
            // shows.
            state.Source.Ending = source.SectorInPartition;
            state.Destination.Starting = destination.StartSector;
            state.Destination.Ending = destination.SectorInPartition;

            PerformCloning engine = new PerformCloning();
            engine.PerformPartationCloning("0", "1");
            engine.Dispose(true);

            byte[] from = System.IO.File.ReadAllBytes(DrivePath(0));
            byte[] to = System.IO.File.ReadAllBytes(DrivePath(1));
            // Sectors 1000 to 3999 get the copy; sector 4000, the first past the 3000 copied,
            // keeps drive 1's stamp even though the old partition ran to 4999.
            Assert.True(Sectors(from, 2063, 3000).SequenceEqual(Sectors(to, 1000, 3000)));
            Assert.Equal(0xA1, to[4000 * Sector + 8]);
            // The destination's first entry keeps its start of 1000 but takes the source's type
            // 0x0C and count 3000, and its boot flag ends up 0.
            Assert.Equal(0x00, to[446]);
            Assert.Equal(0x0C, to[446 + 4]);
            Assert.Equal(1000, BitConverter.ToInt32(to, 446 + 8));
            Assert.Equal(3000, BitConverter.ToInt32(to, 446 + 12));
        }

        [Fact]
        public void SectorsListedAsBadAreCountedAndZeroFilled()
        {
            MakeDrive(0, 6000, new[] { 0x07, 63, 5000 });
            MakeDrive(1, 6000);
            System.IO.File.WriteAllText(_badSectorFile, "1000,1001,3000");

            DriveToDrive(6000);

            byte[] source = System.IO.File.ReadAllBytes(DrivePath(0));
            byte[] destination = System.IO.File.ReadAllBytes(DrivePath(1));
            long[] bad = { 1000, 1001, 3000 };
            // Bad sectors must be zeros on the destination and every other sector an exact copy;
            // the failing sector number goes into the assertion message.
            for (long s = 0; s < 6000; s++)
            {
                byte[] expected = bad.Contains(s) ? new byte[Sector] : Sectors(source, s, 1);
                Assert.True(expected.SequenceEqual(Sectors(destination, s, 1)), "sector " + s);
            }
            Assert.Equal(3, WizardState.CProgress.State.NumberOfSectorNotClone);
            // BadSectorInfo is sorted before comparing, so the order in which the sectors were
            // recorded does not matter.
            Assert.Equal(bad, CloningInformation.BadSectorInfo.Cast<GetBadSectorInformation>().Select(b => b.SourceSectorNumber).OrderBy(s => s));
        }

        /// <summary>
        /// Bypass: 8 sectors read, 24 zero, in 32-sector blocks; the 4 sectors left at the range
        /// end are the start of one more.
        /// </summary>
        [Fact]
        public void BypassCopiesTheReadPartOfEachBlockUpToTheRangeEnd()
        {
            MakeDrive(0, 200);
            MakeDrive(1, 200);
            byte[] before = System.IO.File.ReadAllBytes(DrivePath(1));
            System.IO.File.WriteAllText(_badSectorFile, "2");

            DriveToDrive(100, state =>
            {
                // In a bypass clone the counts are reused: NumberOfSectorNotClone gives the 8
                // sectors read and NumberOfSectorSkip the 24 zero-filled in each 32-sector block.
                state.CNormalCloneType = state.MainCloneType = new CloneType { CurrentMode = CMode.Forward, CurrentType = CType.ByPass };
                state.NumberOfSectorNotClone = 8;
                state.NumberOfSectorSkip = 24;
            });

            byte[] source = System.IO.File.ReadAllBytes(DrivePath(0));
            byte[] destination = System.IO.File.ReadAllBytes(DrivePath(1));
            for (long s = 0; s < 200; s++)
            {
                // Below sector 100, a sector is copied when s % 32 < 8 and it is not the bad
                // sector 2; otherwise it is zeros. Blocks start at 0, 32, 64 and 96, so sector 40
                // gives 40 % 32 = 8 and is zeros, while sector 97 gives 1 and is copied. From 100
                // on, the destination is unchanged.
                byte[] expected = s >= 100 ? Sectors(before, s, 1) : s % 32 < 8 && s != 2 ? Sectors(source, s, 1) : new byte[Sector];
                Assert.True(expected.SequenceEqual(Sectors(destination, s, 1)), "sector " + s);
            }
        }

        [Fact]
        public void FiveBadSectorsTogetherAreJumpedAndTheAreaClonedBackward()
        {
            MakeDrive(0, 6000, new[] { 0x07, 63, 5000 });
            MakeDrive(1, 6000);
            System.IO.File.WriteAllText(_badSectorFile, "2000,2001,2002,2003,2004");

            DriveToDrive(6000);

            byte[] source = System.IO.File.ReadAllBytes(DrivePath(0));
            byte[] destination = System.IO.File.ReadAllBytes(DrivePath(1));
            for (long s = 0; s < 6000; s++)
            {
                // Only the five bad sectors are zeros; the rest of the drive, before and after
                // them, is copied.
                byte[] expected = s >= 2000 && s <= 2004 ? new byte[Sector] : Sectors(source, s, 1);
                Assert.True(expected.SequenceEqual(Sectors(destination, s, 1)), "sector " + s);
            }
            // One jump is recorded, from the last bad sector 2004 to the end at 6000, finished in
            // backward mode, and the sectors after the bad run are still copied.
            GetJumpInformation jump = (GetJumpInformation)CloningInformation.JumpInfo.Cast<object>().Single();
            Assert.Equal(2004, jump.SourceSatringSector);
            Assert.Equal(6000, jump.SourceEndingSector);
            Assert.Equal(CMode.Backward, jump.CurrentCloneType.CurrentMode);
            Assert.True(jump.IsComplete);
            Assert.Equal(5, WizardState.CProgress.State.NumberOfSectorNotClone);
        }

        [Fact]
        public void SavedReportLoadsBackTheStateForResume()
        {
            MakeDrive(0, 2000);
            MakeDrive(1, 2000);
            CloningProcessState state = NewJob(CurrentCloningAction.DriveToDrive);
            WizardState.CProgress.SourceDriveInfo = (FullDriveInfo)Initiate.AlHardDrives[0];
            WizardState.CProgress.DestinationDriveInfo = (FullDriveInfo)Initiate.AlHardDrives[1];
            state.Source.Ending = 2000;
            // A job stopped partway through a jump: position 1536 of 2000 on both drives, index 1,
            // seven sectors not cloned, and one jump entry and one bad sector entry for the report
            // to carry.
            state.Source.Current = 1536;
            state.Destination.Current = 1536;
            state.CCloningMode = CurrentCloningMode.OnGbJumpArea;
            state.CCloneCycle = CloningCycle.JumpInProgress;
            state.Index = 1;
            state.NumberOfSectorNotClone = 7;
            CloningInformation.JumpInfo.Add(new GetJumpInformation { SourceSatringSector = 100, SourceEndingSector = 600, TotalNumberOfSectorClone = 500 });
            CloningInformation.BadSectorInfo.Add(new GetBadSectorInformation { SourceSectorNumber = 99, DestinationSectorNumber = 99 });
            PerformCloning engine = new PerformCloning();
            // The engine never runs; the test relies on Dispose(true) to save the report at
            // LogReportSaveLocation, log an explicit stop and write the project's registry key.
            engine.Dispose(true);

            // Clearing the static state and report data first means every value checked below
            // comes from the saved file.
            WizardState.NewState();
            CloningInformation.Reset();
            SaveStae.State.RptData = new ReportData();
            // The report is read back through the wizard's TempRpt and copied into the current
            // state, as resuming the job needs.
            _wizard.TempRpt.OpenDocument(state.LogReportSaveLocation);
            WizardState.CProgress.State.Clone(SaveStae.State.RptData.State);

            CloningProcessState resumed = WizardState.CProgress.State;
            Assert.Equal(CurrentCloningAction.DriveToDrive, resumed.CCloningAction);
            Assert.Equal(CurrentCloningMode.OnGbJumpArea, resumed.CCloningMode);
            Assert.Equal(CloningCycle.JumpInProgress, resumed.CCloneCycle);
            Assert.Equal(1536, resumed.Source.Current);
            Assert.Equal(1536, resumed.Destination.Current);
            Assert.Equal(2000, resumed.Source.Ending);
            Assert.Equal(1, resumed.Index);
            Assert.Equal(7, resumed.NumberOfSectorNotClone);
            Assert.False(resumed.IsComplete);
            Assert.Equal(500, ((GetJumpInformation)CloningInformation.JumpInfo[0]).TotalNumberOfSectorClone);
            Assert.Equal(99, ((GetBadSectorInformation)CloningInformation.BadSectorInfo[0]).SourceSectorNumber);
            Assert.Contains(CloningInformation.LogInfo.Cast<SaveLongReportVal>(), l => l.dislayMessage.StartsWith("Explicitly stopped"));
            using (RegistryKey job = Registry.LocalMachine.OpenSubKey("Software\\GeekCLP\\" + _project))
            {
                Assert.Equal(state.LogReportSaveLocation, job.GetValue("FileToRun"));
                // The registry key points at the report to run and marks the clone as not
                // complete.
                Assert.False(Convert.ToBoolean(job.GetValue("CloneComplete")));
            }
        }
    }
}
