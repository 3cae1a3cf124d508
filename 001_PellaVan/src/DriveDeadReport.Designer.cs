namespace PellaVan
{
    partial class DriveDeadReport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriveDeadReport));
            this._labelInfoText = new System.Windows.Forms.Label();
            this._labelTitle = new System.Windows.Forms.Label();
            this._label4 = new System.Windows.Forms.Label();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this._buttonDoNothing = new VistaButtonTest.VistaButton();
            this._buttonResumeCloning = new VistaButtonTest.VistaButton();
            this._buttonFillZero = new VistaButtonTest.VistaButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            this.SuspendLayout();
            // 
            // _labelInfoText
            // 
            this._labelInfoText.BackColor = System.Drawing.Color.Transparent;
            this._labelInfoText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelInfoText.Location = new System.Drawing.Point(2, 30);
            this._labelInfoText.Name = "_labelInfoText";
            this._labelInfoText.Size = new System.Drawing.Size(424, 30);
            this._labelInfoText.TabIndex = 0;
            this._labelInfoText.Text = "Your drive is not responding may be your drive is dead; Please Select one of following options to continue ";
            this._labelInfoText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _labelTitle
            // 
            this._labelTitle.AutoSize = true;
            this._labelTitle.BackColor = System.Drawing.Color.Transparent;
            this._labelTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelTitle.ForeColor = System.Drawing.Color.White;
            this._labelTitle.Location = new System.Drawing.Point(31, 5);
            this._labelTitle.Name = "_labelTitle";
            this._labelTitle.Size = new System.Drawing.Size(264, 13);
            this._labelTitle.TabIndex = 4;
            this._labelTitle.Text = "Error Notification (Source Not respond)";
            // 
            // _label4
            // 
            this._label4.AutoSize = true;
            this._label4.BackColor = System.Drawing.Color.Transparent;
            this._label4.Location = new System.Drawing.Point(207, 191);
            this._label4.Name = "_label4";
            this._label4.Size = new System.Drawing.Size(219, 13);
            this._label4.TabIndex = 27;
            this._label4.Text = "Copyright © 2007 -2009 Zalrenix Limited.";
            // 
            // pictureBox13
            // 
            this.pictureBox13.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox13.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox13.Image")));
            this.pictureBox13.Location = new System.Drawing.Point(2, 0);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(27, 25);
            this.pictureBox13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox13.TabIndex = 74;
            this.pictureBox13.TabStop = false;
            // 
            // _buttonDoNothing
            // 
            this._buttonDoNothing.BackColor = System.Drawing.Color.Transparent;
            this._buttonDoNothing.BackImage = global::PellaVan.Properties.Resources.button_Back_BackgroundImage;
            this._buttonDoNothing.ButtonColor = System.Drawing.Color.FromArgb(67, 138, 200);
            this._buttonDoNothing.ButtonText = "Do Nothing Close Cloning task now  ";
            this._buttonDoNothing.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._buttonDoNothing.ForeColor = System.Drawing.Color.Black;
            this._buttonDoNothing.Location = new System.Drawing.Point(66, 146);
            this._buttonDoNothing.Name = "_buttonDoNothing";
            this._buttonDoNothing.Size = new System.Drawing.Size(295, 40);
            this._buttonDoNothing.TabIndex = 30;
            this._buttonDoNothing.Click += new System.EventHandler(this.OnDoNotingClick);
            // 
            // _buttonResumeCloning
            // 
            this._buttonResumeCloning.BackColor = System.Drawing.Color.Transparent;
            this._buttonResumeCloning.BackImage = global::PellaVan.Properties.Resources.button_Back_BackgroundImage;
            this._buttonResumeCloning.ButtonColor = System.Drawing.Color.FromArgb(67, 138, 200);
            this._buttonResumeCloning.ButtonText = "Retry read Attempt on source Drive ";
            this._buttonResumeCloning.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._buttonResumeCloning.ForeColor = System.Drawing.Color.Black;
            this._buttonResumeCloning.Location = new System.Drawing.Point(66, 104);
            this._buttonResumeCloning.Name = "_buttonResumeCloning";
            this._buttonResumeCloning.Size = new System.Drawing.Size(295, 40);
            this._buttonResumeCloning.TabIndex = 29;
            this._buttonResumeCloning.Click += new System.EventHandler(this.OnRetryClick);
            // 
            // _buttonFillZero
            // 
            this._buttonFillZero.BackColor = System.Drawing.Color.Transparent;
            this._buttonFillZero.BackImage = global::PellaVan.Properties.Resources.button_Back_BackgroundImage;
            this._buttonFillZero.ButtonColor = System.Drawing.Color.FromArgb(67, 138, 200);
            this._buttonFillZero.ButtonText = "Write zero on destination remaining sectors";
            this._buttonFillZero.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._buttonFillZero.ForeColor = System.Drawing.Color.Black;
            this._buttonFillZero.Location = new System.Drawing.Point(67, 62);
            this._buttonFillZero.Name = "_buttonFillZero";
            this._buttonFillZero.Size = new System.Drawing.Size(295, 40);
            this._buttonFillZero.TabIndex = 28;
            this._buttonFillZero.Click += new System.EventHandler(this.OnWritingZero);
            // 
            // DriveDeadReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(429, 209);
            this.Controls.Add(this.pictureBox13);
            this.Controls.Add(this._buttonDoNothing);
            this.Controls.Add(this._buttonResumeCloning);
            this.Controls.Add(this._labelTitle);
            this.Controls.Add(this._buttonFillZero);
            this.Controls.Add(this._labelInfoText);
            this.Controls.Add(this._label4);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DriveDeadReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Drive Dead Report";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DriveDeadReport_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label _labelInfoText;
        private System.Windows.Forms.Label _labelTitle;
        private System.Windows.Forms.Label _label4;
        private VistaButtonTest.VistaButton _buttonFillZero;
        private VistaButtonTest.VistaButton _buttonResumeCloning;
        private VistaButtonTest.VistaButton _buttonDoNothing;
        private System.Windows.Forms.PictureBox pictureBox13;
    }
}
