using System;
using System.Drawing;
using System.Windows.Forms;
using Recovery.PhysicalMedia;

namespace App.Imaging
{
    /// <summary>
    /// "Connect to Machine": asks the host name and port of the program that serves another
    /// machine's drives, connects and lists them (PhysicalDrive.AddMachine); it closes with OK once
    /// connected and tells the user when the machine does not answer.
    /// </summary>
    internal class ConnectForm : Form
    {
        public ConnectForm()
        {
            Label hostLabel = new Label();
            hostLabel.Text = "Machine (host name or address):";
            hostLabel.SetBounds(12, 15, 190, 20);
            TextBox host = new TextBox();
            host.Name = "host";
            host.Text = "127.0.0.1";
            host.SetBounds(205, 12, 160, 20);
            Label portLabel = new Label();
            portLabel.Text = "Port:";
            portLabel.SetBounds(12, 45, 190, 20);
            NumericUpDown port = new NumericUpDown();
            port.Name = "port";
            port.Minimum = 1;
            port.Maximum = 65535;
            port.Value = 8733;
            port.SetBounds(205, 42, 80, 20);
            Button connect = new Button();
            connect.Name = "connect";
            connect.Text = "Connect";
            connect.SetBounds(204, 78, 78, 25);
            connect.Click += delegate
            {
                string message = PhysicalDrive.AddMachine(host.Text.Trim(), (int) port.Value);
                if (message != "")
                {
                    MessageBox.Show(this, message, "Connect to Machine", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                this.DialogResult = DialogResult.OK;
            };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(288, 78, 78, 25);
            this.Controls.AddRange(new Control[] { hostLabel, host, portLabel, port, connect, cancel });
            this.AcceptButton = connect;
            this.CancelButton = cancel;
            this.ClientSize = new Size(378, 115);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Connect to Machine";
        }
    }
}
