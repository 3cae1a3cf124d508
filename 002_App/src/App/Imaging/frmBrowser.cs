using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using App.Recovery;
using App.Imaging2;
using Carving;
using Dialogs;
using FileModes;
using GallaLor.FileHeaders;
using Recovery.PhysicalMedia;

namespace App.Imaging
{
    /// <summary>
    /// The main window: the drives with their partitions, the scans and their results. It holds
    /// the state that the scanners, readers and dialogs share as static fields.
    /// </summary>
    internal class frmBrowser : Form
    {
        public static string string_0 = "Zalrenix Photo Recovery";
        public static string string_1 = "Product Version 2.0.14";
        public static string string_3 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "headers.dat");
        public static string string_4 = "";
        public static string string_5 = "";
        public static string string_6 = "";
        public static string string_7 = "";
        public static string string_8 = "";
        public static string string_9 = "";
        public static int[] int_0;
        public static int[] int_1;
        public static int int_3 = 150;
        public static int int_4 = 145;
        public static int int_5 = 20;
        public static int int_6 = 5;
        public static bool bool_0;
        public static bool bool_2;
        public static bool bool_3;
        public static bool bool_10;
        public static List<int> list_0 = new List<int>();
        public static List<CarvedFile> list_1 = new List<CarvedFile>();
        public static SortedDictionary<int, HeadersStorageManager> sortedDictionary_0;
        public static DiskReader class14_0;
        public static VolumeReader class16_0;
        public ScanBase class18_0;
        public BrowserState enum16_0;
        public CultureInfo cultureInfo_0;
        internal ToolStripButton tsbRegister;
        internal ToolStripMenuItem tsmiRegister;
        private About about;
        private MenuStrip menuStrip;
        private ToolStrip toolStrip;
        private TreeView tvDrives;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblStatus;

        public frmBrowser(About about)
        {
            this.about = about;
            this.InitializeComponent();
            bool_0 = new LicenseManager().method_2() == LicenseManager.Enum11.const_1;
            this.tsbRegister.Visible = this.tsmiRegister.Visible = !bool_0;
            this.Text = string_0 + (About.EditionName == "" ? " (Demo)" : " " + About.EditionName);
            ScanBase.reservedNames.Clear();
            ScanBase.reservedNames.Add("NTFS");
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
                TreeNode drive = this.tvDrives.Nodes.Add(PhysicalDrive.smethod_14(device) + " - " + device + " (" + global::Layout.SizeConverter.FormatSize(PhysicalDrive.smethod_11(device) * 512.0) + ")");
                drive.Tag = device;
                SortedList volumes = (SortedList) DiskImage.sortedList_1[device];
                foreach (DictionaryEntry volume in volumes)
                {
                    DiskImage.ImageHeader header = (DiskImage.ImageHeader) volume.Value;
                    TreeNode node = drive.Nodes.Add(volume.Key + " " + header.string_1 + " [" + (header.string_2 == "" ? "Unknown" : header.string_2) + "] (" + global::Layout.SizeConverter.FormatSize(header.long_0 * 512.0) + ")");
                    node.Tag = volume.Key;
                }
                drive.Expand();
            }
            this.lblStatus.Text = PhysicalDrive.Drives.Count + " drive(s)";
        }

        private void tvDrives_AfterSelect(object sender, TreeViewEventArgs e)
        {
            bool_2 = e.Node.Parent == null;
            TreeNode drive = bool_2 ? e.Node : e.Node.Parent;
            string_4 = (string) drive.Tag;
            string_6 = drive.Text;
            string_5 = bool_2 ? "" : (string) e.Node.Tag;
            string_7 = bool_2 ? "" : e.Node.Text;
            this.lblStatus.Text = bool_2 ? string_6 : string_7;
        }

        private void tsmiOpenImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Open a disk image";
            dialog.Filter = "Disk images|*.img;*.dd;*.bin;*.raw|All files|*.*";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                PhysicalDrive.AddDrive(dialog.FileName);
                this.FillDrives();
            }
        }

        private void tsmiNew_Click(object sender, EventArgs e)
        {
            TempStore.Close();
            TempStore.Open();
            list_1.Clear();
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            About dialog = new About();
            dialog.hasShownMainForm = true;
            dialog.showCloseButton = true;
            dialog.ShowDialog(this);
        }

        private void tsmiRegister_Click(object sender, EventArgs e)
        {
            RegistrationForm form = new RegistrationForm();
            form.ShowDialog(this);
            if (form.Registered)
            {
                bool_0 = true;
                this.tsbRegister.Visible = this.tsmiRegister.Visible = false;
            }
        }

        private void tsmiBuy_Click(object sender, EventArgs e)
        {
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
            TempStore.Close();
            Application.Exit();
        }

        private void InitializeComponent()
        {
            this.menuStrip = new MenuStrip();
            this.toolStrip = new ToolStrip();
            this.tvDrives = new TreeView();
            this.statusStrip = new StatusStrip();
            this.lblStatus = new ToolStripStatusLabel();
            this.tsmiRegister = new ToolStripMenuItem("Register", null, this.tsmiRegister_Click);
            this.tsbRegister = new ToolStripButton("Register", null, this.tsmiRegister_Click);
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add(new ToolStripMenuItem("&New", ImageResources.TmsiNewImage(), this.tsmiNew_Click));
            file.DropDownItems.Add(new ToolStripMenuItem("&Open Disk Image...", null, this.tsmiOpenImage_Click));
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(new ToolStripMenuItem("E&xit", null, delegate { this.Close(); }));
            ToolStripMenuItem help = new ToolStripMenuItem("&Help");
            help.DropDownItems.Add(new ToolStripMenuItem("&About", null, this.tsmiAbout_Click));
            help.DropDownItems.Add(this.tsmiRegister);
            help.DropDownItems.Add(new ToolStripMenuItem("&Buy Product", null, this.tsmiBuy_Click));
            this.menuStrip.Items.AddRange(new ToolStripItem[] { file, help });
            this.toolStrip.Items.Add(this.tsbRegister);
            this.tvDrives.Dock = DockStyle.Left;
            this.tvDrives.Width = 320;
            this.tvDrives.HideSelection = false;
            this.tvDrives.AfterSelect += this.tvDrives_AfterSelect;
            this.statusStrip.Items.Add(this.lblStatus);
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.tvDrives);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.statusStrip);
            this.MainMenuStrip = this.menuStrip;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosed += this.frmBrowser_FormClosed;
        }

        internal enum BrowserState
        {
            const_0,
            const_1
        }
    }
}
