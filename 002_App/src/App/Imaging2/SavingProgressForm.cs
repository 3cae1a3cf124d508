/*
 * A borderless dialog that saves carved files on a worker thread and shows how far the save has
 * got. Each constructor builds a FileSaveJob and starts an STA thread. That thread runs RunSave
 * for a list of files or RunSaveItem for a single one, and both end in FinishSave. A one-second
 * timer polls the job for times, counts, sizes and percent until saveFinished is set. The Pause,
 * Cancel and OK buttons and the form's closing suspend, resume or abort the worker. closeConfirmed
 * decides whether closing asks the user first.
 */
using App.Imaging;
using Carving;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace App.Imaging2
{
	internal class SavingProgressForm : Form
	{
		private IContainer components;

		private Label label1;

		private Label label10;

		private Label label11;

		private ProgressBar save_progress_bar;

		private Button cancel_saving_btn;

		private Label label2;

		private Label label3;

		private System.Windows.Forms.Timer progressTimer;

		private TextBox save_remaining_time;

		private TextBox current_file_name;

		private TextBox save_elapsed_time;

		private TextBox number_of_files;

		private TextBox files_size;

		private Panel panel1;

		private Panel panel2;

		private Label percentage_lb;

		private Label lblTitle;

		private Button button1;

		private Label label6;

		private Label label5;

		private TextBox source_partition;

		private TextBox source_drive;

		private Button pause_btn;

		public CheckBox closingBox;

		private Label label7;

		private Label skippedFiles_lb;

		/// <summary>
		/// Set by the OK button or by auto-close in FinishSave; while false, FormClosing asks
		/// before stopping the save.
		/// </summary>
		private bool closeConfirmed;

		public Thread saveThread;

		private FileSaveJob saveJob;

		public string destinationFolder;

		private List<CarvedFile> items;

		/// <summary>
		/// Set only by FinishSave on the form's thread; once true, timer ticks just show the
		/// completed title.
		/// </summary>
		private bool saveFinished;

		private CarvedFile item;

		public frmBrowser browserForm;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls. The progress timer is created enabled with a 1000 ms interval, and
		/// the Load and FormClosing handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SavingProgressForm));
			this.label1 = new Label();
			this.label10 = new Label();
			this.label11 = new Label();
			this.save_progress_bar = new ProgressBar();
			this.cancel_saving_btn = new Button();
			this.label2 = new Label();
			this.label3 = new Label();
			this.progressTimer = new System.Windows.Forms.Timer(this.components);
			this.save_remaining_time = new TextBox();
			this.current_file_name = new TextBox();
			this.save_elapsed_time = new TextBox();
			this.number_of_files = new TextBox();
			this.files_size = new TextBox();
			this.panel2 = new Panel();
			this.skippedFiles_lb = new Label();
			this.label7 = new Label();
			this.closingBox = new CheckBox();
			this.pause_btn = new Button();
			this.source_partition = new TextBox();
			this.source_drive = new TextBox();
			this.label6 = new Label();
			this.label5 = new Label();
			this.button1 = new Button();
			this.percentage_lb = new Label();
			this.panel1 = new Panel();
			this.lblTitle = new Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.BackColor = Color.Transparent;
			this.label1.Location = new Point(5, 174);
			this.label1.Name = "label1";
			this.label1.Size = new Size(66, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Current File :";
			this.label10.AutoSize = true;
			this.label10.BackColor = Color.Transparent;
			this.label10.Location = new Point(5, 128);
			this.label10.Name = "label10";
			this.label10.Size = new Size(89, 13);
			this.label10.TabIndex = 9;
			this.label10.Text = "Remaining Time :";
			this.label11.AutoSize = true;
			this.label11.BackColor = Color.Transparent;
			this.label11.Location = new Point(5, 151);
			this.label11.Name = "label11";
			this.label11.Size = new Size(70, 13);
			this.label11.TabIndex = 10;
			this.label11.Text = "Time Taken :";
			this.save_progress_bar.Location = new Point(6, 195);
			this.save_progress_bar.Name = "save_progress_bar";
			this.save_progress_bar.Size = new Size(306, 28);
			this.save_progress_bar.Step = 1;
			this.save_progress_bar.TabIndex = 11;
			this.cancel_saving_btn.Location = new Point(239, 241);
			this.cancel_saving_btn.Name = "cancel_saving_btn";
			this.cancel_saving_btn.Size = new Size(75, 24);
			this.cancel_saving_btn.TabIndex = 1;
			this.cancel_saving_btn.Text = "Cancel";
			this.cancel_saving_btn.UseVisualStyleBackColor = true;
			this.cancel_saving_btn.Click += new EventHandler(this.cancel_saving_btn_Click);
			this.label2.AutoSize = true;
			this.label2.BackColor = Color.Transparent;
			this.label2.Location = new Point(5, 105);
			this.label2.Name = "label2";
			this.label2.Size = new Size(90, 13);
			this.label2.TabIndex = 13;
			this.label2.Text = "Files Recovered :";
			this.label3.AutoSize = true;
			this.label3.BackColor = Color.Transparent;
			this.label3.Location = new Point(5, 82);
			this.label3.Name = "label3";
			this.label3.Size = new Size(89, 13);
			this.label3.TabIndex = 14;
			this.label3.Text = "Size Recovered :";
			this.progressTimer.Enabled = true;
			this.progressTimer.Interval = 1000;
			this.progressTimer.Tick += new EventHandler(this.progressTimer_Tick);
			this.save_remaining_time.BackColor = SystemColors.Window;
			this.save_remaining_time.BorderStyle = BorderStyle.None;
			this.save_remaining_time.Location = new Point(104, 129);
			this.save_remaining_time.Name = "save_remaining_time";
			this.save_remaining_time.ReadOnly = true;
			this.save_remaining_time.Size = new Size(192, 13);
			this.save_remaining_time.TabIndex = 100;
			this.save_remaining_time.TabStop = false;
			this.current_file_name.BackColor = SystemColors.Window;
			this.current_file_name.BorderStyle = BorderStyle.None;
			this.current_file_name.Location = new Point(104, 176);
			this.current_file_name.Name = "current_file_name";
			this.current_file_name.ReadOnly = true;
			this.current_file_name.Size = new Size(192, 13);
			this.current_file_name.TabIndex = 100;
			this.current_file_name.TabStop = false;
			this.save_elapsed_time.BackColor = SystemColors.Window;
			this.save_elapsed_time.BorderStyle = BorderStyle.None;
			this.save_elapsed_time.Location = new Point(104, 153);
			this.save_elapsed_time.Name = "save_elapsed_time";
			this.save_elapsed_time.ReadOnly = true;
			this.save_elapsed_time.Size = new Size(192, 13);
			this.save_elapsed_time.TabIndex = 100;
			this.save_elapsed_time.TabStop = false;
			this.number_of_files.BackColor = SystemColors.Window;
			this.number_of_files.BorderStyle = BorderStyle.None;
			this.number_of_files.Location = new Point(104, 106);
			this.number_of_files.Name = "number_of_files";
			this.number_of_files.ReadOnly = true;
			this.number_of_files.Size = new Size(192, 13);
			this.number_of_files.TabIndex = 100;
			this.number_of_files.TabStop = false;
			this.files_size.BackColor = SystemColors.Window;
			this.files_size.BorderStyle = BorderStyle.None;
			this.files_size.Location = new Point(104, 83);
			this.files_size.Name = "files_size";
			this.files_size.ReadOnly = true;
			this.files_size.Size = new Size(192, 13);
			this.files_size.TabIndex = 100;
			this.files_size.TabStop = false;
			this.panel2.AllowDrop = true;
			this.panel2.BorderStyle = BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.skippedFiles_lb);
			this.panel2.Controls.Add(this.label7);
			this.panel2.Controls.Add(this.closingBox);
			this.panel2.Controls.Add(this.pause_btn);
			this.panel2.Controls.Add(this.source_partition);
			this.panel2.Controls.Add(this.source_drive);
			this.panel2.Controls.Add(this.label6);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.button1);
			this.panel2.Controls.Add(this.percentage_lb);
			this.panel2.Controls.Add(this.panel1);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.files_size);
			this.panel2.Controls.Add(this.label10);
			this.panel2.Controls.Add(this.number_of_files);
			this.panel2.Controls.Add(this.label11);
			this.panel2.Controls.Add(this.save_elapsed_time);
			this.panel2.Controls.Add(this.save_progress_bar);
			this.panel2.Controls.Add(this.current_file_name);
			this.panel2.Controls.Add(this.cancel_saving_btn);
			this.panel2.Controls.Add(this.save_remaining_time);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Location = new Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(321, 295);
			this.panel2.TabIndex = 21;
			this.skippedFiles_lb.AutoSize = true;
			this.skippedFiles_lb.Location = new Point(75, 226);
			this.skippedFiles_lb.Name = "skippedFiles_lb";
			this.skippedFiles_lb.Size = new Size(13, 13);
			this.skippedFiles_lb.TabIndex = 106;
			this.skippedFiles_lb.Text = "0";
			this.label7.AutoSize = true;
			this.label7.BackColor = Color.Transparent;
			this.label7.Location = new Point(3, 226);
			this.label7.Name = "label7";
			this.label7.Size = new Size(73, 13);
			this.label7.TabIndex = 105;
			this.label7.Text = "Files Skipped:";
			this.closingBox.AutoSize = true;
			this.closingBox.Location = new Point(6, 272);
			this.closingBox.Name = "closingBox";
			this.closingBox.Size = new Size(304, 17);
			this.closingBox.TabIndex = 4;
			this.closingBox.Text = "Close this dialog automatically when all data get recovered.";
			this.closingBox.UseVisualStyleBackColor = true;
			this.pause_btn.Location = new Point(158, 241);
			this.pause_btn.Name = "pause_btn";
			this.pause_btn.Size = new Size(75, 24);
			this.pause_btn.TabIndex = 3;
			this.pause_btn.Text = "Pause";
			this.pause_btn.UseVisualStyleBackColor = true;
			this.pause_btn.Click += new EventHandler(this.pause_btn_Click);
			this.source_partition.BackColor = SystemColors.Window;
			this.source_partition.BorderStyle = BorderStyle.None;
			this.source_partition.Location = new Point(104, 36);
			this.source_partition.Name = "source_partition";
			this.source_partition.ReadOnly = true;
			this.source_partition.Size = new Size(192, 13);
			this.source_partition.TabIndex = 104;
			this.source_partition.TabStop = false;
			this.source_drive.BackColor = SystemColors.Window;
			this.source_drive.BorderStyle = BorderStyle.None;
			this.source_drive.Location = new Point(104, 60);
			this.source_drive.Name = "source_drive";
			this.source_drive.ReadOnly = true;
			this.source_drive.Size = new Size(192, 13);
			this.source_drive.TabIndex = 103;
			this.source_drive.TabStop = false;
			this.label6.AutoSize = true;
			this.label6.BackColor = Color.Transparent;
			this.label6.Location = new Point(5, 59);
			this.label6.Name = "label6";
			this.label6.Size = new Size(75, 13);
			this.label6.TabIndex = 102;
			this.label6.Text = "Source Drive :";
			this.label5.AutoSize = true;
			this.label5.BackColor = Color.Transparent;
			this.label5.Location = new Point(5, 36);
			this.label5.Name = "label5";
			this.label5.Size = new Size(88, 13);
			this.label5.TabIndex = 101;
			this.label5.Text = "Source Partition :";
			this.button1.Location = new Point(6, 241);
			this.button1.Name = "button1";
			this.button1.Size = new Size(124, 24);
			this.button1.TabIndex = 2;
			this.button1.Text = "Open Recovery Folder";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			this.percentage_lb.AutoSize = true;
			this.percentage_lb.Location = new Point(285, 226);
			this.percentage_lb.Name = "percentage_lb";
			this.percentage_lb.Size = new Size(30, 13);
			this.percentage_lb.TabIndex = 21;
			this.percentage_lb.Text = "99 %";
			this.panel1.BackgroundImage = ImageResources.BlueBar();
			this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
			this.panel1.Controls.Add(this.lblTitle);
			this.panel1.Location = new Point(-1, -1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(321, 31);
			this.panel1.TabIndex = 20;
			this.lblTitle.AutoSize = true;
			this.lblTitle.BackColor = Color.Transparent;
			this.lblTitle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblTitle.ForeColor = SystemColors.Window;
			this.lblTitle.Location = new Point(4, 9);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(163, 13);
			this.lblTitle.TabIndex = 22;
			this.lblTitle.Text = "Image Saving in Progress...";
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Window;
			this.BackgroundImageLayout = ImageLayout.Stretch;
			this.ClientSize = new Size(323, 298);
			this.Controls.Add(this.panel2);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "SavingProgressForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Saving Files...";
			base.Load += new EventHandler(this.SavingProgressForm_Load);
			base.FormClosing += new FormClosingEventHandler(this.SavingProgressForm_FormClosing);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// Starts the save on its own STA thread as soon as the form is built, so the worker may
		/// run before the form is shown. The handle is made first, so that RunSave and FinishSave
		/// hand their control updates to this form's thread, which runs them once it is shown.
		/// </summary>
		public SavingProgressForm(string sourceName, string targetName, string totalSizeText, bool showProgress, int fileCount, double totalSize, List<CarvedFile> files, string folder, frmBrowser owner)
		{
			this.components = null;
			this.closeConfirmed = false;
			this.saveFinished = false;
			this.InitializeComponent();
			this.browserForm = owner;
			// The thread delegate reads this field when the thread runs, so the list is shared
			// with the worker, not copied.
			this.items = files;
			this.destinationFolder = folder;
			this.progressTimer.Start();
			this.saveJob = new FileSaveJob(sourceName, targetName, totalSizeText, showProgress, fileCount, totalSize, this);
			ThreadStart threadStart = delegate
			{
				this.RunSave(this.items);
			};
			this.saveThread = new Thread(threadStart);
			this.saveThread.SetApartmentState(ApartmentState.STA);
			this.CreateHandle();
			this.saveThread.Start();
		}

		public SavingProgressForm(string sourceName, string targetName, string totalSizeText, bool showProgress, int fileCount, double totalSize, CarvedFile file, string folder, frmBrowser owner)
		{
			this.components = null;
			this.closeConfirmed = false;
			this.saveFinished = false;
			this.InitializeComponent();
			this.browserForm = owner;
			this.destinationFolder = folder;
			this.item = file;
			// The single-file save cannot be paused or cancelled from the buttons; FinishSave
			// enables Cancel again as OK.
			this.pause_btn.Enabled = false;
			this.cancel_saving_btn.Enabled = false;
			this.progressTimer.Start();
			this.saveJob = new FileSaveJob(sourceName, targetName, totalSizeText, showProgress, fileCount, totalSize, this);
			ThreadStart threadStart = delegate
			{
				this.RunSaveItem(this.item);
			};
			this.saveThread = new Thread(threadStart);
			this.saveThread.SetApartmentState(ApartmentState.STA);
			this.CreateHandle();
			this.saveThread.Start();
		}

		private void SavingProgressForm_Load(object sender, EventArgs e)
		{
			// Clears the designer placeholders, such as the "99 %" label, before the first tick
			// fills them.
			this.save_remaining_time.Text = "00:00:00";
			this.save_elapsed_time.Text = "00:00:00";
			this.current_file_name.Text = string.Empty;
			this.number_of_files.Text = string.Empty;
			this.files_size.Text = string.Empty;
			this.percentage_lb.Text = string.Empty;
		}

		/// <summary>
		/// The button text holds the state. "Cancel" means the save is running, and "OK" is set by
		/// FinishSave once it is done.
		/// </summary>
		private void cancel_saving_btn_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.cancel_saving_btn.Text == "Cancel")
				{
					if (this.pause_btn.Text == "Pause")
					{
						this.saveJob.StopTimer();
						// The worker is held suspended while Close shows the stop prompt;
						// answering No resumes it.
						this.saveThread.Suspend();
						base.Close();
					}
					else if (this.pause_btn.Text == "Resume")
					{
						// Already paused, so the worker is suspended; Close goes straight to the
						// prompt.
						base.Close();
					}
				}
				else if (this.cancel_saving_btn.Text == "OK")
				{
					this.closeConfirmed = true;
					base.Close();
				}
			}
			catch
			{
			}
		}

		public void RunSave(List<CarvedFile> files)
		{
			try
			{
				// Queued to the form's thread, since the worker may not touch controls directly.
				base.BeginInvoke(new MethodInvoker(delegate
				{
					this.source_partition.Text = this.saveJob.GetTargetName();
					this.source_drive.Text = this.saveJob.GetSourceName();
					this.files_size.Text = this.saveJob.GetTotalSizeText();
					this.number_of_files.Text = this.saveJob.GetTotalCount().ToString();
				}));
				// showProgress true selects SaveFilesFromDrive, otherwise SaveFiles.
				if (!this.saveJob.showProgress)
				{
					this.saveJob.SaveFiles(files, this.destinationFolder);
				}
				else if (this.saveJob.showProgress)
				{
					this.saveJob.SaveFilesFromDrive(files, this.destinationFolder);
				}
			}
			catch (Exception ex)
			{
				ErrorReporter.ShowException(ex);
			}
			finally
			{
				// Runs after a normal end, after an exception reported above, and on abort, so the
				// form always reaches its finished state.
				this.FinishSave();
			}
		}

		public void RunSaveItem(CarvedFile file)
		{
			try
			{
				base.BeginInvoke(new MethodInvoker(delegate
				{
					this.source_partition.Text = this.saveJob.GetTargetName();
					this.source_drive.Text = this.saveJob.GetSourceName();
					this.files_size.Text = this.saveJob.GetTotalSizeText();
					this.number_of_files.Text = this.saveJob.GetTotalCount().ToString();
				}));
				// showProgress true selects SaveSingleFileFromDrive, otherwise SaveSingleFile.
				if (this.saveJob.showProgress)
				{
					this.saveJob.SaveSingleFileFromDrive(file, this.destinationFolder);
				}
				else if (!this.saveJob.showProgress)
				{
					this.saveJob.SaveSingleFile(file, this.destinationFolder);
				}
			}
			catch (Exception ex)
			{
				ErrorReporter.ShowException(ex);
			}
			finally
			{
				this.FinishSave();
			}
		}

		/// <summary>
		/// Closing without closeConfirmed asks the user first. Yes resumes a suspended worker, which
		/// has to run before Abort can take effect, aborts it and waits for it to end, so its last
		/// update reaches the form before the form closes. No undoes any pause and keeps the form
		/// open.
		/// </summary>
		private void SavingProgressForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				if (!this.closeConfirmed)
				{
					DialogResult dialogResult = MessageBox.Show("Are you sure that you want to stop image files saving process?", "Stop Saving Process", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
					if (dialogResult == DialogResult.Yes)
					{
						e.Cancel = false;
						if ((this.saveThread.ThreadState & System.Threading.ThreadState.Suspended) != 0)
						{
							this.saveThread.Resume();
						}
						this.saveThread.Abort();
						this.saveThread.Join();
					}
					else if (dialogResult == DialogResult.No)
					{
						if (this.saveThread.ThreadState == System.Threading.ThreadState.Suspended)
						{
							this.saveThread.Resume();
						}
						if (this.pause_btn.Text == "Resume")
						{
							this.lblTitle.Text = "Image saving resumed.";
							this.pause_btn.Text = "Pause";
							this.saveJob.StartTimer();
						}
						e.Cancel = true;
					}
				}
				else
				{
					// Confirmed closes, from OK or auto-close, go ahead without a prompt.
					e.Cancel = false;
				}
			}
			catch
			{
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			try
			{
				this.OpenFolder(this.destinationFolder);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Pause stops the job's timer before suspending, and Resume restarts it before resuming,
		/// so paused time is kept out of the elapsed and remaining times.
		/// </summary>
		private void pause_btn_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.pause_btn.Text == "Pause")
				{
					this.saveJob.StopTimer();
					this.saveThread.Suspend();
					this.pause_btn.Text = "Resume";
					this.lblTitle.Text = "Image saving paused.";
				}
				else if (this.pause_btn.Text == "Resume")
				{
					this.saveJob.StartTimer();
					this.saveThread.Resume();
					this.lblTitle.Text = "Image saving resumed.";
					this.pause_btn.Text = "Pause";
				}
			}
			catch
			{
			}
		}

		private void progressTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				if (!this.saveFinished)
				{
					string remainingText = this.saveJob.GetRemainingTimeText();
					// An empty string keeps the last value shown instead of blanking the field.
					if (remainingText != "")
					{
						this.save_remaining_time.Text = remainingText;
					}
					string elapsedText = this.saveJob.GetElapsedTimeText();
					if (elapsedText != "")
					{
						this.save_elapsed_time.Text = elapsedText;
					}
					this.current_file_name.Text = this.saveJob.GetCurrentFileName();
					this.number_of_files.Text = this.saveJob.GetRemainingCount().ToString() + " of " + this.saveJob.GetTotalCount().ToString();
					this.files_size.Text = this.saveJob.GetTotalSizeText().ToString() + " of " + this.saveJob.GetRemainingSizeText();
					this.skippedFiles_lb.Text = this.saveJob.GetSkippedCount().ToString();
					int percent = this.saveJob.GetPercent();
					// ProgressBar.Value throws outside its 0 to 100 range, so only 1 to 100 is
					// applied, and 0 leaves the bar and label as they are.
					if (percent > 0 && percent <= 100)
					{
						this.percentage_lb.Text = percent.ToString() + " %";
						this.save_progress_bar.Value = percent;
					}
					if (percent == 100)
					{
						this.lblTitle.Text = "Image saving completed.";
					}
				}
				else
				{
					this.lblTitle.Text = "Image saving completed.";
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Called from the worker thread, and runs again on the form's thread. With auto-close
		/// checked, closeConfirmed is set first so that FormClosing skips the stop prompt.
		/// </summary>
		public void FinishSave()
		{
			if (base.InvokeRequired)
			{
				// On the worker thread this re-posts itself to the form's thread and returns; the
				// rest always runs on the form's thread.
				base.BeginInvoke(new MethodInvoker(this.FinishSave));
				return;
			}
			this.saveFinished = true;
			// Stopping the timer keeps later ticks from overwriting the final figures written
			// below.
			this.progressTimer.Stop();
			if (this.closingBox.Checked)
			{
				this.closeConfirmed = true;
				base.Close();
			}
			else if (!this.closingBox.Checked)
			{
				this.skippedFiles_lb.Text = this.saveJob.GetSkippedCount().ToString();
				this.save_progress_bar.Value = 100;
				this.percentage_lb.Text = "100 %";
				// Turns Cancel into OK, whose click sets closeConfirmed and closes without a
				// prompt.
				this.cancel_saving_btn.Text = "OK";
				this.cancel_saving_btn.Enabled = true;
				this.pause_btn.Enabled = false;
				this.current_file_name.Text = this.saveJob.GetCurrentFileName();
				this.save_remaining_time.Text = "00:00:00";
				this.number_of_files.Text = this.saveJob.GetTotalCount().ToString() + " of " + this.saveJob.GetTotalCount().ToString();
				this.files_size.Text = this.saveJob.GetRemainingSizeText().ToString() + " of " + this.saveJob.GetRemainingSizeText().ToString();
				this.lblTitle.Text = "Image saving completed.";
			}
		}

		public void OpenFolder(string folder)
		{
			try
			{
				// Process.Start on a folder path opens it in the shell; any failure is ignored.
				Process.Start(folder);
			}
			catch
			{
			}
		}
	}
}
