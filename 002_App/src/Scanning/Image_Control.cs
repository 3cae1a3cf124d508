/*
 * Shows one carved file in the browser as a tile: a thumbnail, name and size labels, a check box,
 * and a context menu to recover or preview the file. ItemIndex links the tile to
 * frmBrowser.FoundFiles. Each action calls back into the owning browser form for check state, busy
 * state and the register buttons. All tiles share one static ImagePreviewer window.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;

namespace Scanning
{
	internal class Image_Control : UserControl
	{
		/// <summary>
		/// Index into frmBrowser.FoundFiles; RecoverFile and ShowPreview look up the file through
		/// it, so it must be set before either runs.
		/// </summary>
		public int ItemIndex;

		public App.Imaging.frmBrowser browser;

		private ContextMenuStrip contextMenuStrip1;

		private IContainer components = null;

		private ToolStripMenuItem recoverFileToolStripMenuItem;

		public Label size_lb;

		public Label name_lb;

		public CheckBox check_box;

		private ToolStripMenuItem filePreviewToolStripMenuItem;

		public LinkLabel linkLabel;

		public PictureBox pictureBox1;

		private Dialogs.LicenseManager registrationChecker;

		/// <summary>
		/// Shared by every tile: opening a preview disposes the previous window, so at most one
		/// previewer exists at a time.
		/// </summary>
		private static ImagePreviewer previewer = null;

		/// <summary>
		/// Lets base.Dispose run only once, however often Dispose is called.
		/// </summary>
		private bool disposed = false;

		public Image_Control(App.Imaging.frmBrowser browserForm)
		{
			this.browser = browserForm;
			this.InitializeComponent();
			// InitializeComponent already checked the box before wiring CheckedChanged, so this
			// changes nothing and raises no event.
			this.check_box.Checked = true;
		}

		private void check_box_Click(object sender, EventArgs e)
		{
			this.browser.SetFileChecked(this);
		}

		private void pictureBox1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.PreviewFile();
		}

		private void filePreviewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.PreviewFile();
		}

		private void recoverFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.RecoverFile(this);
		}

		/// <summary>
		/// Recovery goes ahead when frmBrowser.bool_0 is set or the LicenseManager result equals
		/// Enum11.const_1. Otherwise the user gets a message and the registration dialog, and the
		/// check runs once more. Passing then hides both Register entries on the browser and
		/// continues; failing returns with nothing saved.
		/// </summary>
		public void RecoverFile(Image_Control control)
		{
			if (!App.Imaging.frmBrowser.bool_0)
			{
				this.registrationChecker = new Dialogs.LicenseManager();
				if (!(this.registrationChecker.method_2() == Dialogs.LicenseManager.Enum11.const_1))
				{
					MessageBox.Show("Sorry for inconvenience, recovery of files is only possible in registered version of this product. Go to 'Help' menu option and then click 'Buy Product' to get your product registered", "Registration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					new Dialogs.RegistrationForm().ShowDialog(this);
					this.registrationChecker = new Dialogs.LicenseManager();
					if (this.registrationChecker.method_2() == Dialogs.LicenseManager.Enum11.const_1)
					{
						ToolStripButton tsbRegister = this.browser.tsbRegister;
						this.browser.tsmiRegister.Visible = false;
						tsbRegister.Visible = false;
					}
					else
					{
						return;
					}
				}
			}
			// Uses the passed control's ItemIndex, not this tile's.
			int index = control.ItemIndex;
			Carving.CarvedFile file = App.Imaging.frmBrowser.FoundFiles[index];
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				// Saves exactly one file in a modal SavingProgressForm, with its byte size parsed
				// back from the SizeText shown to the user.
				App.Imaging2.SavingProgressForm savingProgressForm = new App.Imaging2.SavingProgressForm(App.Imaging.frmBrowser.SelectedDriveText, App.Imaging.frmBrowser.SelectedVolumeText, App.Imaging.frmBrowser.TotalSizeText, App.Imaging.frmBrowser.IsDriveSelected, 1, global::Layout.SizeConverter.ParseSize(file.SizeText), file, folderBrowserDialog.SelectedPath, this.browser);
				savingProgressForm.ShowDialog(this);
			}
		}

		public void PreviewFile()
		{
			// A visible linkLabel marks a file with no preview, so only the message is shown.
			if (!this.linkLabel.Visible)
			{
				this.ShowPreview(this);
			}
			else
			{
				if (this.linkLabel.Visible)
				{
					MessageBox.Show("Image is too large to preview", "Large Image", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		public void ShowPreview(Image_Control control)
		{
			try
			{
				// Paired with EndBusy in the finally block, so the browser leaves its busy state
				// even when loading fails.
				this.browser.BeginBusy();
				int index = control.ItemIndex;
				Carving.CarvedFile file = App.Imaging.frmBrowser.FoundFiles[index];
				Image image = null;
				if (App.Imaging.frmBrowser.IsDriveSelected)
				{
					image = App.Imaging2.ImageLoader.LoadImageChecked(App.Imaging.frmBrowser.IsDriveSelected, file, null);
				}
				else
				{
					// Outside drive mode the source is read fully into memory only when shorter
					// than 52428800 bytes (50 MiB); a larger or absent source leaves the stream
					// null.
					MemoryStream memoryStream = null;
					if (file.SourceItem != null)
					{
						Layout.DataSource source = new Layout.DataSource(this.browser.FileSystemScanner, file.SourceItem.Source);
						try
						{
							if (source.Length() < 52428800L)
							{
								memoryStream = new MemoryStream(source.ReadBytes((int)source.Length()));
							}
						}
						finally
						{
							source.Close();
						}
					}
					image = App.Imaging2.ImageLoader.LoadImageChecked(App.Imaging.frmBrowser.IsDriveSelected, file, memoryStream);
				}
				if (Image_Control.previewer != null)
				{
					Image_Control.previewer.Dispose();
				}
				Image_Control.previewer = new ImagePreviewer(file.Extension, image, this.browser);
				Image_Control.previewer.Text = string.Concat(file.FileName, " - Image Previewer");
				Image_Control.previewer.Show();
			}
			catch (Exception ex)
			{
				// Any failure, from reading the source to opening the window, is reported here and
				// does not propagate to the event handler.
				App.Imaging2.ErrorReporter.ShowException(ex);
			}
			finally
			{
				this.browser.EndBusy();
			}
		}

		private void linkLabel_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Image is too large to preview", "Large Image", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void check_box_CheckedChanged(object sender, EventArgs e)
		{
			// Skipped while the browser sets checks in bulk, so changes made in code don't call
			// back into SetFileChecked; the Click handler has no such gate.
			if (!App.Imaging.frmBrowser.IsUpdatingChecks)
			{
				this.browser.SetFileChecked(this);
			}
		}

		public override string ToString()
		{
			return "ImageControl";
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
				base.Dispose(disposing);
			}
			this.disposed = true;
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new Container();
			this.size_lb = new Label();
			this.name_lb = new Label();
			this.check_box = new CheckBox();
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.recoverFileToolStripMenuItem = new ToolStripMenuItem();
			this.filePreviewToolStripMenuItem = new ToolStripMenuItem();
			this.linkLabel = new LinkLabel();
			this.pictureBox1 = new PictureBox();
			this.contextMenuStrip1.SuspendLayout();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			this.size_lb.AutoSize = true;
			this.size_lb.Location = new Point(55, 122);
			this.size_lb.Name = "size_lb";
			this.size_lb.Size = new Size(35, 13);
			this.size_lb.TabIndex = 7;
			this.size_lb.Text = "label2";
			this.size_lb.TextAlign = ContentAlignment.MiddleCenter;
			this.name_lb.Location = new Point(23, 5);
			this.name_lb.Name = "name_lb";
			this.name_lb.Size = new Size(116, 13);
			this.name_lb.TabIndex = 6;
			this.name_lb.Text = "label1";
			this.name_lb.TextAlign = ContentAlignment.MiddleCenter;
			this.check_box.AutoSize = true;
			this.check_box.Checked = true;
			this.check_box.CheckState = CheckState.Checked;
			this.check_box.Location = new Point(2, 4);
			this.check_box.Name = "check_box";
			this.check_box.Size = new Size(15, 14);
			this.check_box.TabIndex = 4;
			this.check_box.UseVisualStyleBackColor = true;
			this.check_box.Click += new EventHandler(this.check_box_Click);
			this.check_box.CheckedChanged += new EventHandler(this.check_box_CheckedChanged);
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.recoverFileToolStripMenuItem,
				this.filePreviewToolStripMenuItem
			});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new Size(138, 48);
			this.recoverFileToolStripMenuItem.Image = App.Imaging2.ImageResources.TmsiRecoverFileImage();
			this.recoverFileToolStripMenuItem.Name = "recoverFileToolStripMenuItem";
			this.recoverFileToolStripMenuItem.Size = new Size(137, 22);
			this.recoverFileToolStripMenuItem.Text = "Recover File";
			this.recoverFileToolStripMenuItem.Click += new EventHandler(this.recoverFileToolStripMenuItem_Click);
			this.filePreviewToolStripMenuItem.Name = "filePreviewToolStripMenuItem";
			this.filePreviewToolStripMenuItem.Size = new Size(137, 22);
			this.filePreviewToolStripMenuItem.Text = "File Preview";
			this.filePreviewToolStripMenuItem.Click += new EventHandler(this.filePreviewToolStripMenuItem_Click);
			this.linkLabel.Location = new Point(19, 62);
			this.linkLabel.Name = "linkLabel";
			this.linkLabel.Size = new Size(114, 17);
			this.linkLabel.TabIndex = 8;
			this.linkLabel.TabStop = true;
			this.linkLabel.Text = "Preview not available.";
			this.linkLabel.Click += new EventHandler(this.linkLabel_Click);
			this.pictureBox1.BackColor = Color.White;
			this.pictureBox1.BackgroundImageLayout = ImageLayout.None;
			this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBox1.ContextMenuStrip = this.contextMenuStrip1;
			this.pictureBox1.ErrorImage = null;
			this.pictureBox1.Image = App.Imaging2.ImageResources.NoPreview();
			this.pictureBox1.InitialImage = null;
			this.pictureBox1.Location = new Point(0, 19);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(142, 100);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseDoubleClick += new MouseEventHandler(this.pictureBox1_MouseDoubleClick);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			base.Controls.Add(this.size_lb);
			base.Controls.Add(this.linkLabel);
			base.Controls.Add(this.name_lb);
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.check_box);
			base.Name = "Image_Control";
			base.Size = new Size(142, 138);
			this.contextMenuStrip1.ResumeLayout(false);
			((ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
