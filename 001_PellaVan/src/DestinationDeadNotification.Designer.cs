namespace PellaVan
{
    partial class DestinationDeadNotification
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
            this._labelInfoText = new System.Windows.Forms.Label();
            this._labelTitle = new System.Windows.Forms.Label();
            this._buttonRetry = new VistaButtonTest.VistaButton();
            this._buttonIgnore = new VistaButtonTest.VistaButton();
            this._buttonAbort = new VistaButtonTest.VistaButton();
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
            this._labelInfoText.Text = "Your destination drive is not responding, writing to it has failed; Please Select one of following options to continue ";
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
            this._labelTitle.Size = new System.Drawing.Size(290, 13);
            this._labelTitle.TabIndex = 4;
            this._labelTitle.Text = "Error Notification (Destination Not respond)";
            // 
            // _buttonRetry
            // 
            this._buttonRetry.BackColor = System.Drawing.Color.Transparent;
            this._buttonRetry.BackImage = global::PellaVan.Properties.Resources.button_Back_BackgroundImage;
            this._buttonRetry.ButtonColor = System.Drawing.Color.FromArgb(67, 138, 200);
            this._buttonRetry.ButtonText = "Retry write on destination Drive";
            this._buttonRetry.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._buttonRetry.ForeColor = System.Drawing.Color.Black;
            this._buttonRetry.Location = new System.Drawing.Point(67, 62);
            this._buttonRetry.Name = "_buttonRetry";
            this._buttonRetry.Size = new System.Drawing.Size(295, 40);
            this._buttonRetry.TabIndex = 28;
            this._buttonRetry.Click += new System.EventHandler(this.OnRetryClick);
            // 
            // _buttonIgnore
            // 
            this._buttonIgnore.BackColor = System.Drawing.Color.Transparent;
            this._buttonIgnore.BackImage = global::PellaVan.Properties.Resources.button_Back_BackgroundImage;
            this._buttonIgnore.ButtonColor = System.Drawing.Color.FromArgb(67, 138, 200);
            this._buttonIgnore.ButtonText = "Skip this sector and continue cloning";
            this._buttonIgnore.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._buttonIgnore.ForeColor = System.Drawing.Color.Black;
            this._buttonIgnore.Location = new System.Drawing.Point(66, 104);
            this._buttonIgnore.Name = "_buttonIgnore";
            this._buttonIgnore.Size = new System.Drawing.Size(295, 40);
            this._buttonIgnore.TabIndex = 29;
            this._buttonIgnore.Click += new System.EventHandler(this.OnIgnoreClick);
            // 
            // _buttonAbort
            // 
            this._buttonAbort.BackColor = System.Drawing.Color.Transparent;
            this._buttonAbort.BackImage = global::PellaVan.Properties.Resources.button_Back_BackgroundImage;
            this._buttonAbort.ButtonColor = System.Drawing.Color.FromArgb(67, 138, 200);
            this._buttonAbort.ButtonText = "Stop Cloning task now";
            this._buttonAbort.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._buttonAbort.ForeColor = System.Drawing.Color.Black;
            this._buttonAbort.Location = new System.Drawing.Point(66, 146);
            this._buttonAbort.Name = "_buttonAbort";
            this._buttonAbort.Size = new System.Drawing.Size(295, 40);
            this._buttonAbort.TabIndex = 30;
            this._buttonAbort.Click += new System.EventHandler(this.OnAbortClick);
            // 
            // DestinationDeadNotification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::PellaVan.Properties.Resources.Panel_Background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(429, 196);
            this.Controls.Add(this._buttonAbort);
            this.Controls.Add(this._buttonIgnore);
            this.Controls.Add(this._labelTitle);
            this.Controls.Add(this._buttonRetry);
            this.Controls.Add(this._labelInfoText);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DestinationDeadNotification";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Destination Dead Notification";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DestinationDeadNotification_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label _labelInfoText;
        private System.Windows.Forms.Label _labelTitle;
        private VistaButtonTest.VistaButton _buttonRetry;
        private VistaButtonTest.VistaButton _buttonIgnore;
        private VistaButtonTest.VistaButton _buttonAbort;
    }
}
