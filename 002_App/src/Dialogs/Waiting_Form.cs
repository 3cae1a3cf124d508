/*
 * Shows a small fixed dialog, centred on its parent, with a "Please wait..." label. A timer checks
 * KeepOpen every 100 ms and closes the form once the flag is false, so other code ends the wait by
 * clearing the flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialogs
{
    /// <summary>
    /// "Please wait" while other work runs: it closes itself once its caller clears KeepOpen.
    /// </summary>
    internal class Waiting_Form : Form
    {
        public bool KeepOpen = true;
        private Timer timer = new Timer();

        public Waiting_Form()
        {
            Label label = new Label();
            label.Text = "Please wait...";
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Dock = DockStyle.Fill;
            this.Controls.Add(label);
            this.ClientSize = new Size(220, 60);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // Hiding the title-bar buttons leaves clearing KeepOpen as the intended way to close
            // the dialog.
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.timer.Interval = 100;
            // The flag is only read on ticks, so closing can lag up to one interval behind
            // clearing it; the timer is stopped first so Close runs once.
            this.timer.Tick += delegate
            {
                if (!this.KeepOpen)
                {
                    this.timer.Stop();
                    this.Close();
                }
            };
            this.timer.Start();
        }
    }
}
