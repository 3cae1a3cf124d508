/*
 * Lists the physical drives and their volumes in a tree, keeps the selection in static fields, and
 * starts one of two scans. A raw scan runs DriveImageReader on its own thread while a half-second
 * timer polls its progress until IsScanDone turns true. A file-system scan runs under a modal wait
 * dialog and is then waited on until State becomes ScanDone. Both fill the static FoundFiles list,
 * which is shown in a details list and in paged thumbnail controls whose check states are kept in
 * step under the IsUpdatingChecks flag. Checked files can then be saved to a folder, and results
 * can be written to or read back from a session file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using App.Recovery;
using App.Imaging2;
using Carving;
using Dialogs;
using FileModes;
using GallaLor.FileHeaders;
using Recovery.PhysicalMedia;
using Scanning;

namespace App.Imaging
{
    /// <summary>
    /// The main window: the drives with their partitions, the scans and their results. It holds
    /// the state that the scanners, readers and dialogs share as static fields.
    /// </summary>
    internal class frmBrowser : Form
    {
        public static string ProductTitle = "Zalrenix Photo Recovery";
        public static string VersionText = "Product Version 2.0.14";
        /// <summary>
        /// Resolved against the application's base directory, so the file is found beside the
        /// executable whatever the working directory is.
        /// </summary>
        public static string HeadersFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "headers.dat");
        /// <summary>
        /// An empty string means nothing is selected; tsbScan_Click and tmsiLoad_Click refuse to
        /// act while it is "".
        /// </summary>
        public static string SelectedDevice = "";
        public static string SelectedVolume = "";
        public static string SelectedDriveText = "";
        public static string SelectedVolumeText = "";
        public static string string_8 = "";
        public static string TotalSizeText = "";
        public static int[] HeaderFirstBytes;
        public static int[] HeaderOffsets;
        public static int ThumbnailCellWidth = 175;
        public static int ThumbnailCellHeight = 170;
        public static int ThumbnailListMargin = 20;
        public static int ThumbnailRowGap = 5;
        /// <summary>
        /// True when the constructor's license check returns const_1 or a registration succeeds; it
        /// hides the register button and menu item and lets tmsiRecoverAll_Click save files.
        /// </summary>
        public static bool bool_0;
        /// <summary>
        /// True when a top-level drive node is selected and false for a volume node; it decides
        /// whether DriveReader or PartitionReader is built and which label describes the selection.
        /// </summary>
        public static bool IsDriveSelected;
        public static bool IsScanDone;
        /// <summary>
        /// Set while this code changes check boxes itself, so that lvDetails_ItemChecked ignores
        /// those changes instead of writing them back into FoundFiles and re-syncing the
        /// thumbnails.
        /// </summary>
        public static bool IsUpdatingChecks;
        public static List<int> SelectedTypes = new List<int>();
        /// <summary>
        /// A file's index in this list is the value stored in each details item's Tag and in each
        /// thumbnail's ItemIndex, so the list must not be reordered while they are shown.
        /// </summary>
        public static List<CarvedFile> FoundFiles = new List<CarvedFile>();
        public static SortedDictionary<int, HeadersStorageManager> FileTypes;
        /// <summary>
        /// Only the reader that matches the selection kind is replaced by a scan or a load; the
        /// other keeps whatever it held before.
        /// </summary>
        public static DiskReader DriveReader;
        public static VolumeReader PartitionReader;
        public ScanBase FileSystemScanner;
        /// <summary>
        /// Set to Scanning before a file-system scan starts; tsbFileSystemScan_Click then waits
        /// until it reads ScanDone.
        /// </summary>
        public BrowserState State;
        public CultureInfo Culture;
        internal ToolStripButton tsbRegister;
        internal ToolStripMenuItem tsmiRegister;
        private ToolStripButton tsbNextPage;
        private ToolStripButton tsbPrevPage;
        private ToolStripButton tsbCheckAll;
        private About about;
        private MenuStrip menuStrip;
        private ToolStrip toolStrip;
        private TreeView tvDrives;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblStatus;
        private ToolStripStatusLabel lblSummary;
        private ToolStripProgressBar progressBar;
        private ListView lvDetails;
        private ListView lvThumbs;
        private ImageList fileTypeImages;
        private System.Windows.Forms.Timer scanTimer;
        private App.Imaging2.DriveImageReader imageReader;
        /// <summary>
        /// Zero-based index of the thumbnail page now on screen.
        /// </summary>
        private int page;
        /// <summary>
        /// Starts as SortOrder.None, so the first column click sorts ascending and each later click
        /// flips the direction.
        /// </summary>
        private SortOrder sortOrder;
        /// <summary>
        /// Keys are the lowercase extension plus ".png", for example "jpg.png".
        /// </summary>
        private ImageList detailsImages;

        public frmBrowser(About about)
        {
            this.about = about;
            this.InitializeComponent();
            // Checked once at start-up; the result decides whether the register controls are shown
            // and whether files may be saved.
            bool_0 = new LicenseManager().method_2() == LicenseManager.Enum11.const_1;
            this.tsbRegister.Visible = this.tsmiRegister.Visible = !bool_0;
            // An empty EditionName marks the title " (Demo)".
            this.Text = ProductTitle + (About.EditionName == "" ? " (Demo)" : " " + About.EditionName);
            // The shared list is cleared before it is filled, so building the form again does not
            // add the names twice; the same list appears in tsbFileSystemScan_Click's message.
            ScanBase.supportedFileSystems.Clear();
            ScanBase.supportedFileSystems.AddRange(new string[] { "NTFS", "FAT12", "FAT16", "FAT32", "REISERFS" });
            TempStore.Open();
            this.FillDrives();
        }

        /// <summary>
        /// Lists each drive with its volumes; a node's Tag is the device, a volume's its name.
        /// </summary>
        private void FillDrives()
        {
            this.tvDrives.Nodes.Clear();
            foreach (string device in PhysicalDrive.Drives)
            {
                // Sector counts are multiplied by 512 to get bytes, e.g. 2,097,152 sectors give
                // 1,073,741,824 bytes before FormatSize turns that into text.
                TreeNode drive = this.tvDrives.Nodes.Add(PhysicalDrive.GetModel(device) + " - " + device + " (" + global::Layout.SizeConverter.FormatSize(PhysicalDrive.GetSectorCount(device) * 512.0) + ")");
                drive.Tag = device;
                // Volumes of a device are held in a SortedList, so they appear in the tree in key
                // order.
                SortedList volumes = (SortedList) DiskImage.Volumes[device];
                foreach (DictionaryEntry volume in volumes)
                {
                    DiskImage.ImageHeader header = (DiskImage.ImageHeader) volume.Value;
                    // A volume with an empty file-system name is shown as "Unknown".
                    TreeNode node = drive.Nodes.Add(volume.Key + " " + header.label + " [" + (header.fileSystem == "" ? "Unknown" : header.fileSystem) + "] (" + global::Layout.SizeConverter.FormatSize(header.sectorCount * 512.0) + ")");
                    node.Tag = volume.Key;
                }
                drive.Expand();
            }
            // Rebuilding the tree also resets the status text to the drive count.
            this.lblStatus.Text = PhysicalDrive.Drives.Count + " drive(s)";
        }

        private void tvDrives_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only drive nodes lie at the root of the tree; a volume's drive is found through its
            // parent node.
            IsDriveSelected = e.Node.Parent == null;
            TreeNode drive = IsDriveSelected ? e.Node : e.Node.Parent;
            SelectedDevice = (string) drive.Tag;
            SelectedDriveText = drive.Text;
            // Picking a drive clears the volume fields to "", which tsbFileSystemScan_Click reads
            // as no partition selected.
            SelectedVolume = IsDriveSelected ? "" : (string) e.Node.Tag;
            SelectedVolumeText = IsDriveSelected ? "" : e.Node.Text;
            this.lblStatus.Text = IsDriveSelected ? SelectedDriveText : SelectedVolumeText;
        }

        private void tsmiOpenImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Open a disk image";
            dialog.Filter = "Disk images|*.img;*.dd;*.bin;*.raw|All files|*.*";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen image file is added as a drive, and the tree is rebuilt so that it
                // appears with its volumes.
                PhysicalDrive.AddDrive(dialog.FileName);
                this.FillDrives();
            }
        }

        private void tsmiConnect_Click(object sender, EventArgs e)
        {
            if (new ConnectForm().ShowDialog(this) == DialogResult.OK)
            {
                this.FillDrives();
            }
        }

        /// <summary>
        /// Also called before each scan and each session load, so every new set of results starts
        /// from empty lists, empty views and a blank summary.
        /// </summary>
        private void tsmiNew_Click(object sender, EventArgs e)
        {
            TempStore.Open();
            FoundFiles.Clear();
            this.lvDetails.Items.Clear();
            this.lvThumbs.Controls.Clear();
            this.lblSummary.Text = "";
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            About dialog = new About();
            dialog.hasShownMainForm = true;
            dialog.showCloseButton = true;
            // About's Close only hides it, which does not end ShowDialog under Mono.
            dialog.VisibleChanged += delegate { if (!dialog.Visible) dialog.Close(); };
            dialog.ShowDialog(this);
        }

        private void tsmiRegister_Click(object sender, EventArgs e)
        {
            RegistrationForm form = new RegistrationForm();
            form.ShowDialog(this);
            // Its Close ends the program while unregistered: Application.Exit closed every form,
            // this one too, but ended only the dialog's loop, so the program ends here as About's
            // does.
            if (this.IsDisposed)
            {
                Environment.Exit(0);
            }
            // A successful registration unlocks saving for this run and hides both register
            // controls.
            if (form.Registered)
            {
                bool_0 = true;
                this.tsbRegister.Visible = this.tsmiRegister.Visible = false;
            }
        }

        private void tsmiBuy_Click(object sender, EventArgs e)
        {
            // Any failure to open the page is swallowed so that the form stays open.
            try
            {
                Process.Start("http://www.photorecovery.example/software/index.aspx");
            }
            catch (Exception)
            {
            }
        }

        private void frmBrowser_FormClosed(object sender, FormClosedEventArgs e)
        {
            // TempStore is closed before Application.Exit ends the message loop.
            TempStore.Close();
            Application.Exit();
        }

        /// <summary>
        /// Raw scan of the selected drive, partition or image file for the file types chosen.
        /// </summary>
        private void tsbScan_Click(object sender, EventArgs e)
        {
            // A drive or volume must be selected first; the selection supplies the device for the
            // readers.
            if (SelectedDevice == "")
            {
                MessageBox.Show("Please select a drive or a partition to scan", "Select Drive", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            SelectionForm form = new SelectionForm(SelectedDriveText, SelectedVolumeText, IsDriveSelected, FileTypes, this.fileTypeImages);
            if (form.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // Previous results are cleared only after the dialog returns OK, so cancelling keeps
            // them.
            this.tsmiNew_Click(sender, e);
            // Each file type gets a blank 16 by 16 placeholder under its extension key, and
            // existing keys are skipped so they are never added twice.
            foreach (HeadersStorageManager type in FileTypes.Values)
            {
                if (!this.detailsImages.Images.ContainsKey(type.extension.ToLower() + ".png"))
                {
                    this.detailsImages.Images.Add(type.extension.ToLower() + ".png", new System.Drawing.Bitmap(16, 16));
                }
            }
            if (IsDriveSelected)
            {
                DriveReader = new DiskReader(SelectedDevice, PhysicalDrive.SessionKey(SelectedDevice));
            }
            else
            {
                PartitionReader = new VolumeReader(SelectedVolume, SelectedDevice, PhysicalDrive.SessionKey(SelectedDevice));
            }
            // Reset before the reader thread starts, so the timer cannot end the scan on a value
            // left over from the last one.
            IsScanDone = false;
            this.imageReader = new App.Imaging2.DriveImageReader(SelectedDriveText, SelectedVolumeText, "", IsDriveSelected);
            // The read runs on a separate thread while scanTimer_Tick reports its progress on the
            // UI thread.
            new Thread(this.imageReader.ReadDrive).Start();
            this.scanTimer.Start();
        }

        /// <summary>
        /// Lists the files of the selected partition's file system, deleted ones included, of the
        /// types chosen.
        /// </summary>
        private void tsbFileSystemScan_Click(object sender, EventArgs e)
        {
            // The factory is asked only when a volume is selected; a null scanner, whether from no
            // volume or an unsupported file system, leads to the same message.
            ScanBase scanner = SelectedVolume == "" ? null : new FileSystemScannerFactory().CreateRecovery(SelectedVolume, SelectedDevice);
            if (scanner == null)
            {
                // The supported names are copied out of the ArrayList as a string array, so they
                // can be joined into the text.
                MessageBox.Show("Please select a partition whose file system can be scanned (" + string.Join(", ", (string[]) ScanBase.supportedFileSystems.ToArray(typeof(string))) + ")", "File System Scan", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            SelectionForm form = new SelectionForm(SelectedDriveText, SelectedVolumeText, false, FileTypes, this.fileTypeImages);
            if (form.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            this.tsmiNew_Click(sender, e);
            this.FileSystemScanner = scanner;
            PartitionReader = new VolumeReader(SelectedVolume, SelectedDevice, PhysicalDrive.SessionKey(SelectedDevice));
            FileList files = new FileList();
            frmPleaseWait wait = new frmPleaseWait();
            NormalFilesScanner filesScanner = new NormalFilesScanner(scanner, ref files, SelectedVolume, SelectedDevice, this, false, ref wait);
            wait.SetScanner(ref filesScanner);
            // State is set before the thread can start, so the wait loop below cannot find a stale
            // ScanDone.
            this.State = BrowserState.Scanning;
            // The scan thread starts on the dialog's Shown event, so it runs only once the wait
            // dialog is on screen.
            wait.Shown += delegate { new Thread(filesScanner.Run).Start(); };
            wait.ShowDialog(this);
            // After the dialog closes, messages keep being pumped every 50 ms until the scanner
            // reports ScanDone, so the form stays responsive.
            while (this.State != BrowserState.ScanDone)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            this.lblStatus.Text = "File system scan complete";
            this.ShowResults();
        }

        private void scanTimer_Tick(object sender, EventArgs e)
        {
            // The percentage is clamped to 0–100 because ProgressBar.Value throws outside its
            // range; 103 becomes 100 and -1 becomes 0.
            this.progressBar.Value = Math.Max(0, Math.Min(100, this.imageReader.GetPercentDone()));
            this.lblStatus.Text = "Scanning: sector " + this.imageReader.GetBytesDone() + ", " + FoundFiles.Count + " file(s) found " + this.imageReader.GetRemainingTime();
            // When the reader reports completion, the timer is stopped before the results are
            // shown, so they are shown only once.
            if (IsScanDone)
            {
                this.scanTimer.Stop();
                this.lblStatus.Text = "Scan complete";
                this.ShowResults();
            }
        }

        /// <summary>
        /// Lists FoundFiles in the details view, shows the first page of thumbnails and the counts.
        /// </summary>
        private void ShowResults()
        {
            // Filling the list raises ItemChecked events, which the flag makes
            // lvDetails_ItemChecked ignore.
            IsUpdatingChecks = true;
            this.lvDetails.Items.Clear();
            new App.Imaging2.ListViewPopulator().PopulateListView(this.lvDetails);
            IsUpdatingChecks = false;
            this.ShowPage(0);
            this.UpdateSummary();
        }

        private void ShowPage(int page)
        {
            // A throwaway loader with capacity 1 only measures how many thumbnails fit; the real
            // loader uses that count, or 1 if the count is 0.
            ThumbnailLoader capacity = new ThumbnailLoader(this.lvThumbs, 1);
            capacity.ComputeCapacity(0);
            ThumbnailLoader loader = new ThumbnailLoader(this.lvThumbs, Math.Max(1, capacity.PageCapacity));
            IsUpdatingChecks = true;
            this.lvThumbs.Controls.Clear();
            loader.LoadPage(IsDriveSelected, this, page);
            new global::Layout.ThumbnailLayout(this.lvThumbs, 0).Arrange(loader.Thumbnails);
            IsUpdatingChecks = false;
            // The page is recorded only after it has loaded, so tsbPage_Click always works from
            // the page actually shown.
            this.page = page;
        }

        private void UpdateSummary()
        {
            ScanSummary summary = new ScanSummary();
            this.lblSummary.Text = summary.CheckedCount() + " of " + summary.TotalCount() + " file(s) checked (" + summary.CheckedSize() + " of " + summary.TotalSize() + ")";
        }

        private void tsbPage_Click(object sender, EventArgs e)
        {
            // The next button moves one page forward and any other sender moves one page back.
            int next = this.page + (sender == this.tsbNextPage ? 1 : -1);
            // Backward moves are allowed down to page 0; forward moves only when the last
            // thumbnail's ItemIndex + 1 is below FoundFiles.Count. With 40 files and a last index
            // of 39, 40 is not below 40, so nothing happens. Neither move is made while no
            // thumbnails are shown.
            if (next >= 0 && this.lvThumbs.Controls.Count > 0 && (next < this.page || ((Image_Control) this.lvThumbs.Controls[this.lvThumbs.Controls.Count - 1]).ItemIndex + 1 < FoundFiles.Count))
            {
                this.ShowPage(next);
            }
        }

        private void lvDetails_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Any column click flips the direction, even when a different column is clicked.
            this.sortOrder = this.sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            this.lvDetails.ListViewItemSorter = new App.Core.ListViewItemComparer(e.Column, "", this.sortOrder);
        }

        private void tsbView_Click(object sender, EventArgs e)
        {
            // Exactly one of the two views is visible at any time.
            this.lvThumbs.Visible = !this.lvThumbs.Visible;
            this.lvDetails.Visible = !this.lvThumbs.Visible;
        }

        /// <summary>
        /// A thumbnail's check box: the file's check state follows it, in the details list too.
        /// </summary>
        public void SetFileChecked(Image_Control control)
        {
            // FoundFiles is updated first; the details items are then set under the flag, so their
            // ItemChecked events do not come back here.
            FoundFiles[control.ItemIndex].IsChecked = control.check_box.Checked;
            IsUpdatingChecks = true;
            foreach (ListViewItem item in this.lvDetails.Items)
            {
                // Items are matched by the FoundFiles index held in their Tag, not by their
                // position, which sorting changes.
                if ((int) item.Tag == control.ItemIndex)
                {
                    item.Checked = control.check_box.Checked;
                }
            }
            IsUpdatingChecks = false;
            this.UpdateSummary();
        }

        private void lvDetails_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Only changes made by the user get through; programmatic ones happen under
            // IsUpdatingChecks.
            if (!IsUpdatingChecks)
            {
                FoundFiles[(int) e.Item.Tag].IsChecked = e.Item.Checked;
                // Only the current page's thumbnails exist as controls, so only those are updated
                // here.
                foreach (Image_Control control in this.lvThumbs.Controls)
                {
                    if (control.ItemIndex == (int) e.Item.Tag)
                    {
                        control.check_box.Checked = e.Item.Checked;
                    }
                }
                this.UpdateSummary();
            }
        }

        /// <summary>
        /// Busy while a preview loads.
        /// </summary>
        public void BeginBusy()
        {
            this.Cursor = Cursors.WaitCursor;
        }

        public void EndBusy()
        {
            this.Cursor = Cursors.Default;
        }

        private void tsbCheckAll_Click(object sender, EventArgs e)
        {
            // Both buttons share this handler, and the sender chooses the command passed to the
            // checker.
            string command = sender == this.tsbCheckAll ? "Check All" : "Uncheck All";
            Waiting_Form wait = new Waiting_Form();
            ListViewChecker checker = new ListViewChecker();
            // The flag stays set while the worker thread changes every item, until the modal wait
            // form closes.
            IsUpdatingChecks = true;
            new Thread(delegate() { checker.UpdateCheckAll(wait, command, true, this.lvDetails); }).Start();
            wait.ShowDialog(this);
            IsUpdatingChecks = false;
            // The current page is reloaded so that its thumbnails show the new check states.
            this.ShowPage(this.page);
            this.UpdateSummary();
        }

        /// <summary>
        /// Saves every checked file to a folder; a demo cannot save, as for a single file.
        /// </summary>
        private void tmsiRecoverAll_Click(object sender, EventArgs e)
        {
            // When not yet registered, the license is checked again; if it still fails, the
            // registration dialog is offered, and saving goes on only if that sets bool_0.
            if (!bool_0)
            {
                if (new LicenseManager().method_2() != LicenseManager.Enum11.const_1)
                {
                    MessageBox.Show("Sorry for inconvenience, recovery of files is only possible in registered version of this product. Go to 'Help' menu option and then click 'Buy Product' to get your product registered", "Registration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.tsmiRegister_Click(sender, e);
                    if (!bool_0)
                    {
                        return;
                    }
                }
            }
            List<CarvedFile> files = FoundFiles.FindAll(delegate(CarvedFile file) { return file.IsChecked; });
            if (files.Count == 0)
            {
                MessageBox.Show("Please check the files to recover", "Recover", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The total is the sum of each file's size as parsed back from its display text.
                double size = 0;
                foreach (CarvedFile file in files)
                {
                    size += global::Layout.SizeConverter.ParseSize(file.SizeText);
                }
                new App.Imaging2.SavingProgressForm(SelectedDriveText, SelectedVolumeText, TotalSizeText, IsDriveSelected, files.Count, size, files, dialog.SelectedPath, this).ShowDialog(this);
            }
        }

        /// <summary>
        /// Saves the results with the drive and partition they belong to.
        /// </summary>
        private void tmsiSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Recovery Session|*.rcs|All files|*.*";
            // The save dialog is shown only when there are results to save.
            if (FoundFiles.Count > 0 && dialog.ShowDialog(this) == DialogResult.OK)
            {
                new global::Layout.ReportWriter().WriteReport(SelectedDevice, SelectedVolume, IsDriveSelected ? SelectedDriveText : SelectedVolumeText, IsDriveSelected, dialog.FileName);
            }
        }

        /// <summary>
        /// Loads saved results of the selected drive or partition, with new thumbnails.
        /// </summary>
        private void tmsiLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Recovery Session|*.rcs|All files|*.*";
            // A drive or volume must be selected because LoadSession builds its readers for that
            // selection.
            if (SelectedDevice == "" || dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            LoadProgress progress = new LoadProgress();
            progress.StartLoading(dialog.FileName);
            progress.ShowDialog(this);
            // Current results are replaced only when the loaded job is valid and has entries.
            if (progress.recoveryJob.IsValid && progress.recoveryJob.Entries() != null)
            {
                this.tsmiNew_Click(sender, e);
                this.LoadSession(progress.recoveryJob.Entries());
                this.ShowResults();
            }
        }

        /// <summary>
        /// Takes loaded results as FoundFiles, with the readers of their drive or partition and a
        /// thumbnail each in TempStore.
        /// </summary>
        public void LoadSession(List<CarvedFile> files)
        {
            // The loaded list becomes FoundFiles itself, with no copy made.
            FoundFiles = files;
            if (IsDriveSelected)
            {
                DriveReader = new DiskReader(SelectedDevice, PhysicalDrive.SessionKey(SelectedDevice));
            }
            else
            {
                PartitionReader = new VolumeReader(SelectedVolume, SelectedDevice, PhysicalDrive.SessionKey(SelectedDevice));
                // A scanner is built only for a volume; for a drive, FileSystemScanner keeps its
                // previous value.
                this.FileSystemScanner = new FileSystemScannerFactory().CreateRecovery(SelectedVolume, SelectedDevice);
            }
            foreach (CarvedFile file in files)
            {
                MemoryStream stream = null;
                // Files with a SourceItem are read in full into memory through the file-system
                // scanner; files without one pass a null stream to ImageLoader.
                if (file.SourceItem != null)
                {
                    global::Layout.DataSource source = new global::Layout.DataSource(this.FileSystemScanner, file.SourceItem.Source);
                    stream = new MemoryStream(source.ReadBytes((int) source.Length()));
                }
                System.Drawing.Image image = App.Imaging2.ImageLoader.LoadImage(IsDriveSelected, file, stream);
                System.Drawing.Image thumbnail = image == null ? null : App.Imaging2.ImageResizer.CreateThumbnail(image);
                // Exactly one TempStore segment is appended per file, empty when no thumbnail
                // could be made, so the n-th segment belongs to the n-th file.
                if (thumbnail != null)
                {
                    TempStore.Append(App.Imaging2.ImageEncoder.ToJpegBytes(thumbnail));
                    file.HasThumbnail = true;
                }
                else
                {
                    TempStore.AppendEmptySegment();
                }
            }
            // Segments still pending are written out after the last file.
            TempStore.FlushPending();
        }

        /// <summary>
        /// Builds the menus and toolbar, with menu items and buttons sharing the same handlers. The
        /// details list starts hidden so the thumbnail view is shown first, and the timer ticks
        /// every 500 ms. Docking follows the order in which controls are added: the strips added
        /// last take the edges first, the tree takes the left side, and the lists fill what
        /// remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new MenuStrip();
            this.toolStrip = new ToolStrip();
            this.tvDrives = new TreeView();
            this.statusStrip = new StatusStrip();
            this.lblStatus = new ToolStripStatusLabel();
            this.tsmiRegister = new ToolStripMenuItem("Register", null, this.tsmiRegister_Click);
            this.tsbRegister = new ToolStripButton("Register", null, this.tsmiRegister_Click);
            this.lblSummary = new ToolStripStatusLabel();
            this.progressBar = new ToolStripProgressBar();
            this.lvDetails = new BufferedListView();
            this.lvThumbs = new BufferedListView();
            this.fileTypeImages = new ImageList();
            this.scanTimer = new System.Windows.Forms.Timer();
            this.tsbNextPage = new ToolStripButton("Next Page >", null, this.tsbPage_Click);
            this.tsbPrevPage = new ToolStripButton("< Previous Page", null, this.tsbPage_Click);
            this.tsbCheckAll = new ToolStripButton("Check All", null, this.tsbCheckAll_Click);
            ToolStripButton uncheckAll = new ToolStripButton("Uncheck All", null, this.tsbCheckAll_Click);
            ToolStripButton scan = new ToolStripButton("Scan", null, this.tsbScan_Click);
            ToolStripButton fileSystemScan = new ToolStripButton("Scan File System", null, this.tsbFileSystemScan_Click);
            ToolStripButton recoverAll = new ToolStripButton("Recover All", ImageResources.TmsiRecoverAllImage(), this.tmsiRecoverAll_Click);
            ToolStripButton view = new ToolStripButton("Thumbnails / Details", ImageResources.TsbViewImage(), this.tsbView_Click);
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add(new ToolStripMenuItem("&New", ImageResources.TmsiNewImage(), this.tsmiNew_Click));
            file.DropDownItems.Add(new ToolStripMenuItem("&Open Disk Image...", null, this.tsmiOpenImage_Click));
            file.DropDownItems.Add(new ToolStripMenuItem("&Connect to Machine...", null, this.tsmiConnect_Click));
            file.DropDownItems.Add(new ToolStripMenuItem("&Scan...", null, this.tsbScan_Click));
            file.DropDownItems.Add(new ToolStripMenuItem("Scan &File System...", null, this.tsbFileSystemScan_Click));
            file.DropDownItems.Add(new ToolStripMenuItem("&Recover All...", ImageResources.TmsiRecoverAllImage(), this.tmsiRecoverAll_Click));
            file.DropDownItems.Add(new ToolStripMenuItem("Sa&ve Session...", ImageResources.TmsiSaveImage(), this.tmsiSave_Click));
            file.DropDownItems.Add(new ToolStripMenuItem("&Load Session...", ImageResources.TmsiLoadImage(), this.tmsiLoad_Click));
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(new ToolStripMenuItem("E&xit", null, delegate { this.Close(); }));
            ToolStripMenuItem clone = new ToolStripMenuItem("&Clone");
            clone.DropDownItems.Add(new ToolStripMenuItem("Clone or Image a &Drive...", null, delegate { PellaVan.CloneWizards.ShowDriveWizard(this); }));
            clone.DropDownItems.Add(new ToolStripMenuItem("Clone or Image a &Partition...", null, delegate { PellaVan.CloneWizards.ShowPartitionWizard(this); }));
            clone.DropDownItems.Add(new ToolStripMenuItem("&Restore from an Image...", null, delegate { PellaVan.CloneWizards.ShowRestoreWizard(this); }));
            ToolStripMenuItem help = new ToolStripMenuItem("&Help");
            help.DropDownItems.Add(new ToolStripMenuItem("&About", null, this.tsmiAbout_Click));
            help.DropDownItems.Add(this.tsmiRegister);
            help.DropDownItems.Add(new ToolStripMenuItem("&Buy Product", null, this.tsmiBuy_Click));
            this.menuStrip.Items.AddRange(new ToolStripItem[] { file, clone, help });
            this.toolStrip.Items.AddRange(new ToolStripItem[] { scan, fileSystemScan, recoverAll, new ToolStripSeparator(), view, this.tsbPrevPage, this.tsbNextPage, new ToolStripSeparator(), this.tsbCheckAll, uncheckAll, new ToolStripSeparator(), this.tsbRegister });
            this.fileTypeImages.Images.Add("File", new System.Drawing.Bitmap(16, 16));
            this.detailsImages = new ImageList();
            this.lvDetails.SmallImageList = this.detailsImages;
            this.lvDetails.ColumnClick += this.lvDetails_ColumnClick;
            this.lvDetails.View = View.Details;
            this.lvDetails.CheckBoxes = true;
            this.lvDetails.FullRowSelect = true;
            this.lvDetails.Columns.Add("Name", 300);
            this.lvDetails.Columns.Add("Size", 120);
            this.lvDetails.Dock = DockStyle.Fill;
            this.lvDetails.Visible = false;
            this.lvDetails.ItemChecked += this.lvDetails_ItemChecked;
            this.lvThumbs.Dock = DockStyle.Fill;
            this.scanTimer.Interval = 500;
            this.scanTimer.Tick += this.scanTimer_Tick;
            this.statusStrip.Items.Add(this.progressBar);
            this.statusStrip.Items.Add(this.lblSummary);
            this.tvDrives.Dock = DockStyle.Left;
            this.tvDrives.Width = 320;
            this.tvDrives.HideSelection = false;
            this.tvDrives.AfterSelect += this.tvDrives_AfterSelect;
            this.statusStrip.Items.Add(this.lblStatus);
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.lvThumbs);
            this.Controls.Add(this.lvDetails);
            this.Controls.Add(this.tvDrives);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.statusStrip);
            this.MainMenuStrip = this.menuStrip;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosed += this.frmBrowser_FormClosed;
        }

        /// <summary>
        /// Scanning is set before a file-system scan starts and ScanDone is waited for afterwards.
        /// </summary>
        internal enum BrowserState
        {
            Scanning,
            ScanDone
        }
    }
}
