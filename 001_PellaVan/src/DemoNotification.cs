/*
 * Shows the trial-limit dialog and reports the user's choice through DialogResult. The result is
 * OK only once registration leaves the product licensed, and No when the user keeps the demo.
 * Register Now opens the registration form modally and then asks its shared license key object for
 * the status. Buy Online opens the purchase page and leaves the dialog open.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using GeekInitiate;
using GeekRegApp;
using VTSafety.Security.LicenseKey;

namespace PellaVan
{
    public partial class DemoNotification : Form
    {
        readonly bool _tempVal;

        public bool TempVal
        {
            get { return _tempVal; }
        }

        public long CurrentSector;

        public DemoNotification()
        {
            InitializeComponent();
        }

        /// <param name="tempVal"></param>
        public DemoNotification(bool tempVal)
        {
            this._tempVal = tempVal;
            InitializeComponent();

            // Replaces the designer's notice text. Only this constructor does so, so the
            // parameterless one keeps the designer text.
            this._labelInfoText.Text = "Thank you for using the trial version of Zalrenix Drive Clone . You can " +
                                "clone 120 GB of data" +
                                " in Demo version " +
                                "In order to proceed further; you need to get the license.";
        }


        private void button_OK_Click(object sender, EventArgs e)
        {
            var objReg = new RegistrationForm();
            objReg.ShowDialog(ParentWizard.MirrorImage);
            // This is read after ShowDialog returns, so the status reflects whatever the
            // registration form did. Any result but licensed leaves DialogResult unset and the
            // dialog open for another choice.
            var value = RegistrationForm.objLicKey.IsLicensedProduct();
            if (value == LicenseValues.isLicensed)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // No, as opposed to the OK set after a licensed registration, is how a caller can tell
            // that the demo was chosen.
            DialogResult = DialogResult.No;
        }

        /// <summary>
        /// The form is borderless, so a left press anywhere on it is handed on as a title-bar
        /// press, as in DriveDeadReport's handler.
        /// </summary>
        private void DemoNotification_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Initiate.ReleaseCapture();
                Initiate.SendMessage(this.Handle, Initiate.WmNclbuttondown, Initiate.HtCaption, 0);

                Initiate.ReleaseCapture();
            }
        }

        private void vistaButton1_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo()
                                  {
                                      FileName = "iexplore.exe", Arguments = "http://www.vendor.example/software/disk-image/"
                                  });
            }
            catch (Exception)
            {
                // If starting the named browser executable throws, the address alone is passed, so
                // the shell opens it with its default handler.
                Process.Start("http://www.vendor.example/software/disk-image/");
            }
        }
    }
}
