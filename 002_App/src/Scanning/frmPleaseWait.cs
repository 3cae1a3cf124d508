/*
 * Shows a wait dialog during a scan. A one-second timer started in the constructor shows hh:mm:ss
 * elapsed time from a Stopwatch and polls the scanner's progress tracker. It closes the form once
 * the scanner reports completion.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace Scanning
{
	internal class frmPleaseWait : Form
	{
		public System.Windows.Forms.Timer elapsedTimer;

		private Stopwatch stopwatch;

		private TimeSpan elapsed;

		public bool isLoaded = false;

		private Carving.NormalFilesScanner scanner;

		private Panel pnlMain;

		private Panel panel1;

		private Label lblTitle;

		private PictureBox pictureBox1;

		private Label lblMessage;

		private System.Windows.Forms.Timer closeTimer;

		private Label lblTimeElapsed;

		private PictureBox animStatus;
		
		private IContainer components = null;

		public frmPleaseWait()
		{
			this.InitializeComponent();
			// isLoaded is still false here, so the timer and stopwatch always start.
			if (!this.isLoaded)
			{
				this.elapsedTimer = new System.Windows.Forms.Timer();
				this.elapsedTimer.Interval = 1000;
				this.elapsedTimer.Tick += new EventHandler(this.elapsedTimer_Tick);
				this.elapsedTimer.Start();
				this.stopwatch = new Stopwatch();
				this.stopwatch.Start();
			}
		}

		/// <summary>
		/// Must run before the first tick, one second after construction, because the tick reads
		/// scanner without a null check.
		/// </summary>
		public void SetScanner(ref Carving.NormalFilesScanner scanner)
		{
			this.scanner = scanner;
		}

		private void elapsedTimer_Tick(object sender, EventArgs e)
		{
			if (this.scanner.isCompleted)
			{
				this.elapsedTimer.Stop();
				base.Close();
			}
			// The label still updates on the tick that calls Close. Only Hours, Minutes and
			// Seconds are shown, so whole days drop out: 25 h 3 min reads 01:03:00.
			this.elapsed = this.stopwatch.Elapsed;
			this.lblTimeElapsed.Text = string.Format("{0:00}:{1:00}:{2:00}", this.elapsed.Hours, this.elapsed.Minutes, this.elapsed.Seconds);
			this.UpdateProgress();
		}

		private void UpdateProgress()
		{
			if (this.scanner.progressTracker != null)
			{
				this.scanner.progressTracker.GetProgress();
			}
		}

		private void closeTimer_Tick(object sender, EventArgs e)
		{
			base.Close();
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmPleaseWait));
			this.pnlMain = new Panel();
			this.animStatus = new PictureBox();
			this.lblTimeElapsed = new Label();
			this.lblMessage = new Label();
			this.pictureBox1 = new PictureBox();
			this.panel1 = new Panel();
			this.lblTitle = new Label();
			this.closeTimer = new System.Windows.Forms.Timer(this.components);
			this.pnlMain.SuspendLayout();
			((ISupportInitialize)this.animStatus).BeginInit();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.pnlMain.BackgroundImage = (Image)componentResourceManager.GetObject("pnlMain.BackgroundImage");
			this.pnlMain.BackgroundImageLayout = ImageLayout.Stretch;
			this.pnlMain.BorderStyle = BorderStyle.FixedSingle;
			this.pnlMain.Controls.Add(this.animStatus);
			this.pnlMain.Controls.Add(this.lblTimeElapsed);
			this.pnlMain.Controls.Add(this.lblMessage);
			this.pnlMain.Controls.Add(this.pictureBox1);
			this.pnlMain.Controls.Add(this.panel1);
			this.pnlMain.Dock = DockStyle.Fill;
			this.pnlMain.Location = new Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new Size(451, 126);
			this.pnlMain.TabIndex = 0;
			this.pnlMain.TabStop = true;
			this.animStatus.Image = (Image)componentResourceManager.GetObject("animStatus.Image");
			this.animStatus.Location = new Point(342, 92);
			this.animStatus.Name = "animStatus";
			this.animStatus.Size = new Size(107, 31);
			this.animStatus.TabIndex = 73;
			this.animStatus.TabStop = false;
			this.lblTimeElapsed.AutoSize = true;
			this.lblTimeElapsed.BackColor = Color.Transparent;
			this.lblTimeElapsed.Location = new Point(284, 104);
			this.lblTimeElapsed.Name = "lblTimeElapsed";
			this.lblTimeElapsed.Size = new Size(49, 13);
			this.lblTimeElapsed.TabIndex = 72;
			this.lblTimeElapsed.Text = "00:00:00";
			this.lblMessage.AutoSize = true;
			this.lblMessage.BackColor = Color.Transparent;
			this.lblMessage.Font = new Font("Arial", 8f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblMessage.Location = new Point(65, 46);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new Size(179, 14);
			this.lblMessage.TabIndex = 71;
			this.lblMessage.Text = "Please wait! Scan in progress...";
			this.pictureBox1.BackColor = Color.Transparent;
			this.pictureBox1.Image = (Image)componentResourceManager.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new Point(28, 35);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(32, 32);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 68;
			this.pictureBox1.TabStop = false;
			this.panel1.BackgroundImage = (Image)componentResourceManager.GetObject("panel1.BackgroundImage");
			this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
			this.panel1.Controls.Add(this.lblTitle);
			this.panel1.Location = new Point(0, -1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(450, 23);
			this.panel1.TabIndex = 67;
			this.lblTitle.AutoSize = true;
			this.lblTitle.BackColor = Color.Transparent;
			this.lblTitle.Font = new Font("Verdana", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblTitle.ForeColor = Color.White;
			this.lblTitle.Location = new Point(5, 4);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(98, 14);
			this.lblTitle.TabIndex = 62;
			this.lblTitle.Text = "Please Wait...";
			this.closeTimer.Interval = 5000;
			this.closeTimer.Tick += new EventHandler(this.closeTimer_Tick);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(451, 126);
			base.Controls.Add(this.pnlMain);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "frmPleaseWait";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Please Wait";
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			((ISupportInitialize)this.animStatus).EndInit();
			((ISupportInitialize)this.pictureBox1).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
