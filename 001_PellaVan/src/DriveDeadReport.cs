/*
 * Asks what to do after the source drive stops responding and hands the answer back in
 * CurrentAction rather than in DialogResult. Each of the three buttons stores its action and
 * closes the form, so the caller reads CurrentAction once the form has closed. The form is
 * borderless, so a left-button press on it is passed to Windows as a title-bar press and the
 * window can be dragged.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PellaVan.Properties;

namespace PellaVan
{
    public partial class DriveDeadReport : Form
    {
        readonly bool _fromCancel;
        /// <summary>
        /// Defaults to DoNothing, so a form closed without any button press reports the same as the
        /// Do Nothing button.
        /// </summary>
        public DeadDriveAction CurrentAction = DeadDriveAction.DoNothing;
        public long CurrentSector;

        public bool FromCancel
        {
            get { return _fromCancel; }
        }

        public DriveDeadReport()
        {
            InitializeComponent();
        }

        /// <param name="fromCancel"></param>
        public DriveDeadReport(bool fromCancel)
        {
            this._fromCancel = fromCancel;
            InitializeComponent();

            // These override the designer texts; the parameterless constructor keeps the designer
            // versions.
            _labelTitle.Text = "Zalrenix Drive Clone " ;
            _labelInfoText.Text = "Please select one of following options for doing further task";
            _buttonResumeCloning.Text = "Resume Cloning Task";
        }



        private void OnDoNotingClick(object sender, EventArgs e)
        {
            CurrentAction = DeadDriveAction.DoNothing;
            Close();
        }

        private void OnRetryClick(object sender, EventArgs e)
        {
            // The action is stored before Close so that it is already set when the caller regains
            // control.
            CurrentAction = DeadDriveAction.RetryReadAttemps;
            Close();
        }

        private void OnWritingZero(object sender, EventArgs e)
        {
            CurrentAction = DeadDriveAction.WriteZeroOnDestination;
            Close();
        }

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd,
            // Handle to window.
                                             int msg, // Message
                                             int wParam, // First message parameter.
                                             int lParam // Second message parameter.
            );

        // Import the ReleaseCapture method from user32.dll
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        public const int WmNclbuttondown = 0xA1; // Nonclient area mouse down message
        public const int HtCaption = 0x2; // Mouse pos on title bar.

        private void DriveDeadReport_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Capture is released first so this form does not keep the press. Sending
                // WM_NCLBUTTONDOWN with HTCAPTION then makes Windows start its own move loop, as
                // if the caption had been pressed.
                ReleaseCapture();
                SendMessage(Handle, WmNclbuttondown, HtCaption, 0);
            }
        }
    }
}
