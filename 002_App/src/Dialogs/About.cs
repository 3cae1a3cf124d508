/*
 * Shows the about and splash window and checks the licence before start-up continues. The
 * constructor reads the licence state and may show RegistrationForm modally. Load then fills the
 * labels from frmBrowser's static title and version and from a fresh LicenseManager, stores the
 * edition in static fields and starts a two-second timer. The first tick opens frmBrowser, passing
 * it this form, then hides this window and disposes the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Imaging;
using App.Imaging2;

namespace Dialogs
{
    internal class About : Form
    {
        /// <summary>
        /// Static, so the edition set by SetEdition during Load is shared across the process; it
        /// stays Home until Load runs.
        /// </summary>
        public static EditionType Edition = EditionType.Home;
        public static string EditionName = "";
        private IContainer components = null;
        public bool hasShownMainForm = false;
        /// <summary>
        /// Read only in About_Load, so set it before the form loads to make btnClose appear.
        /// </summary>
        public bool showCloseButton = false;
        private frmBrowser browserForm;
        private Label label3;
        private Label lblWarning;
        private Label label4;
        private PictureBox pictureBox1;
        private Label lblProdName2;
        private Label lblUser;
        private GroupBox groupBox1;
        private Label lblProdVersion1;
        private Label label2;
        private Label lblProdName1;
        private LinkLabel llSite;
        private GroupBox groupBox2;
        private Timer timer;
        private Label lblCopyRight;
        private Label lblCompany;
        private Label lblDays;
        private Button btnClose;
        private LicenseManager licenseManager;
        private Label lblLicenseType;

        /// <summary>
        /// Runs before the form is shown, so the registration dialog blocks until closed. Unless it
        /// leaves a running demo or a licence, the program ends here: Application.Exit would not.
        /// </summary>
        public About()
        {
            this.InitializeComponent();
            this.btnClose.Visible = false;
            this.licenseManager = new LicenseManager();
            LicenseManager.Enum11 enum2 = this.licenseManager.method_2();
            if ((enum2 != LicenseManager.Enum11.const_3) && !this.licenseManager.bool_0)
            {
                RegistrationForm form = new RegistrationForm();
                form.ShowDialog();
                // The licence is read again from a new LicenseManager after the dialog closes, and
                // the same two conditions decide whether start-up continues.
                this.licenseManager = new LicenseManager();
                if ((this.licenseManager.method_2() != LicenseManager.Enum11.const_3) && !this.licenseManager.bool_0)
                {
                    Environment.Exit(0);
                }
            }
        }

        private void About_Load(object sender, EventArgs e)
        {
            try
            {
                if (this.showCloseButton)
                {
                    this.btnClose.Visible = true;
                }
                string warningText = "WARNING: This computer program is protected by copyright law and international \n treaties. Unauthorized reproduction or distribution of this program, or any portion \n of it, may result in severe civil and criminal penalties, and will be prosecuted \n to the maximum extent possible under law.";
                this.lblWarning.Text = warningText;
                this.lblProdName1.Text = this.lblProdName2.Text = frmBrowser.ProductTitle;
                this.lblProdVersion1.Text = frmBrowser.VersionText;
                this.licenseManager = new LicenseManager();
                LicenseManager.Enum11 enum2 = this.licenseManager.method_2();
                string licenseType = this.licenseManager.method_13();
                this.SetEdition(licenseType);
                // The states compared are all different, so at most one label changes; any other
                // state leaves lblUser at "not registered" and lblDays empty.
                if (enum2 == LicenseManager.Enum11.const_3)
                {
                    this.lblUser.Text = "Demo Version";
                }
                if (enum2 == LicenseManager.Enum11.const_1)
                {
                    this.lblUser.Text = "Registered";
                }
                else if (enum2 == LicenseManager.Enum11.const_2)
                {
                    this.lblDays.Text = "Demo Version has expired";
                }
                this.lblLicenseType.Text = licenseType;
                this.timer.Start();
            }
            catch (Exception exception)
            {
                ErrorReporter.ShowException(exception);
            }
            finally
            {
                // The finally starts the timer even after an exception, so the main window still
                // opens after two seconds.
                this.timer.Start();
            }
        }

        private void llSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor-site.example");
        }

        private void About_Click(object sender, EventArgs e)
        {
            base.Visible = false;
        }

        [STAThread]
        private void timer_Tick(object sender, EventArgs e)
        {
            if (!this.hasShownMainForm)
            {
                // The form is hidden rather than closed, and frmBrowser receives it as its
                // argument.
                this.browserForm = new frmBrowser(this);
                this.browserForm.Show();
                base.Visible = false;
                // Disposing the timer stops later ticks, so one About instance opens frmBrowser at
                // most once.
                this.timer.Dispose();
            }
        }

        /// <summary>
        /// Maps the licence text by exact, case-sensitive match; any other string, empty or null
        /// included, gives Demo. EditionName always ends as the given text, so "Trial" gives Demo
        /// with EditionName "Trial".
        /// </summary>
        private void SetEdition(string licenseType)
        {
            if (licenseType == "Home")
            {
                Edition = EditionType.Home;
            }
            else if (licenseType == "Business")
            {
                Edition = EditionType.Business;
            }
            else if (licenseType == "Technical")
            {
                Edition = EditionType.Technical;
            }
            else
            {
                Edition = EditionType.Demo;
                EditionName = "";
            }
            EditionName = licenseType;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a borderless, topmost, centred window with no control box or taskbar entry; the
        /// timer is created in components, so Dispose releases it with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(About));
            this.label3 = new Label();
            this.lblWarning = new Label();
            this.label4 = new Label();
            this.pictureBox1 = new PictureBox();
            this.lblProdName2 = new Label();
            this.lblUser = new Label();
            this.groupBox1 = new GroupBox();
            this.lblLicenseType = new Label();
            this.lblDays = new Label();
            this.lblCompany = new Label();
            this.lblProdVersion1 = new Label();
            this.label2 = new Label();
            this.lblProdName1 = new Label();
            this.llSite = new LinkLabel();
            this.groupBox2 = new GroupBox();
            this.timer = new Timer(this.components);
            this.lblCopyRight = new Label();
            this.btnClose = new Button();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(35, 213);
            this.label3.Name = "label3";
            this.label3.Size = new Size(145, 13);
            this.label3.TabIndex = 62;
            this.label3.Text = "End User License Agreement";
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.BackColor = Color.Transparent;
            this.lblWarning.ForeColor = Color.Black;
            this.lblWarning.Location = new Point(35, 230);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new Size(0, 13);
            this.lblWarning.TabIndex = 63;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(32, 110);
            this.label4.Name = "label4";
            this.label4.Size = new Size(91, 13);
            this.label4.TabIndex = 65;
            this.label4.Text = "Installed Products";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = ImageResources.PhotoRecovery();
            this.pictureBox1.Location = new Point(28, 142);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(48, 48);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 66;
            this.pictureBox1.TabStop = false;
            // 
            // lblProdName2
            // 
            this.lblProdName2.AutoSize = true;
            this.lblProdName2.BackColor = Color.Transparent;
            this.lblProdName2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblProdName2.ForeColor = Color.Black;
            this.lblProdName2.Location = new Point(79, 157);
            this.lblProdName2.Name = "lblProdName2";
            this.lblProdName2.Size = new Size(191, 13);
            this.lblProdName2.TabIndex = 67;
            this.lblProdName2.Text = "Zalrenix Photo Recovery 2.0";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.BackColor = Color.Transparent;
            this.lblUser.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblUser.ForeColor = Color.Black;
            this.lblUser.Location = new Point(6, 17);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new Size(71, 13);
            this.lblUser.TabIndex = 69;
            this.lblUser.Text = "not registered";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.Transparent;
            this.groupBox1.Controls.Add(this.lblLicenseType);
            this.groupBox1.Controls.Add(this.lblDays);
            this.groupBox1.Controls.Add(this.lblCompany);
            this.groupBox1.Controls.Add(this.lblUser);
            this.groupBox1.Location = new Point(281, 33);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(148, 88);
            this.groupBox1.TabIndex = 70;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "License to:";
            // 
            // lblLicenseType
            // 
            this.lblLicenseType.AutoSize = true;
            this.lblLicenseType.BackColor = Color.Transparent;
            this.lblLicenseType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLicenseType.ForeColor = Color.Black;
            this.lblLicenseType.Location = new Point(6, 35);
            this.lblLicenseType.Name = "lblLicenseType";
            this.lblLicenseType.Size = new Size(35, 13);
            this.lblLicenseType.TabIndex = 73;
            this.lblLicenseType.Text = "Demo";
            // 
            // lblDays
            // 
            this.lblDays.AutoSize = true;
            this.lblDays.Location = new Point(6, 63);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new Size(0, 13);
            this.lblDays.TabIndex = 71;
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new Point(6, 31);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new Size(0, 13);
            this.lblCompany.TabIndex = 70;
            // 
            // lblProdVersion1
            // 
            this.lblProdVersion1.AutoSize = true;
            this.lblProdVersion1.BackColor = Color.Transparent;
            this.lblProdVersion1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblProdVersion1.ForeColor = Color.Black;
            this.lblProdVersion1.Location = new Point(7, 30);
            this.lblProdVersion1.Name = "lblProdVersion1";
            this.lblProdVersion1.Size = new Size(115, 13);
            this.lblProdVersion1.TabIndex = 64;
            this.lblProdVersion1.Text = "Product Version 2.0.14";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(6, 44);
            this.label2.Name = "label2";
            this.label2.Size = new Size(162, 13);
            this.label2.TabIndex = 58;
            this.label2.Text = "Copyright © Zalrenix Limited.";
            // 
            // lblProdName1
            // 
            this.lblProdName1.AutoSize = true;
            this.lblProdName1.BackColor = Color.Transparent;
            this.lblProdName1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblProdName1.ForeColor = Color.Black;
            this.lblProdName1.Location = new Point(6, 16);
            this.lblProdName1.Name = "lblProdName1";
            this.lblProdName1.Size = new Size(144, 13);
            this.lblProdName1.TabIndex = 3;
            this.lblProdName1.Text = "Zalrenix Photo Recovery";
            // 
            // llSite
            // 
            this.llSite.AutoSize = true;
            this.llSite.Location = new Point(6, 64);
            this.llSite.Name = "llSite";
            this.llSite.Size = new Size(169, 13);
            this.llSite.TabIndex = 70;
            this.llSite.TabStop = true;
            this.llSite.Text = "http://www.vendor-site.example";
            this.llSite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llSite_LinkClicked);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = Color.Transparent;
            this.groupBox2.Controls.Add(this.llSite);
            this.groupBox2.Controls.Add(this.lblProdName1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.lblProdVersion1);
            this.groupBox2.Location = new Point(23, 33);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(252, 88);
            this.groupBox2.TabIndex = 71;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Company Info:";
            // 
            // timer
            // 
            this.timer.Interval = 2000;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // lblCopyRight
            // 
            this.lblCopyRight.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblCopyRight.AutoSize = true;
            this.lblCopyRight.BackColor = Color.Transparent;
            this.lblCopyRight.Location = new Point(231, 316);
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Size = new Size(204, 13);
            this.lblCopyRight.TabIndex = 71;
            this.lblCopyRight.Text = "Copyright © 2007-11 Zalrenix Limited.";
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(354, 290);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 73;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // About
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(450, 331);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblCopyRight);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblProdName2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.label3);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About";
            this.TopMost = true;
            this.Load += new EventHandler(this.About_Load);
            this.Click += new EventHandler(this.About_Click);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal enum EditionType
        {
            Home,
            Business,
            Technical,
            Demo
        }
    }
}
