using System;
using System.Windows.Forms;
using VTSafety.Security.LicenseKey;

namespace GeekRegApp
{
    /// <summary>
    /// Asks for a licence key. The licence itself is kept by the licensing library's key object,
    /// objLicKey, which the wizard and the demo dialog ask whether the product is licensed. Register
    /// closes with OK only when that object reports a licensed product.
    /// </summary>
    public partial class RegistrationForm : Form
    {
        public static KeyVerifier objLicKey = new KeyVerifier();

        public RegistrationForm()
        {
            InitializeComponent();
        }

        private void btn_Register_Click(object sender, EventArgs e)
        {
            if (objLicKey.IsLicensedProduct() == LicenseValues.isLicensed)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show(this, "The licence key could not be verified.", "Zalrenix Drive Clone", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
