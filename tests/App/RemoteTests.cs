using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using App.Imaging;
using App.Imaging2;
using Carving;
using FileModes;
using Recovery.PhysicalMedia;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// Drives of another machine: the remote stand-in (stubs/RemoteDisks/remote_disks.py) serves the
    /// test images on 127.0.0.1, the main window's "Connect to Machine" dialog lists them, and a raw
    /// scan reads them with the session key of their device. Each test starts the stand-in and
    /// stops it.
    /// </summary>
    public class RemoteTests : IDisposable
    {
        private readonly Process server;
        private readonly int port;

        public RemoteTests()
        {
            TestImages.Folder.ToString();
            new PhysicalDrive();
            string script = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(script, "stubs/RemoteDisks/remote_disks.py")))
            {
                script = Path.GetDirectoryName(script.TrimEnd('/'));
            }
            this.server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(script, "stubs/RemoteDisks/remote_disks.py") + "\" 0 \"" + TestImages.Folder + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            this.port = int.Parse(this.server.StandardOutput.ReadLine().Split(' ')[2]);
        }

        public void Dispose()
        {
            if (!this.server.HasExited)
            {
                this.server.Kill();
            }
            this.server.WaitForExit();
        }

        /// <summary>
        /// Connects through the dialog as the menu item opens it; true when it closed with OK.
        /// </summary>
        private bool Connect()
        {
            using (ConnectForm form = new ConnectForm())
            {
                form.Show();
                ((NumericUpDown) form.Controls.Find("port", true)[0]).Value = this.port;
                ((Button) form.Controls.Find("connect", true)[0]).PerformClick();
                return form.DialogResult == DialogResult.OK;
            }
        }

        /// <summary>
        /// A raw scan as the main window runs it, with the session key of the device's machine.
        /// </summary>
        private static List<string> Carve(string device, string volume)
        {
            string key = PhysicalDrive.SessionKey(device);
            frmBrowser.IsDriveSelected = volume == "";
            if (frmBrowser.IsDriveSelected)
            {
                frmBrowser.DriveReader = new global::App.Recovery.DiskReader(device, key);
            }
            else
            {
                frmBrowser.PartitionReader = new global::App.Recovery.VolumeReader(volume, device, key);
            }
            frmBrowser.FoundFiles = new List<CarvedFile>();
            global::App.Imaging.TempStore.Open();
            new DriveImageReader("drive", "partition", "", frmBrowser.IsDriveSelected).ReadDrive();
            return frmBrowser.FoundFiles.Select(f => f.Extension + " " + f.StartOffset + " " + f.EndOffset + " " + f.SizeText + " " + f.HasThumbnail).ToList();
        }

        [Fact]
        public void ScanOfTheMachinesPhotoDriveFindsWhatTheLocalScanFinds()
        {
            Assert.True(this.Connect());
            Assert.Equal(new[] { "PhysicalDrive0", "PhysicalDrive1", "127.0.0.1\\PhysicalDrive0", "127.0.0.1\\PhysicalDrive1" }, PhysicalDrive.Drives.Where(d => d.Contains("PhysicalDrive")));
            Assert.Equal(PhysicalDrive.GetSectorCount("PhysicalDrive1"), PhysicalDrive.GetSectorCount("127.0.0.1\\PhysicalDrive1"));
            Assert.Equal("STUB DISK 1", PhysicalDrive.GetModel("127.0.0.1\\PhysicalDrive1"));
            Assert.True(CarvingTests.ChooseTypes("JPG", "PNG", "BMP"));

            List<string> local = Carve("PhysicalDrive1", "");
            Assert.Equal(3, local.Count);
            Assert.Equal(local, Carve("127.0.0.1\\PhysicalDrive1", ""));

            // The machine's partitions are read from its partition table; a scan of one counts from
            // the partition's first sector, as on this machine.
            SortedList volumes = (SortedList) DiskImage.Volumes["127.0.0.1\\PhysicalDrive0"];
            Assert.Equal(new[] { "FAT16", "NTFS" }, volumes.Values.Cast<DiskImage.ImageHeader>().Select(h => h.fileSystem));
            Assert.Equal(Carve("PhysicalDrive0", "C:"), Carve("127.0.0.1\\PhysicalDrive0", (string) volumes.GetKey(0)));
        }

        [Fact]
        public void ASessionHeldAsAPlainSocketIsReadThroughIt()
        {
            Assert.True(this.Connect());
            Assert.True(PhysicalDrive.HasRemoteSession("127.0.0.1\\PhysicalDrive1"));
            Headers.ObjectStore.Add("127.0.0.1", ((FileSystemStructs.RemoteSession) Headers.ObjectStore.Get("127.0.0.1")).Socket);
            Assert.False(PhysicalDrive.HasRemoteSession("127.0.0.1\\PhysicalDrive1"));
            Assert.True(CarvingTests.ChooseTypes("PNG"));
            Assert.Equal(Carve("PhysicalDrive1", ""), Carve("127.0.0.1\\PhysicalDrive1", ""));
        }

        [Fact]
        public void AMachineThatDoesNotAnswerIsToldAndReadsFailOnceItStops()
        {
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int none = ((IPEndPoint) closed.LocalEndpoint).Port;
            closed.Stop();
            int drives = PhysicalDrive.Drives.Count;
            Assert.Equal("Cannot connect to 127.0.0.1 on port " + none + ". Check that the machine is on and that it serves its drives.", PhysicalDrive.AddMachine("127.0.0.1", none));
            Assert.Equal(drives, PhysicalDrive.Drives.Count);

            Assert.True(this.Connect());
            global::App.Recovery.DiskReader reader = new global::App.Recovery.DiskReader("127.0.0.1\\PhysicalDrive1", "127.0.0.1");
            int status = 0;
            Assert.NotNull(reader.ReadChunkAt(16, 1, ref status));
            Assert.Equal(1, status);
            this.server.Kill();
            this.server.WaitForExit();
            Assert.Null(reader.ReadChunkAt(16, 1, ref status));
            Assert.Equal(0, status);
        }
    }
}
