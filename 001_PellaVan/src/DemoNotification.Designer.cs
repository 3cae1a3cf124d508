namespace PellaVan
{
    partial class DemoNotification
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DemoNotification));
            this._labelInfoText = new System.Windows.Forms.Label();
            this._label2 = new System.Windows.Forms.Label();
            this._label4 = new System.Windows.Forms.Label();
            this._label1 = new System.Windows.Forms.Label();
            this._pictureBox13 = new System.Windows.Forms.PictureBox();
            this.vistaButton1 = new VistaButtonTest.VistaButton();
            this._buttonCancel = new VistaButtonTest.VistaButton();
            this._vistaButton1 = new VistaButtonTest.VistaButton();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox13)).BeginInit();
            this.SuspendLayout();
            // 
            // _labelInfoText
            // 
            this._labelInfoText.BackColor = System.Drawing.Color.Transparent;
            this._labelInfoText.Location = new System.Drawing.Point(12, 37);
            this._labelInfoText.Name = "_labelInfoText";
            this._labelInfoText.Size = new System.Drawing.Size(404, 50);
            this._labelInfoText.TabIndex = 21;
            this._labelInfoText.Text = "Thank you for using the trial version of Zalrenix Drive Clone . You have reached the maximum limit of Cloning in trial version. In order to proceed further, you need to get the license. ";
            this._labelInfoText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _label2
            // 
            this._label2.AutoSize = true;
            this._label2.BackColor = System.Drawing.Color.Transparent;
            this._label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label2.ForeColor = System.Drawing.Color.Blue;
            this._label2.Location = new System.Drawing.Point(33, 59);
            this._label2.Name = "_label2";
            this._label2.Size = new System.Drawing.Size(234, 13);
            this._label2.TabIndex = 28;
            this._label2.Text = "Do you want to enter license now ?";
            // 
            // _label4
            // 
            this._label4.AutoSize = true;
            this._label4.BackColor = System.Drawing.Color.Transparent;
            this._label4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this._label4.ForeColor = System.Drawing.Color.White;
            this._label4.Location = new System.Drawing.Point(32, 4);
            this._label4.Name = "_label4";
            this._label4.Size = new System.Drawing.Size(248, 13);
            this._label4.TabIndex = 29;
            this._label4.Text = "Zalrenix Drive Clone ";
            // 
            // _label1
            // 
            this._label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._label1.AutoSize = true;
            this._label1.BackColor = System.Drawing.Color.Transparent;
            this._label1.Location = new System.Drawing.Point(205, 134);
            this._label1.Name = "_label1";
            this._label1.Size = new System.Drawing.Size(219, 13);
            this._label1.TabIndex = 30;
            this._label1.Text = "Copyright © 2007 -2009 Zalrenix Limited.";
            // 
            // _pictureBox13
            // 
            this._pictureBox13.BackColor = System.Drawing.Color.Transparent;
            this._pictureBox13.Location = new System.Drawing.Point(3, -1);
            this._pictureBox13.Name = "_pictureBox13";
            this._pictureBox13.Size = new System.Drawing.Size(28, 22);
            this._pictureBox13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._pictureBox13.TabIndex = 72;
            this._pictureBox13.TabStop = false;
            // 
            // vistaButton1
            // 
            this.vistaButton1.BackColor = System.Drawing.Color.Transparent;
            this.vistaButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.vistaButton1.BackImage = ((System.Drawing.Image)(resources.GetObject("vistaButton1.BackImage")));
            this.vistaButton1.BaseColor = System.Drawing.Color.White;
            this.vistaButton1.ButtonColor = System.Drawing.Color.FromArgb(67, 138, 200);
            this.vistaButton1.ButtonText = "Buy Online";
            this.vistaButton1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vistaButton1.ForeColor = System.Drawing.Color.Black;
            this.vistaButton1.HighlightColor = System.Drawing.Color.MintCream;
            this.vistaButton1.Location = new System.Drawing.Point(63, 98);
            this.vistaButton1.Name = "vistaButton1";
            this.vistaButton1.Size = new System.Drawing.Size(97, 30);
            this.vistaButton1.TabIndex = 73;
            this.vistaButton1.Click += new System.EventHandler(this.vistaButton1_Click);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this._buttonCancel.BackImage = ((System.Drawing.Image)(resources.GetObject("_buttonCancel.BackImage")));
            this._buttonCancel.BaseColor = System.Drawing.Color.White;
            this._buttonCancel.ButtonColor = System.Drawing.Color.FromArgb(67, 138, 200);
            this._buttonCancel.ButtonText = "Use Demo";
            this._buttonCancel.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._buttonCancel.ForeColor = System.Drawing.Color.Black;
            this._buttonCancel.Location = new System.Drawing.Point(269, 98);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(97, 30);
            this._buttonCancel.TabIndex = 32;
            this._buttonCancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // _vistaButton1
            // 
            this._vistaButton1.BackColor = System.Drawing.Color.Transparent;
            this._vistaButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._vistaButton1.BackImage = ((System.Drawing.Image)(resources.GetObject("_vistaButton1.BackImage")));
            this._vistaButton1.BaseColor = System.Drawing.Color.White;
            this._vistaButton1.ButtonColor = System.Drawing.Color.FromArgb(67, 138, 200);
            this._vistaButton1.ButtonText = "Register Now";
            this._vistaButton1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._vistaButton1.ForeColor = System.Drawing.Color.Black;
            this._vistaButton1.HighlightColor = System.Drawing.Color.MintCream;
            this._vistaButton1.Location = new System.Drawing.Point(166, 98);
            this._vistaButton1.Name = "_vistaButton1";
            this._vistaButton1.Size = new System.Drawing.Size(97, 30);
            this._vistaButton1.TabIndex = 31;
            this._vistaButton1.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // DemoNotification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(429, 153);
            this.Controls.Add(this.vistaButton1);
            this.Controls.Add(this._pictureBox13);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._vistaButton1);
            this.Controls.Add(this._label4);
            this.Controls.Add(this._label1);
            this.Controls.Add(this._labelInfoText);
            this.Controls.Add(this._label2);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DemoNotification";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Demo Notification";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DemoNotification_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox13)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label _labelInfoText;
        private System.Windows.Forms.Label _label2;
        private System.Windows.Forms.Label _label4;
        private System.Windows.Forms.Label _label1;
        private VistaButtonTest.VistaButton _vistaButton1;
        private VistaButtonTest.VistaButton _buttonCancel;
        private System.Windows.Forms.PictureBox _pictureBox13;
        private VistaButtonTest.VistaButton vistaButton1;
    }
}
