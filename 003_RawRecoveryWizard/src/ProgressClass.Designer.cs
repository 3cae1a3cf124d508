namespace RawRecoveryWizard
{
    partial class ProgressClass
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label_Source;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label_Sectors;
        private System.Windows.Forms.Label label_FilesFound;
        private System.Windows.Forms.Timer progress_timer;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_Source = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label_Sectors = new System.Windows.Forms.Label();
            this.label_FilesFound = new System.Windows.Forms.Label();
            this.progress_timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            //
            // label_Source
            //
            this.label_Source.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Source.Location = new System.Drawing.Point(12, 12);
            this.label_Source.Name = "label_Source";
            this.label_Source.Size = new System.Drawing.Size(396, 18);
            this.label_Source.TabIndex = 0;
            this.label_Source.Text = "Searching";
            //
            // progressBar
            //
            this.progressBar.Location = new System.Drawing.Point(12, 38);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(396, 22);
            this.progressBar.TabIndex = 1;
            //
            // label_Sectors
            //
            this.label_Sectors.Location = new System.Drawing.Point(12, 70);
            this.label_Sectors.Name = "label_Sectors";
            this.label_Sectors.Size = new System.Drawing.Size(396, 16);
            this.label_Sectors.TabIndex = 2;
            this.label_Sectors.Text = "Sectors searched: 0";
            //
            // label_FilesFound
            //
            this.label_FilesFound.Location = new System.Drawing.Point(12, 92);
            this.label_FilesFound.Name = "label_FilesFound";
            this.label_FilesFound.Size = new System.Drawing.Size(396, 16);
            this.label_FilesFound.TabIndex = 3;
            this.label_FilesFound.Text = "Files found: 0";
            //
            // progress_timer
            //
            this.progress_timer.Interval = 200;
            this.progress_timer.Tick += new System.EventHandler(this.progress_timer_Tick);
            //
            // ProgressClass
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 136);
            this.ControlBox = false;
            this.Controls.Add(this.label_Source);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label_Sectors);
            this.Controls.Add(this.label_FilesFound);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressClass";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Searching for Files";
            this.Load += new System.EventHandler(this.ProgressClass_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
