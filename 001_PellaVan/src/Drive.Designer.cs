namespace PellaVan
{
    partial class Drive
    {
        /// <summary>
        /// Radio buttons on panel_SetType; checking one sets the cloning action.
        /// </summary>
        private System.Windows.Forms.RadioButton rb_DrivetoDrive;
        private System.Windows.Forms.RadioButton rb_DrivetoImage;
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
        /// Designer layout: the texts of the drive wizard, the two cloning-type radio buttons on
        /// panel_SetType (drive to drive checked) and the handlers of the buttons, the source list
        /// and the image file browser.
        /// </summary>
        private void InitializeComponent()
        {
            this.rb_DrivetoDrive = new System.Windows.Forms.RadioButton();
            this.rb_DrivetoImage = new System.Windows.Forms.RadioButton();
            this.panel_SetType.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbWelcomeInfo
            // 
            this.lbWelcomeInfo.Text = "The Wizard will help you in cloning a drive to another drive or to an image file. Click on \"Step Next\" to continue.";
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
            this.label_Step8_info.Text = "Select one of the following options for drive cloning";
            // 
            // panel_SetType
            // 
            this.panel_SetType.Controls.Add(this.rb_DrivetoDrive);
            this.panel_SetType.Controls.Add(this.rb_DrivetoImage);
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
            this.StepHeaderInfo.Text = "Welcome to Zalrenix Drive Clone Wizard! ";
            // 
            // SetpHeaderText
            // 
            this.SetpHeaderText.Text = "Zalrenix Drive Clone";
            // 
            // label_WindowCaption
            // 
            this.label_WindowCaption.Text = "Zalrenix Drive Cloning Wizard";
            // 
            // rb_DrivetoDrive
            // 
            this.rb_DrivetoDrive.AutoSize = true;
            this.rb_DrivetoDrive.BackColor = System.Drawing.Color.Transparent;
            this.rb_DrivetoDrive.Checked = true;
            this.rb_DrivetoDrive.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_DrivetoDrive.Location = new System.Drawing.Point(224, 74);
            this.rb_DrivetoDrive.Name = "rb_DrivetoDrive";
            this.rb_DrivetoDrive.Size = new System.Drawing.Size(150, 17);
            this.rb_DrivetoDrive.TabIndex = 34;
            this.rb_DrivetoDrive.TabStop = true;
            this.rb_DrivetoDrive.Text = "Drive to Drive Cloning";
            this.rb_DrivetoDrive.UseVisualStyleBackColor = false;
            this.rb_DrivetoDrive.CheckedChanged += new System.EventHandler(this.rb_DrivetoDrive_CheckedChanged);
            // 
            // rb_DrivetoImage
            // 
            this.rb_DrivetoImage.AutoSize = true;
            this.rb_DrivetoImage.BackColor = System.Drawing.Color.Transparent;
            this.rb_DrivetoImage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_DrivetoImage.Location = new System.Drawing.Point(224, 138);
            this.rb_DrivetoImage.Name = "rb_DrivetoImage";
            this.rb_DrivetoImage.Size = new System.Drawing.Size(170, 17);
            this.rb_DrivetoImage.TabIndex = 35;
            this.rb_DrivetoImage.Text = "Drive to Image File Cloning";
            this.rb_DrivetoImage.UseVisualStyleBackColor = false;
            this.rb_DrivetoImage.CheckedChanged += new System.EventHandler(this.rb_DrivetoImage_CheckedChanged);
            // 
            // Drive
            // 
            this.Name = "Drive";
            this.panel_SetType.ResumeLayout(false);
            this.panel_SetType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
