using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using App.Recovery;

namespace RawRecoveryWizard
{
    /// <summary>
    /// The search's progress window; while it runs, results go to the results file through writer.
    /// </summary>
    public partial class ProgressClass : Form
    {
        public static StreamWriter writer;
        private string results_file;
        private Thread search_thread;
        private long total_sectors = 0;
        private long sectors_done = 0;
        private bool search_done = false;

        public ProgressClass(string resultsFile)
        {
            InitializeComponent();
            results_file = resultsFile;
            if (RecoveryWizard.read_disk)
                label_Source.Text = "Searching " + RecoveryWizard.drive_name;
            else
                label_Source.Text = "Searching " + RecoveryWizard.partition_name + " on " + RecoveryWizard.drive_name;
        }

        private void ProgressClass_Load(object sender, EventArgs e)
        {
            search_thread = new Thread(Search_Sectors);
            search_thread.IsBackground = true;
            search_thread.Start();
            progress_timer.Start();
        }

        /// <summary>
        /// Feeds every sector of the chosen drive (RecoveryWizard.read_disk) or partition to a
        /// FileHeaderSearcher, numbered from the start of the drive or of the partition. The
        /// records go to the results file through writer, which is closed at the end.
        /// </summary>
        public void Search_Sectors()
        {
            writer = new StreamWriter(new FileStream(results_file, FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
            FileHeaderSearcher.files_counter = 0;
            try
            {
                DiskReader diskReader = null;
                VolumeReader volumeReader = null;
                if (RecoveryWizard.read_disk)
                {
                    diskReader = new DiskReader(RecoveryWizard.drive_name, "");
                    total_sectors = diskReader.GetSize();
                }
                else
                {
                    volumeReader = new VolumeReader(RecoveryWizard.partition_name, RecoveryWizard.drive_name, "");
                    total_sectors = volumeReader.GetSize();
                }
                FileHeaderSearcher searcher = new FileHeaderSearcher();
                searcher.buffer = new byte[512];
                int status = 0;
                int count = 0;
                byte[] chunk = RecoveryWizard.read_disk ? diskReader.ReadNextChunk(ref status) : volumeReader.ReadNextChunk(ref status);
                while (status != -1 && sectors_done < total_sectors)
                {
                    if (status == 1)
                    {
                        count = chunk.Length / 512;
                        for (int i = 0; i < count && sectors_done < total_sectors; i++)
                        {
                            Buffer.BlockCopy(chunk, i * 512, searcher.buffer, 0, 512);
                            searcher.Headers_Footers_Comparison(sectors_done);
                            sectors_done++;
                        }
                    }
                    else
                    {
                        // A chunk that could not be read is counted but not searched.
                        sectors_done += count;
                    }
                    chunk = RecoveryWizard.read_disk ? diskReader.ReadNextChunk(ref status) : volumeReader.ReadNextChunk(ref status);
                }
                searcher.SaveLastRecord(total_sectors);
            }
            catch (Exception ex)
            {
                if (RecoveryWizard.exception_flag)
                    MessageBox.Show("Exception occured: " + ex);
            }
            finally
            {
                writer.Flush();
                writer.Close();
                search_done = true;
            }
        }

        private void progress_timer_Tick(object sender, EventArgs e)
        {
            if (total_sectors > 0)
                progressBar.Value = (int)(Math.Min(sectors_done, total_sectors) * 100 / total_sectors);
            label_Sectors.Text = "Sectors searched: " + sectors_done + " of " + total_sectors;
            label_FilesFound.Text = "Files found: " + FileHeaderSearcher.files_counter;
            if (search_done)
            {
                progress_timer.Stop();
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
