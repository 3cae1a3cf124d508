namespace PellaVan
{
    partial class Partition
    {
        /// <summary>
        /// Radio buttons on panel_SetType; checking one sets the cloning action.
        /// </summary>
        private System.Windows.Forms.RadioButton rb_PartitiontoPartition;
        private System.Windows.Forms.RadioButton rb_PartitiontoDrive;
        private System.Windows.Forms.RadioButton rb_PartitiontoImage;
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the texts of the partition wizard, the three cloning-type radio buttons
        /// on panel_SetType (partition to partition checked) and the handlers of the buttons, the
        /// source list and the image file browser.
        /// </summary>
        private void InitializeComponent()
        {
            this.rb_PartitiontoPartition = new System.Windows.Forms.RadioButton();
            this.rb_PartitiontoDrive = new System.Windows.Forms.RadioButton();
            this.rb_PartitiontoImage = new System.Windows.Forms.RadioButton();
            this.panel_SetType.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbWelcomeInfo
            // 
            this.lbWelcomeInfo.Text = "The Wizard will help you in cloning a partition to another partition, to a drive or to an image file. Click on \"Step Next\" to continue.";
            // 
            // btnBack
            // 
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // label_Step8_info
            // 
            this.label_Step8_info.Text = "Select one of the following options for partition cloning";
            // 
            // panel_SetType
            // 
            this.panel_SetType.Controls.Add(this.rb_PartitiontoPartition);
            this.panel_SetType.Controls.Add(this.rb_PartitiontoDrive);
            this.panel_SetType.Controls.Add(this.rb_PartitiontoImage);
            // 
            // lvDestination
            // 
            this.lvDestination.SelectedIndexChanged += new System.EventHandler(this.lvSource_SelectedIndexChanged);
            // 
            // btn_BrowseImageFileLocation
            // 
            this.btn_BrowseImageFileLocation.Click += new System.EventHandler(this.btn_BrowseImageFile_Click);
            // 
            // StepHeaderInfo
            // 
            this.StepHeaderInfo.Text = "Welcome to Zalrenix Partition Clone Wizard! ";
            // 
            // SetpHeaderText
            // 
            this.SetpHeaderText.Text = "Zalrenix Partition Clone";
            // 
            // label_WindowCaption
            // 
            this.label_WindowCaption.Text = "Zalrenix Partition Cloning Wizard";
            // 
            // rb_PartitiontoPartition
            // 
            this.rb_PartitiontoPartition.AutoSize = true;
            this.rb_PartitiontoPartition.BackColor = System.Drawing.Color.Transparent;
            this.rb_PartitiontoPartition.Checked = true;
            this.rb_PartitiontoPartition.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_PartitiontoPartition.Location = new System.Drawing.Point(224, 74);
            this.rb_PartitiontoPartition.Name = "rb_PartitiontoPartition";
            this.rb_PartitiontoPartition.Size = new System.Drawing.Size(190, 17);
            this.rb_PartitiontoPartition.TabIndex = 34;
            this.rb_PartitiontoPartition.TabStop = true;
            this.rb_PartitiontoPartition.Text = "Partition to Partition Cloning";
            this.rb_PartitiontoPartition.UseVisualStyleBackColor = false;
            this.rb_PartitiontoPartition.CheckedChanged += new System.EventHandler(this.rb_PartitiontoPartition_CheckedChanged);
            // 
            // rb_PartitiontoDrive
            // 
            this.rb_PartitiontoDrive.AutoSize = true;
            this.rb_PartitiontoDrive.BackColor = System.Drawing.Color.Transparent;
            this.rb_PartitiontoDrive.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_PartitiontoDrive.Location = new System.Drawing.Point(224, 138);
            this.rb_PartitiontoDrive.Name = "rb_PartitiontoDrive";
            this.rb_PartitiontoDrive.Size = new System.Drawing.Size(170, 17);
            this.rb_PartitiontoDrive.TabIndex = 35;
            this.rb_PartitiontoDrive.Text = "Partition to Drive Cloning";
            this.rb_PartitiontoDrive.UseVisualStyleBackColor = false;
            this.rb_PartitiontoDrive.CheckedChanged += new System.EventHandler(this.rb_PartitiontoDrive_CheckedChanged);
            // 
            // rb_PartitiontoImage
            // 
            this.rb_PartitiontoImage.AutoSize = true;
            this.rb_PartitiontoImage.BackColor = System.Drawing.Color.Transparent;
            this.rb_PartitiontoImage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_PartitiontoImage.Location = new System.Drawing.Point(224, 202);
            this.rb_PartitiontoImage.Name = "rb_PartitiontoImage";
            this.rb_PartitiontoImage.Size = new System.Drawing.Size(200, 17);
            this.rb_PartitiontoImage.TabIndex = 36;
            this.rb_PartitiontoImage.Text = "Partition to Image File Cloning";
            this.rb_PartitiontoImage.UseVisualStyleBackColor = false;
            this.rb_PartitiontoImage.CheckedChanged += new System.EventHandler(this.rb_PartitiontoImage_CheckedChanged);
            // 
            // Partition
            // 
            this.Name = "Partition";
            this.panel_SetType.ResumeLayout(false);
            this.panel_SetType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
