/*
 * Asks what to do after a write to the destination drive fails while bad sectors are being
 * probed, and hands the answer back in CDialogResult: Retry reconnects the destination and writes
 * again, Abort stops the clone, Ignore counts the sector as a destination bad sector and goes on.
 * A form closed without a choice leaves None, which the engine treats as Ignore. The form is
 * borderless and is dragged by its body, as DriveDeadReport is.
 */
using System;
using System.Windows.Forms;
using GeekInitiate;

namespace PellaVan
{
    public partial class DestinationDeadNotification : Form
    {
        public DialogResult CDialogResult = DialogResult.None;

        public DestinationDeadNotification()
        {
            InitializeComponent();
        }

        private void OnRetryClick(object sender, EventArgs e)
        {
            CDialogResult = DialogResult.Retry;
            Close();
        }

        private void OnAbortClick(object sender, EventArgs e)
        {
            CDialogResult = DialogResult.Abort;
            Close();
        }

        private void OnIgnoreClick(object sender, EventArgs e)
        {
            CDialogResult = DialogResult.Ignore;
            Close();
        }

        private void DestinationDeadNotification_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Initiate.ReleaseCapture();
                Initiate.SendMessage(Handle, Initiate.WmNclbuttondown, Initiate.HtCaption, 0);
            }
        }
    }
}
