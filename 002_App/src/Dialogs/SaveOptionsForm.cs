/*
 * Modal prompt shown when a file already exists. It offers overwrite, skip or rename, either for
 * one file or for all. Each button stores a ScanState code in SelectedOption and closes the form,
 * so the caller reads SelectedOption after the dialog returns.
 */
using System;
using System.Windows.Forms;
using System.IO;
using App.Imaging;

namespace Dialogs
{
	internal class SaveOptionsForm : Form
	{
        /// <summary>
        /// Answer code: Yes is Overwrite, Yes To All is OverwriteAll, No is Skip, No To All is SkipAll,
        /// Rename is Append, Rename All is AppendAll. It starts as Overwrite, so closing the form
        /// without pressing a button reads the same as Yes.
        /// </summary>
        public ScanState SelectedOption;
		public SaveOptionsForm(bool singleFileOnly)
		{
            this.SelectedOption = ScanState.Overwrite;
            this.InitializeComponent();

            // When singleFileOnly is true only the single-file choices stay enabled, and the three to-all
            // buttons are greyed out.
            if (singleFileOnly)
            {
                this.overwriteall_btn.Enabled = false;
                this.skipall_btn.Enabled = false;
                this.renameAll_btn.Enabled = false;
            }
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialogs.SaveOptionsForm));
            this.filename_lb = new System.Windows.Forms.Label();
            this.overwrite_btn = new System.Windows.Forms.Button();
            this.skipall_btn = new System.Windows.Forms.Button();
            this.overwriteall_btn = new System.Windows.Forms.Button();
            this.skip_btn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.renameAll_btn = new System.Windows.Forms.Button();
            this.rename_btn = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // filename_lb
            // 
            this.filename_lb.Location = new System.Drawing.Point(3, 26);
            this.filename_lb.Name = "filename_lb";
            this.filename_lb.Size = new System.Drawing.Size(401, 53);
            this.filename_lb.TabIndex = 0;
            this.filename_lb.Text = "already exist? Would you like to overwrite it?";
            this.filename_lb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // overwrite_btn
            // 
            this.overwrite_btn.Location = new System.Drawing.Point(6, 82);
            this.overwrite_btn.Name = "overwrite_btn";
            this.overwrite_btn.Size = new System.Drawing.Size(75, 23);
            this.overwrite_btn.TabIndex = 1;
            this.overwrite_btn.Text = "Yes";
            this.overwrite_btn.UseVisualStyleBackColor = true;
            this.overwrite_btn.Click += new System.EventHandler(this.overwrite_btn_Click);
            // 
            // skipall_btn
            // 
            this.skipall_btn.Location = new System.Drawing.Point(249, 82);
            this.skipall_btn.Name = "skipall_btn";
            this.skipall_btn.Size = new System.Drawing.Size(75, 23);
            this.skipall_btn.TabIndex = 4;
            this.skipall_btn.Text = "No To All";
            this.skipall_btn.UseVisualStyleBackColor = true;
            this.skipall_btn.Click += new System.EventHandler(this.skipall_btn_Click);
            // 
            // overwriteall_btn
            // 
            this.overwriteall_btn.Location = new System.Drawing.Point(87, 82);
            this.overwriteall_btn.Name = "overwriteall_btn";
            this.overwriteall_btn.Size = new System.Drawing.Size(75, 23);
            this.overwriteall_btn.TabIndex = 2;
            this.overwriteall_btn.Text = "Yes To All";
            this.overwriteall_btn.UseVisualStyleBackColor = true;
            this.overwriteall_btn.Click += new System.EventHandler(this.overwriteall_btn_Click);
            // 
            // skip_btn
            // 
            this.skip_btn.Location = new System.Drawing.Point(168, 82);
            this.skip_btn.Name = "skip_btn";
            this.skip_btn.Size = new System.Drawing.Size(75, 23);
            this.skip_btn.TabIndex = 3;
            this.skip_btn.Text = "No";
            this.skip_btn.UseVisualStyleBackColor = true;
            this.skip_btn.Click += new System.EventHandler(this.skip_btn_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.renameAll_btn);
            this.panel1.Controls.Add(this.rename_btn);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.filename_lb);
            this.panel1.Controls.Add(this.skip_btn);
            this.panel1.Controls.Add(this.overwrite_btn);
            this.panel1.Controls.Add(this.overwriteall_btn);
            this.panel1.Controls.Add(this.skipall_btn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(493, 113);
            this.panel1.TabIndex = 8;
            // 
            // renameAll_btn
            // 
            this.renameAll_btn.Location = new System.Drawing.Point(410, 82);
            this.renameAll_btn.Name = "renameAll_btn";
            this.renameAll_btn.Size = new System.Drawing.Size(75, 23);
            this.renameAll_btn.TabIndex = 6;
            this.renameAll_btn.Text = "Rename All";
            this.renameAll_btn.UseVisualStyleBackColor = true;
            this.renameAll_btn.Click += new System.EventHandler(this.renameAll_btn_Click);
            // 
            // rename_btn
            // 
            this.rename_btn.Location = new System.Drawing.Point(329, 82);
            this.rename_btn.Name = "rename_btn";
            this.rename_btn.Size = new System.Drawing.Size(75, 23);
            this.rename_btn.TabIndex = 5;
            this.rename_btn.Text = "Rename";
            this.rename_btn.UseVisualStyleBackColor = true;
            this.rename_btn.Click += new System.EventHandler(this.rename_btn_Click);
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = App.Imaging2.ImageResources.BlueBar();
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Controls.Add(this.label4);
            this.panel2.Location = new System.Drawing.Point(-1, -1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(493, 31);
            this.panel2.TabIndex = 21;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.Window;
            this.label4.Location = new System.Drawing.Point(4, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Confirm Overwrite";
            // 
            // SaveOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(493, 113);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SaveOptionsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Already Exist";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private void overwrite_btn_Click(object sender, EventArgs e)
        {
            this.SelectedOption = ScanState.Overwrite;
            base.Close();
        }

        private void overwriteall_btn_Click(object sender, EventArgs e)
        {
            this.SelectedOption = ScanState.OverwriteAll;
            base.Close();
        }

        private void skip_btn_Click(object sender, EventArgs e)
        {
            this.SelectedOption = ScanState.Skip;
            base.Close();
        }

        private void skipall_btn_Click(object sender, EventArgs e)
        {
            this.SelectedOption = ScanState.SkipAll;
            base.Close();
        }

        private void rename_btn_Click(object sender, EventArgs e)
        {
            this.SelectedOption = ScanState.Append;
            base.Close();
        }

        private void renameAll_btn_Click(object sender, EventArgs e)
        {
            this.SelectedOption = ScanState.AppendAll;
            base.Close();
        }

        public System.Windows.Forms.Button overwrite_btn;

		public System.Windows.Forms.Button skipall_btn;

		public System.Windows.Forms.Button overwriteall_btn;

		public System.Windows.Forms.Button skip_btn;

		private System.Windows.Forms.Panel panel1;

		private System.Windows.Forms.Panel panel2;

        private System.Windows.Forms.Label label4;

		/// <summary>
		/// Public so the caller can put the file name into the prompt text before showing the form.
		/// </summary>
		public System.Windows.Forms.Label filename_lb;

		public System.Windows.Forms.Button rename_btn;

		public System.Windows.Forms.Button renameAll_btn;

		private System.ComponentModel.IContainer components = null;
	}
}
