/*
 * Offers to resume an unfinished clone job that was found for the chosen source and destination.
 * It shows the job's stored source and destination beside their captions. The wizard passes the
 * eight captions in the order of its labels (destination serial, then source model, title, size
 * and serial, then destination size, title and model) and then the stored values as source model,
 * serial, name and size and destination model, serial, name and size; each value is shown with
 * its own caption. Start New Cloning closes with Yes, Resume Cloning with No; the wizard resumes
 * on any answer but Yes.
 */
using System;
using System.Windows.Forms;
using GeekInitiate;

namespace PellaVan
{
    public partial class ResumeCloning : Form
    {
        public ResumeCloning()
        {
            InitializeComponent();
        }

        public ResumeCloning(string destinationSerialCaption, string sourceModelCaption, string sourceTitleCaption, string sourceSizeCaption,
                             string sourceSerialCaption, string destinationSizeCaption, string destinationTitleCaption, string destinationModelCaption,
                             string sourceModel, string sourceSerial, string sourceName, string sourceSize,
                             string destinationModel, string destinationSerial, string destinationName, string destinationSize)
        {
            InitializeComponent();
            _labelSource.Text = sourceModelCaption + " " + sourceModel + "\r\n" +
                                sourceSerialCaption + " " + sourceSerial + "\r\n" +
                                sourceTitleCaption + " " + sourceName + "\r\n" +
                                sourceSizeCaption + " " + sourceSize;
            _labelDestination.Text = destinationModelCaption + " " + destinationModel + "\r\n" +
                                     destinationSerialCaption + " " + destinationSerial + "\r\n" +
                                     destinationTitleCaption + " " + destinationName + "\r\n" +
                                     destinationSizeCaption + " " + destinationSize;
        }

        private void OnNewCloningClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        private void OnResumeClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void ResumeCloning_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Initiate.ReleaseCapture();
                Initiate.SendMessage(Handle, Initiate.WmNclbuttondown, Initiate.HtCaption, 0);
            }
        }
    }
}
