/*
 * Drives a borderless licensing dialog. The user enters a serial key to get an unlock key, starts
 * the demo, restores a license file or opens a purchase page, and every license decision is handed
 * to a LicenseManager instance. The constructor decides from two static LicenseManager values
 * whether the Restore button shows. The serial box's TextChanged handler toggles Activate and Buy.
 * The Activate, Restore and Cancel handlers report their results through lblMessage, message boxes
 * and the public Cancelled and Registered flags, which callers can read after the form closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using App.Imaging;
using App.Imaging2;

namespace Dialogs
{
    internal class RegistrationForm : Form
    {
        /// <summary>
        /// Set by cmdCancel_Click from the button's caption at the time of the click: "Cancel"
        /// gives true, any other caption gives false.
        /// </summary>
        public bool Cancelled;
        private Button cmdCancel;
        private Label label3;
        private PictureBox pictureBox1;
        private Label lblTitle;
        private GroupBox groupBox1;
        private TextBox txtSerialKey;
        private Label label7;
        private Label lblMessage;
        /// <summary>
        /// This instance is replaced in cmdCancel_Click, so the Cancel check reads a freshly
        /// created manager rather than the one used for activation or restore.
        /// </summary>
        private LicenseManager licenseManager = new LicenseManager();
        private Panel panel1;
        /// <summary>
        /// Nothing in this class changes it from false, so the text handler always re-enables Demo.
        /// </summary>
        private bool demoDisabled = false;
        private Label label4;
        private Button btnBuy;
        private Button cmdActivate;
        private Label lblProdName2;
        private PictureBox pictureBox2;
        private Label label1;
        private Button btnDemo;
        private TextBox txtSiteKey;
        private Label lblSiteKey;
        private Panel pnlContorls;
        private Button btnRestore;
        private Label label2;
        private GroupBox gbTerms;
        private Label label5;
        private LinkLabel llLabs;
        /// <summary>
        /// Becomes true only when RequestUnlockKey accepts a returned key.
        /// </summary>
        public bool Registered = false;
        private IContainer components = null;

        public RegistrationForm()
        {
            this.InitializeComponent();
            // Replaces the designer's fixed product caption with the title held by frmBrowser.
            this.lblProdName2.Text = frmBrowser.ProductTitle;
            // Both values are static members read once here. Restore ends up visible only when the
            // status is const_2 and the edition is const_0, const_1 or const_3; the other twelve
            // pairs hide it. A pair outside these sixteen keeps the designer default, which is
            // hidden.
            LicenseManager.LicenseStatus tipo = LicenseManager.enum12_0;
            LicenseManager.LicenseEdition edition = LicenseManager.enum13_0;
            if ((tipo == LicenseManager.LicenseStatus.const_2) && (edition == LicenseManager.LicenseEdition.const_2))
            {
                this.btnRestore.Visible = false;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_2) && (edition == LicenseManager.LicenseEdition.const_3))
            {
                this.btnRestore.Visible = true;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_3) && (edition == LicenseManager.LicenseEdition.const_2))
            {
                this.btnRestore.Visible = false;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_3) && (edition == LicenseManager.LicenseEdition.const_3))
            {
                this.btnRestore.Visible = false;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_2) && (edition == LicenseManager.LicenseEdition.const_0))
            {
                this.btnRestore.Visible = true;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_2) && (edition == LicenseManager.LicenseEdition.const_1))
            {
                this.btnRestore.Visible = true;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_3) && (edition == LicenseManager.LicenseEdition.const_0))
            {
                this.btnRestore.Visible = false;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_3) && (edition == LicenseManager.LicenseEdition.const_1))
            {
                this.btnRestore.Visible = false;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_0) && (edition == LicenseManager.LicenseEdition.const_0))
            {
                this.btnRestore.Visible = false;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_1) && (edition == LicenseManager.LicenseEdition.const_1))
            {
                this.btnRestore.Visible = false;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_1) && (edition == LicenseManager.LicenseEdition.const_0))
            {
                this.btnRestore.Visible = false;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_0) && (edition == LicenseManager.LicenseEdition.const_1))
            {
                this.btnRestore.Visible = false;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_0) && (edition == LicenseManager.LicenseEdition.const_2))
            {
                this.btnRestore.Visible = false;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_1) && (edition == LicenseManager.LicenseEdition.const_3))
            {
                this.btnRestore.Visible = false;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_1) && (edition == LicenseManager.LicenseEdition.const_2))
            {
                this.btnRestore.Visible = false;
            }
            else if ((tipo == LicenseManager.LicenseStatus.const_0) && (edition == LicenseManager.LicenseEdition.const_3))
            {
                this.btnRestore.Visible = false;
            }
        }

        /// <summary>
        /// Exits the whole application when a new LicenseManager reports bool_0 as false; otherwise
        /// it just closes the dialog. The assigned captions are "Close" (designer and Restore) and
        /// "OK" (after activation), so either of these leaves Cancelled false.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.licenseManager = new LicenseManager();
            if (!this.licenseManager.bool_0)
            {
                Application.Exit();
            }
            this.Close();
            if (this.cmdCancel.Text == "Cancel")
            {
                this.Cancelled = true;
            }
            else
            {
                this.Cancelled = false;
            }
        }

        /// <summary>
        /// Only an exactly empty string counts as empty. A single space enables Activate and
        /// disables Buy, so Activate and Buy are never both enabled.
        /// </summary>
        private void txtSerialKey_TextChanged(object sender, EventArgs e)
        {
            this.btnDemo.Enabled = !this.demoDisabled;
            if (this.txtSerialKey.Text == "")
            {
                this.cmdActivate.Enabled = false;
                this.btnBuy.Enabled = true;
            }
            else
            {
                this.cmdActivate.Enabled = true;
                this.btnBuy.Enabled = false;
            }
        }

        /// <summary>
        /// Closes the form after method_11 without changing Cancelled or Registered.
        /// </summary>
        private void btnDemo_Click(object sender, EventArgs e)
        {
            this.licenseManager.method_11();
            this.Close();
        }

        private void cmdActivate_Click(object sender, EventArgs e)
        {
            this.ActivateLicense();
        }

        private void ActivateLicense()
        {
            this.RequestUnlockKey();
        }

        /// <summary>
        /// Makes one synchronous call and reads its string result through three sentinels: "count",
        /// the empty string and "invalid". Any other value, including null (which equals none of
        /// them), is taken as the unlock key.
        /// </summary>
        private void RequestUnlockKey()
        {
            this.lblMessage.Text = "Please wait! requesting for key to www.photorecovery.example";
            string licenseKey = this.licenseManager.method_14(this.txtSerialKey.Text);
            if (licenseKey == "count")
            {
                this.lblMessage.ForeColor = Color.Red;
                this.lblMessage.Text = "Access denied, all of the licenses over this serial key has been activated";
            }
            else if (licenseKey == "")
            {
                MessageBox.Show("Cannot connect to Zalrenix Server, check whether your connected to Internet or check your connection options", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (licenseKey == "invalid")
            {
                this.lblMessage.ForeColor = Color.Red;
                this.lblMessage.Text = "Invalid serial key, please provide valid serial key";
            }
            else
            {
                // The key goes into txtSiteKey, which the designer left disabled and masked with
                // '*'. Changing the caption to "OK" means a later close reports Cancelled as
                // false.
                Label label = this.lblSiteKey;
                this.txtSiteKey.Visible = true;
                label.Visible = true;
                this.btnDemo.Enabled = false;
                this.cmdActivate.Enabled = false;
                this.txtSiteKey.Text = licenseKey;
                this.lblMessage.ForeColor = Color.Green;
                this.lblMessage.Text = "Registration completed, you can now recover your lost data";
                this.Registered = true;
                this.cmdCancel.Text = "OK";
            }
        }

        /// <summary>
        /// The dialog's result is not checked, so closing it without choosing a file still passes
        /// FileName, which is then an empty string, to method_7. Only a return of 1 counts as
        /// success. On success the buttons for other paths are locked and a restart is requested;
        /// any other code shows an error. In both cases the code is returned unchanged.
        /// </summary>
        private int RestoreLicenseFile()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "License File|*.dll";
            dialog.ShowDialog(this);
            string str = dialog.FileName;
            int num = this.licenseManager.method_7(str);
            if (num == 1)
            {
                this.btnRestore.Visible = false;
                this.btnDemo.Enabled = false;
                this.btnBuy.Enabled = false;
                this.lblMessage.Text = "License files restored successfully, please restart the application.";
            }
            else
            {
                MessageBox.Show("Invalid license file, please place valid license file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return num;
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            this.RestoreLicenseFile();
            // Runs whatever RestoreLicenseFile returned, so a later Cancel click reports Cancelled
            // as false even after a failed restore.
            this.cmdCancel.Text = "Close";
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            this.OpenUrl("http://www.photorecovery.example/software/index.aspx");
        }

        private void llLabs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OpenUrl("http://www.photorecovery.example/london.aspx");
        }

        /// <summary>
        /// Process.Start hands the URL to the shell. Any exception, such as having no handler for
        /// the link, is swallowed, so the form stays as it was with no message.
        /// </summary>
        private void OpenUrl(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, not during finalization,
        /// before the base Form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree with layout suspended and picture boxes in BeginInit, and
        /// resumes them all at the end so layout runs once. Initial states matter to the handlers
        /// above: Activate starts disabled, the unlock key label and box and Restore start hidden,
        /// and cmdCancel starts as "Close". Positions and sizes are pixel values in hex, for
        /// example 0x13f is 319.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RegistrationForm));
            this.cmdCancel = new Button();
            this.label3 = new Label();
            this.pictureBox1 = new PictureBox();
            this.lblTitle = new Label();
            this.groupBox1 = new GroupBox();
            this.btnRestore = new Button();
            this.pnlContorls = new Panel();
            this.label7 = new Label();
            this.lblSiteKey = new Label();
            this.txtSiteKey = new TextBox();
            this.txtSerialKey = new TextBox();
            this.btnDemo = new Button();
            this.btnBuy = new Button();
            this.cmdActivate = new Button();
            this.label4 = new Label();
            this.label1 = new Label();
            this.lblProdName2 = new Label();
            this.pictureBox2 = new PictureBox();
            this.lblMessage = new Label();
            this.panel1 = new Panel();
            this.label2 = new Label();
            this.gbTerms = new GroupBox();
            this.llLabs = new LinkLabel();
            this.label5 = new Label();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pnlContorls.SuspendLayout();
            ((ISupportInitialize) this.pictureBox2).BeginInit();
            this.panel1.SuspendLayout();
            this.gbTerms.SuspendLayout();
            base.SuspendLayout();
            this.cmdCancel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            this.cmdCancel.Location = new Point(0x13f, 0x83);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(0x4b, 0x17);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(0xd3, 0x1a1);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0xcc, 13);
            this.label3.TabIndex = 0x3d;
            this.label3.Text = "Copyright © 2007-11 Zalrenix Limited.";
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = (Image) resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(2, -1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x1c, 0x1c);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0x3f;
            this.pictureBox1.TabStop = false;
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new Font("Verdana", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(0x25, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(0x8e, 14);
            this.lblTitle.TabIndex = 0x3e;
            this.lblTitle.Text = "Registration Options";
            this.groupBox1.BackColor = Color.Transparent;
            this.groupBox1.Controls.Add(this.btnRestore);
            this.groupBox1.Controls.Add(this.cmdCancel);
            this.groupBox1.Controls.Add(this.pnlContorls);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new Point(8, 226);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x196, 170);
            this.groupBox1.TabIndex = 0x40;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Configure License";
            this.btnRestore.Location = new Point(0x11, 0x83);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new Size(0x4d, 0x17);
            this.btnRestore.TabIndex = 4;
            this.btnRestore.Text = "Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Visible = false;
            this.btnRestore.Click += new EventHandler(this.btnRestore_Click);
            this.pnlContorls.Controls.Add(this.label7);
            this.pnlContorls.Controls.Add(this.lblSiteKey);
            this.pnlContorls.Controls.Add(this.txtSiteKey);
            this.pnlContorls.Controls.Add(this.txtSerialKey);
            this.pnlContorls.Controls.Add(this.btnDemo);
            this.pnlContorls.Controls.Add(this.btnBuy);
            this.pnlContorls.Controls.Add(this.cmdActivate);
            this.pnlContorls.Location = new Point(11, 0x4d);
            this.pnlContorls.Name = "pnlContorls";
            this.pnlContorls.Size = new Size(0x185, 0x51);
            this.pnlContorls.TabIndex = 0x4b;
            this.label7.AutoSize = true;
            this.label7.Location = new Point(12, 7);
            this.label7.Name = "label7";
            this.label7.Size = new Size(60, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "Serial Key :";
            this.lblSiteKey.AutoSize = true;
            this.lblSiteKey.Location = new Point(5, 0x1f);
            this.lblSiteKey.Name = "lblSiteKey";
            this.lblSiteKey.Size = new Size(0x44, 13);
            this.lblSiteKey.TabIndex = 0x4a;
            this.lblSiteKey.Text = "Unlock Key :";
            this.lblSiteKey.Visible = false;
            this.txtSiteKey.BackColor = SystemColors.Window;
            this.txtSiteKey.Enabled = false;
            this.txtSiteKey.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtSiteKey.Location = new Point(0x4b, 0x1b);
            this.txtSiteKey.Name = "txtSiteKey";
            this.txtSiteKey.PasswordChar = '*';
            this.txtSiteKey.Size = new Size(310, 20);
            this.txtSiteKey.TabIndex = 3;
            this.txtSiteKey.Visible = false;
            this.txtSerialKey.BackColor = SystemColors.Window;
            this.txtSerialKey.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtSerialKey.Location = new Point(0x4b, 3);
            this.txtSerialKey.Name = "txtSerialKey";
            this.txtSerialKey.Size = new Size(310, 20);
            this.txtSerialKey.TabIndex = 2;
            this.txtSerialKey.TextChanged += new EventHandler(this.txtSerialKey_TextChanged);
            this.btnDemo.Location = new Point(0xec, 0x36);
            this.btnDemo.Name = "btnDemo";
            this.btnDemo.Size = new Size(0x47, 0x17);
            this.btnDemo.TabIndex = 7;
            this.btnDemo.Text = "Demo";
            this.btnDemo.UseVisualStyleBackColor = true;
            this.btnDemo.Click += new EventHandler(this.btnDemo_Click);
            this.btnBuy.Location = new Point(0x54, 0x36);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new Size(0x4b, 0x17);
            this.btnBuy.TabIndex = 5;
            this.btnBuy.Text = "$Buy";
            this.btnBuy.UseVisualStyleBackColor = true;
            this.btnBuy.Click += new EventHandler(this.btnBuy_Click);
            this.cmdActivate.Enabled = false;
            this.cmdActivate.Location = new Point(160, 0x36);
            this.cmdActivate.Name = "cmdActivate";
            this.cmdActivate.Size = new Size(0x4b, 0x17);
            this.cmdActivate.TabIndex = 6;
            this.cmdActivate.Text = "Activate";
            this.cmdActivate.UseVisualStyleBackColor = true;
            this.cmdActivate.Click += new EventHandler(this.cmdActivate_Click);
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(11, 0x18);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x182, 39);
            this.label4.TabIndex = 0x42;
            this.label4.Text = "If you have Serial Key then paste the key below and click 'Activate' to enable \r\nyour License, If you don't have the key then click '$Buy' to get License. You can\r\nalso try demo of the software.";
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(0x107, 0x80);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x87, 13);
            this.label1.TabIndex = 0x47;
            this.label1.Text = "READ IT CAREFULLY";
            this.label1.Visible = false;
            this.lblProdName2.AutoSize = true;
            this.lblProdName2.BackColor = Color.Transparent;
            this.lblProdName2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblProdName2.ForeColor = Color.Black;
            this.lblProdName2.Location = new Point(0x41, 0xb1);
            this.lblProdName2.Name = "lblProdName2";
            this.lblProdName2.Size = new Size(0xbf, 13);
            this.lblProdName2.TabIndex = 70;
            this.lblProdName2.Text = "Zalrenix Photo Recovery 2.0";
            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox2.Image = ImageResources.PhotoRecovery();
            this.pictureBox2.Location = new Point(13, 0xa2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(0x30, 0x30);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 0x45;
            this.pictureBox2.TabStop = false;
            this.lblMessage.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = Color.Green;
            this.lblMessage.Location = new Point(7, 0x18c);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(0, 13);
            this.lblMessage.TabIndex = 0x41;
            this.panel1.BackgroundImage = (Image) resources.GetObject("panel1.BackgroundImage");
            this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Location = new Point(1, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x1ac, 0x1c);
            this.panel1.TabIndex = 0x41;
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(10, 0x16);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x142, 13);
            this.label2.TabIndex = 0x48;
            this.label2.Text = "Incase of any problem or difficulty please feel free to contact us at :";
            this.gbTerms.BackColor = Color.Transparent;
            this.gbTerms.Controls.Add(this.llLabs);
            this.gbTerms.Controls.Add(this.label5);
            this.gbTerms.Controls.Add(this.label2);
            this.gbTerms.Location = new Point(9, 40);
            this.gbTerms.Name = "gbTerms";
            this.gbTerms.Size = new Size(0x196, 0x65);
            this.gbTerms.TabIndex = 0x49;
            this.gbTerms.TabStop = false;
            this.gbTerms.Text = "Contact Us:";
            this.llLabs.AutoSize = true;
            this.llLabs.Location = new Point(310, 0x4f);
            this.llLabs.Name = "llLabs";
            this.llLabs.Size = new Size(0x4f, 13);
            this.llLabs.TabIndex = 1;
            this.llLabs.TabStop = true;
            this.llLabs.Text = "Labs Locations";
            this.llLabs.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llLabs_LinkClicked);
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(11, 0x35);
            this.label5.Name = "label5";
            this.label5.Size = new Size(200, 0x27);
            this.label5.TabIndex = 0x49;
            this.label5.Text = "Support: support@photorecovery.example\r\nSales:     sales@photorecovery.example\r\nCall:        000 0000 0000";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = (Image) resources.GetObject("$this.BackgroundImage");
            this.BackgroundImageLayout = ImageLayout.Stretch;
            base.ClientSize = new Size(430, 434);
            this.ControlBox = false;
            base.Controls.Add(this.gbTerms);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.lblMessage);
            base.Controls.Add(this.lblProdName2);
            base.Controls.Add(this.pictureBox2);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "RegistrationForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Registration";
            ((ISupportInitialize) this.pictureBox1).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlContorls.ResumeLayout(false);
            this.pnlContorls.PerformLayout();
            ((ISupportInitialize) this.pictureBox2).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbTerms.ResumeLayout(false);
            this.gbTerms.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
