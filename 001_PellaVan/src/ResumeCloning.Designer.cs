namespace PellaVan
{
    partial class ResumeCloning
    {
        private System.ComponentModel.IContainer _components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._labelTitle = new System.Windows.Forms.Label();
            this._labelInfoText = new System.Windows.Forms.Label();
            this._labelSourceCaption = new System.Windows.Forms.Label();
            this._labelSource = new System.Windows.Forms.Label();
            this._labelDestinationCaption = new System.Windows.Forms.Label();
            this._labelDestination = new System.Windows.Forms.Label();
            this._buttonNewCloning = new VistaButtonTest.VistaButton();
            this._buttonResume = new VistaButtonTest.VistaButton();
            this.SuspendLayout();
            // 
            // _labelTitle
            // 
            this._labelTitle.AutoSize = true;
            this._labelTitle.BackColor = System.Drawing.Color.Transparent;
            this._labelTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelTitle.ForeColor = System.Drawing.Color.White;
            this._labelTitle.Location = new System.Drawing.Point(31, 5);
            this._labelTitle.Name = "_labelTitle";
            this._labelTitle.Size = new System.Drawing.Size(200, 13);
            this._labelTitle.TabIndex = 0;
            this._labelTitle.Text = "Unfinished Cloning task found";
            // 
            // _labelInfoText
            // 
            this._labelInfoText.BackColor = System.Drawing.Color.Transparent;
            this._labelInfoText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelInfoText.Location = new System.Drawing.Point(2, 30);
            this._labelInfoText.Name = "_labelInfoText";
            this._labelInfoText.Size = new System.Drawing.Size(520, 30);
            this._labelInfoText.TabIndex = 1;
            this._labelInfoText.Text = "A cloning task between these drives was not completed. Do you want to start a new cloning task, or resume the unfinished one?";
            this._labelInfoText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _labelSourceCaption
            // 
            this._labelSourceCaption.AutoSize = true;
            this._labelSourceCaption.BackColor = System.Drawing.Color.Transparent;
            this._labelSourceCaption.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelSourceCaption.Location = new System.Drawing.Point(12, 68);
            this._labelSourceCaption.Name = "_labelSourceCaption";
            this._labelSourceCaption.Size = new System.Drawing.Size(52, 13);
            this._labelSourceCaption.TabIndex = 2;
            this._labelSourceCaption.Text = "Source";
            // 
            // _labelSource
            // 
            this._labelSource.BackColor = System.Drawing.Color.Transparent;
            this._labelSource.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelSource.Location = new System.Drawing.Point(12, 86);
            this._labelSource.Name = "_labelSource";
            this._labelSource.Size = new System.Drawing.Size(250, 64);
            this._labelSource.TabIndex = 3;
            // 
            // _labelDestinationCaption
            // 
            this._labelDestinationCaption.AutoSize = true;
            this._labelDestinationCaption.BackColor = System.Drawing.Color.Transparent;
            this._labelDestinationCaption.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelDestinationCaption.Location = new System.Drawing.Point(270, 68);
            this._labelDestinationCaption.Name = "_labelDestinationCaption";
            this._labelDestinationCaption.Size = new System.Drawing.Size(82, 13);
            this._labelDestinationCaption.TabIndex = 4;
            this._labelDestinationCaption.Text = "Destination";
            // 
            // _labelDestination
            // 
            this._labelDestination.BackColor = System.Drawing.Color.Transparent;
            this._labelDestination.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelDestination.Location = new System.Drawing.Point(270, 86);
            this._labelDestination.Name = "_labelDestination";
            this._labelDestination.Size = new System.Drawing.Size(250, 64);
            this._labelDestination.TabIndex = 5;
            // 
            // _buttonNewCloning
            // 
            this._buttonNewCloning.BackColor = System.Drawing.Color.Transparent;
            this._buttonNewCloning.BackImage = global::PellaVan.Properties.Resources.button_Back_BackgroundImage;
            this._buttonNewCloning.ButtonColor = System.Drawing.Color.FromArgb(67, 138, 200);
            this._buttonNewCloning.ButtonText = "Start New Cloning";
            this._buttonNewCloning.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._buttonNewCloning.ForeColor = System.Drawing.Color.Black;
            this._buttonNewCloning.Location = new System.Drawing.Point(86, 160);
            this._buttonNewCloning.Name = "_buttonNewCloning";
            this._buttonNewCloning.Size = new System.Drawing.Size(170, 36);
            this._buttonNewCloning.TabIndex = 6;
            this._buttonNewCloning.Click += new System.EventHandler(this.OnNewCloningClick);
            // 
            // _buttonResume
            // 
            this._buttonResume.BackColor = System.Drawing.Color.Transparent;
            this._buttonResume.BackImage = global::PellaVan.Properties.Resources.button_Back_BackgroundImage;
            this._buttonResume.ButtonColor = System.Drawing.Color.FromArgb(67, 138, 200);
            this._buttonResume.ButtonText = "Resume Cloning";
            this._buttonResume.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._buttonResume.ForeColor = System.Drawing.Color.Black;
            this._buttonResume.Location = new System.Drawing.Point(268, 160);
            this._buttonResume.Name = "_buttonResume";
            this._buttonResume.Size = new System.Drawing.Size(170, 36);
            this._buttonResume.TabIndex = 7;
            this._buttonResume.Click += new System.EventHandler(this.OnResumeClick);
            // 
            // ResumeCloning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::PellaVan.Properties.Resources.Panel_Background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(524, 208);
            this.Controls.Add(this._buttonResume);
            this.Controls.Add(this._buttonNewCloning);
            this.Controls.Add(this._labelDestination);
            this.Controls.Add(this._labelDestinationCaption);
            this.Controls.Add(this._labelSource);
            this.Controls.Add(this._labelSourceCaption);
            this.Controls.Add(this._labelInfoText);
            this.Controls.Add(this._labelTitle);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ResumeCloning";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Resume Cloning";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ResumeCloning_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label _labelTitle;
        private System.Windows.Forms.Label _labelInfoText;
        private System.Windows.Forms.Label _labelSourceCaption;
        private System.Windows.Forms.Label _labelSource;
        private System.Windows.Forms.Label _labelDestinationCaption;
        private System.Windows.Forms.Label _labelDestination;
        private VistaButtonTest.VistaButton _buttonNewCloning;
        private VistaButtonTest.VistaButton _buttonResume;
    }
}
