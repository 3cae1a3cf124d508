/*
 * Loads a saved recovery session behind a borderless progress dialog. StartLoading creates the
 * RecoverySession and, when Validate returns 1, runs Load on a separate thread. The timer then
 * polls Loaded and GetProgressPercent on the UI thread and closes the form once loading ends.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Diagnostics;

namespace Scanning
{
	internal class LoadProgress : Form
	{
		public Dialogs.RecoverySession recoveryJob;

		private IContainer components = null;

		private Panel panel1;

		private Panel panel3;

		private Panel panel2;

		public Label label1;

		public Label waiting_form_label;

		private ProgressBar progressBar1;

		public System.Windows.Forms.Timer progressTimer;

		public Label lbProgress;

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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(LoadProgress));
			this.panel1 = new Panel();
			this.panel3 = new Panel();
			this.lbProgress = new Label();
			this.panel2 = new Panel();
			this.label1 = new Label();
			this.waiting_form_label = new Label();
			this.progressBar1 = new ProgressBar();
			this.progressTimer = new System.Windows.Forms.Timer(this.components);
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			base.SuspendLayout();
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(248, 112);
			this.panel1.TabIndex = 0;
			this.panel3.BackColor = Color.White;
			this.panel3.BorderStyle = BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.lbProgress);
			this.panel3.Controls.Add(this.panel2);
			this.panel3.Controls.Add(this.waiting_form_label);
			this.panel3.Controls.Add(this.progressBar1);
			this.panel3.Location = new Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new Size(248, 112);
			this.panel3.TabIndex = 4;
			this.lbProgress.AutoSize = true;
			this.lbProgress.ForeColor = SystemColors.WindowText;
			this.lbProgress.Location = new Point(205, 62);
			this.lbProgress.Name = "lbProgress";
			this.lbProgress.Size = new Size(33, 13);
			this.lbProgress.TabIndex = 3;
			this.lbProgress.Text = "100%";
			this.panel2.BackgroundImage = App.Imaging2.ImageResources.BlueBar();
			this.panel2.BackgroundImageLayout = ImageLayout.Stretch;
			this.panel2.Controls.Add(this.label1);
			this.panel2.Location = new Point(-1, -1);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(248, 31);
			this.panel2.TabIndex = 2;
			this.label1.AutoSize = true;
			this.label1.BackColor = Color.Transparent;
			this.label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label1.ForeColor = SystemColors.Window;
			this.label1.Location = new Point(4, 9);
			this.label1.Name = "label1";
			this.label1.Size = new Size(194, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Please Wait Loading Recovery...";
			this.waiting_form_label.AutoSize = true;
			this.waiting_form_label.ForeColor = SystemColors.WindowText;
			this.waiting_form_label.Location = new Point(8, 47);
			this.waiting_form_label.Name = "waiting_form_label";
			this.waiting_form_label.Size = new Size(54, 13);
			this.waiting_form_label.TabIndex = 0;
			this.waiting_form_label.Text = "Loading...";
			this.progressBar1.Location = new Point(8, 78);
			this.progressBar1.MarqueeAnimationSpeed = 200;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(227, 23);
			this.progressBar1.TabIndex = 1;
			this.progressTimer.Enabled = true;
			this.progressTimer.Tick += new EventHandler(this.progressTimer_Tick);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(248, 112);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "LoadProgress";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Loading Recovery";
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			base.ResumeLayout(false);
		}

		public LoadProgress()
		{
			this.InitializeComponent();
			this.lbProgress.Text = "0%";
		}

		/// <summary>
		/// The timer runs from construction, so StartLoading must set recoveryJob before the first
		/// tick. Any Validate result other than 1 skips loading and sets Loaded, so the next tick
		/// just closes the form.
		/// </summary>
		public void StartLoading(string path)
		{
			this.recoveryJob = new Dialogs.RecoverySession(path);
			this.progressTimer.Start();
			if (!(this.recoveryJob.Validate() == 1))
			{
				this.recoveryJob.Loaded = true;
			}
			else
			{
				new Thread(new ThreadStart(this.recoveryJob.Load)).Start();
			}
		}

		private void progressTimer_Tick(object sender, EventArgs e)
		{
			if (this.recoveryJob.Loaded)
			{
				base.Close();
			}
			else
			{
				int percent = this.recoveryJob.GetProgressPercent();
				// Zero leaves the bar and label as they are; the bar keeps the default 0–100
				// range, which ProgressBar.Value enforces.
				if (percent > 0)
				{
					this.progressBar1.Value = percent;
					this.lbProgress.Text = percent + "%";
				}
			}
		}
	}
}
