using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using GeekInitiate;
using Microsoft.Win32;

namespace GeekLogRpt
{
    /// <summary>
    /// A clone report, both the document and its viewer. CommandSave writes the running job's
    /// report (SaveStae.State.RptData with the job's state, and the log, skipped-area and
    /// bad-sector records of CloningInformation) to SetFileName, and records the job under
    /// HKLM\Software\GeekCLP\&lt;project name&gt;, where the wizard looks for jobs to resume.
    /// OpenDocument loads a report back into SaveStae and CloningInformation and shows it.
    /// </summary>
    public partial class ZalrenixReport : Form
    {
        /// <summary>
        /// The job's thread and its refresh thread both save; one save runs at a time.
        /// </summary>
        private static readonly object SaveLock = new object();

        public string SetCurrentProjectName { get; set; }
        public string SetFileName { get; set; }

        public ZalrenixReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saves the report and the job's registry entry. imagePath is the image being written, if
        /// any. A failure is only written to debug output, so it never stops the job.
        /// </summary>
        public void CommandSave(string imagePath)
        {
            lock (SaveLock)
            {
                try
                {
                    ReportData data = SaveStae.State.RptData;
                    object[] document = new object[] { SetCurrentProjectName, data,
                        CloningInformation.LogInfo.ToArray(), CloningInformation.JumpInfo.ToArray(),
                        CloningInformation.BadSectorInfo.ToArray() };
                    using (FileStream stream = new FileStream(SetFileName, FileMode.Create, FileAccess.Write, FileShare.Read))
                    {
                        new BinaryFormatter().Serialize(stream, document);
                    }
                    if (string.IsNullOrEmpty(SetCurrentProjectName))
                        return;
                    // Mono's registry splits a key name at '/', so the slashes of the name's date
                    // become dashes and the job stays one key.
                    using (RegistryKey job = Registry.LocalMachine.CreateSubKey("Software\\GeekCLP\\" + SetCurrentProjectName.Replace('/', '-')))
                    {
                        job.SetValue("CloneComplete", data.State.IsComplete);
                        job.SetValue("FileToRun", SetFileName);
                        job.SetValue("IsWriteZero", data.State.IsCancelPress);
                        job.SetValue("ImagePath", imagePath ?? "");
                        job.SetValue("SoruceSerial", data.Text_SourceSerialNumber ?? "");
                        job.SetValue("SourceModel", data.Text_SourceDriveModel ?? "");
                        job.SetValue("SourceName", data.Text_SourceDriveTitle ?? "");
                        job.SetValue("SoruceSize", data.Text_SourceDriveSize ?? "");
                        job.SetValue("DestinationSerial", data.Text_DestinationDriveSerialNumber ?? "");
                        job.SetValue("DestinationModel", data.Text_DestinationDriveModel ?? "");
                        job.SetValue("DestinationName", data.Text_DestinationDriveTitle ?? "");
                        job.SetValue("DestinationSize", data.Text_DestinationDriveSize ?? "");
                    }
                }
                catch (Exception ex)
                {
                    Debug.Write(ex.Message);
                }
            }
        }

        /// <summary>
        /// Loads the report at path as the current job's report and shows it. Throws if the file
        /// cannot be read as a report.
        /// </summary>
        public void OpenDocument(string path)
        {
            object[] document;
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                document = (object[])new BinaryFormatter().Deserialize(stream);
            }
            SetFileName = path;
            SetCurrentProjectName = (string)document[0];
            SaveStae.State.RptData = (ReportData)document[1];
            CloningInformation.LogInfo = new ArrayList((object[])document[2]);
            CloningInformation.JumpInfo = new ArrayList((object[])document[3]);
            CloningInformation.BadSectorInfo = new ArrayList((object[])document[4]);
            ShowDocument();
        }

        private void ShowDocument()
        {
            ReportData data = SaveStae.State.RptData;
            label_ProjectName.Text = SetCurrentProjectName;
            label_Source.Text = data.label_SouceDriveModel + " " + data.Text_SourceDriveModel + "\r\n" +
                                data.label_SourceDriveSerialNumber + " " + data.Text_SourceSerialNumber + "\r\n" +
                                data.label_SourceDriveTitle + " " + data.Text_SourceDriveTitle + "\r\n" +
                                data.label_SourceDriveSize + " " + data.Text_SourceDriveSize + "\r\n" +
                                data.label_SourceSectorRang + ": " + data.label_TextSourceSectorRang + "\r\n" +
                                data.label_SourceSectorClone + ": " + data.label_TextSourceSectorClone + "\r\n" +
                                data.label_SourceSectorLeft + ": " + data.label_TextSourceSectorLeft + "\r\n" +
                                data.label_SourceBadSector + ": " + data.label_TextSourceBadSector;
            label_Destination.Text = data.label_DestinaitonDriveModel + " " + data.Text_DestinationDriveModel + "\r\n" +
                                     data.label_DestinationDriveSerialNumber + " " + data.Text_DestinationDriveSerialNumber + "\r\n" +
                                     data.label_DestinaitonDriveTitle + " " + data.Text_DestinationDriveTitle + "\r\n" +
                                     data.label_DestinationDriveSize + " " + data.Text_DestinationDriveSize + "\r\n" +
                                     data.label_DestinationSectorRang + ": " + data.label_TextDestinationSectorRang + "\r\n" +
                                     data.label_DestinationSectorClone + ": " + data.label_TextDestinationSectorClone + "\r\n" +
                                     data.label_DestinationSectorLeft + ": " + data.label_TextDestinationSectorLeft;
            lv_Report.Items.Clear();
            foreach (SaveLongReportVal line in CloningInformation.LogInfo)
            {
                ListViewItem item = new ListViewItem(line.soruceSectorNumber);
                item.SubItems.Add(line.destinationSectorNumber);
                item.SubItems.Add(line.dislayMessage);
                item.SubItems.Add(line.currentCloningMode);
                lv_Report.Items.Add(item);
            }
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
