using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GeekInitiate;
using Microsoft.Win32;
using PellaVan;
using Xunit;

namespace Tests.PellaVan
{
    /// <summary>
    /// Runs the wizards through their own pages, as a user does, on drives of the disk stand-in
    /// made in a folder of their own, which is also the working directory. The dialogs that a job
    /// opens are answered as they come: a file dialog with the file put in it, a question with Yes,
    /// the dead-drive dialog with DeadAction, any other (the demo nag, the resume offer, the
    /// report) is shown to Seen and closed.
    /// </summary>
    public abstract class WizardTest : IDisposable
    {
        protected const int Sector = 512;
        protected readonly string Drives = Path.Combine(Path.GetTempPath(), "pellavan-wizard-" + Guid.NewGuid().ToString("N"));
        protected DeadDriveAction DeadAction = DeadDriveAction.DoNothing;
        protected Action<Form> Seen = delegate { };
        private readonly string _oldDrives = Environment.GetEnvironmentVariable("STUB_DRIVES");
        private readonly string _oldDirectory = Environment.CurrentDirectory;
        private readonly string[] _oldJobs;
        private readonly System.Windows.Forms.Timer _answer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        private ParentWizard _wizard;

        protected WizardTest()
        {
            Directory.CreateDirectory(Drives);
            Environment.SetEnvironmentVariable("STUB_DRIVES", Drives);
            Environment.CurrentDirectory = Drives;
            using (RegistryKey clp = Clp())
                _oldJobs = clp.GetSubKeyNames();
            _answer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is ParentWizard) && f.Visible).ToArray())
                {
                    bool first = _answered.Add(form);
                    Button button = ButtonOf(form, "Open", "Save", "Yes");
                    if (button != null)
                    {
                        if (first)
                            form.BeginInvoke((MethodInvoker)button.PerformClick);
                    }
                    else if (form is DriveDeadReport)
                    {
                        ((DriveDeadReport)form).CurrentAction = DeadAction;
                        form.Close();
                    }
                    else
                    {
                        if (first)
                            Seen(form);
                        form.Close();
                    }
                }
            };
            _answer.Start();
        }

        public void Dispose()
        {
            _answer.Dispose();
            if (_wizard != null)
                _wizard.Dispose();
            using (RegistryKey clp = Clp())
                foreach (string job in clp.GetSubKeyNames().Except(_oldJobs))
                    clp.DeleteSubKeyTree(job, false);
            Environment.CurrentDirectory = _oldDirectory;
            Environment.SetEnvironmentVariable("STUB_DRIVES", _oldDrives);
            Directory.Delete(Drives, true);
        }

        /// <summary>
        /// The jobs' key, opened a step at a time as the wizard opens it (Mono opens the jobs under
        /// it then).
        /// </summary>
        private static RegistryKey Clp()
        {
            using (RegistryKey software = Registry.LocalMachine.OpenSubKey("Software", true))
                return software.CreateSubKey("GeekCLP");
        }

        private static Button ButtonOf(Control parent, params string[] texts)
        {
            foreach (Control child in parent.Controls)
            {
                Button button = child as Button ?? ButtonOf(child, texts);
                if (button != null && texts.Contains(button.Text))
                    return button;
            }
            return null;
        }

        /// <summary>
        /// A drive of sectors sectors, each stamped with its number and the drive, with an MBR
        /// holding the given (type, start, count) partitions.
        /// </summary>
        protected byte[] MakeDrive(int index, int sectors, params int[][] partitions)
        {
            byte[] disk = new byte[sectors * Sector];
            for (int s = 1; s < sectors; s++)
            {
                BitConverter.GetBytes((long)s).CopyTo(disk, s * Sector);
                disk[s * Sector + 8] = (byte)(0xA0 + index);
            }
            for (int i = 0; i < partitions.Length; i++)
            {
                disk[446 + i * 16 + 4] = (byte)partitions[i][0];
                BitConverter.GetBytes(partitions[i][1]).CopyTo(disk, 446 + i * 16 + 8);
                BitConverter.GetBytes(partitions[i][2]).CopyTo(disk, 446 + i * 16 + 12);
            }
            disk[510] = 0x55;
            disk[511] = 0xAA;
            System.IO.File.WriteAllBytes(DrivePath(index), disk);
            return disk;
        }

        protected byte[] Drive(int index)
        {
            return System.IO.File.ReadAllBytes(DrivePath(index));
        }

        private string DrivePath(int index)
        {
            return Path.Combine(Drives, "PhysicalDrive" + index + ".img");
        }

        protected static byte[] Sectors(byte[] disk, long first, long count)
        {
            return disk.Skip((int)(first * Sector)).Take((int)(count * Sector)).ToArray();
        }

        protected static T Find<T>(Form wizard, string name) where T : Control
        {
            return (T)wizard.Controls.Find(name, true).Single();
        }

        protected static ClonningSteps Step(ParentWizard wizard)
        {
            return (ClonningSteps)typeof(ParentWizard).GetField("CClonningStep", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
        }

        protected static void Next(Form wizard)
        {
            Find<Button>(wizard, "btnNext").PerformClick();
        }

        protected static void Pick(Form wizard, int row)
        {
            Find<ListView>(wizard, "lvDestination").Items[row].Selected = true;
        }

        /// <summary>
        /// Clicks the button that opens the wizard's file dialog, with path put in the dialog; the
        /// user then takes it.
        /// </summary>
        protected static void Browse(ParentWizard wizard, string dialog, string button, string path)
        {
            ((FileDialog)typeof(ParentWizard).GetField(dialog, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard)).FileName = path;
            Find<Button>(wizard, button).PerformClick();
        }

        /// <summary>
        /// A report in the drives' folder, named after it: an image job keeps its lookup table in
        /// a file named after the report beside the program, which other runs share.
        /// </summary>
        protected string Report(string job)
        {
            return Path.Combine(Drives, job + "-" + Path.GetFileName(Drives) + ".glf");
        }

        /// <summary>
        /// The job's report to be saved in the drives' folder, as on the Setting page.
        /// </summary>
        protected void ReportHere(ParentWizard wizard, string job)
        {
            ((TextBox)typeof(ParentWizard).GetField("textBox_OpenSavedReportLocation", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard)).Text = Report(job);
        }

        /// <summary>
        /// On the Setting page: the job's report saved in the drives' folder, then Next.
        /// </summary>
        protected void SaveReportHereAndGoOn(Form wizard)
        {
            Find<TextBox>(wizard, "textBox_OpenSavedReportLocation").Text = Report(wizard.GetType().Name);
            Next(wizard);
        }

        /// <summary>
        /// The wizard on a new job with the drives found now, shown as the main window's commands
        /// show it (but not modally).
        /// </summary>
        protected T Open<T>(Func<Initiate, T> wizard) where T : ParentWizard
        {
            if (_wizard != null)
                _wizard.Dispose();
            global::PellaVan.CloneState.NewState();
            Initiate.AlHardDrives = new ArrayList();
            Initiate.PartitionList = new ArrayList();
            Initiate initiate = new Initiate();
            initiate.LoadDriveAndPartitionInformaiton();
            _wizard = wizard(initiate);
            _wizard.Show();
            Application.DoEvents();
            return (T)_wizard;
        }

        /// <summary>
        /// Lets the job run, with the dialogs it opens answered, until until is true.
        /// </summary>
        protected static void RunUntil(Func<bool> until)
        {
            for (int wait = 0; !until(); wait++)
            {
                Assert.True(wait < 3000, "the job did not get there");
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Whether the job is on its summary page and its thread has ended.
        /// </summary>
        protected static bool Summarised(ParentWizard wizard)
        {
            Thread job = (Thread)typeof(ParentWizard).GetField("WriteThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
            return Step(wizard) == ClonningSteps.PostCloneInfo && !job.IsAlive;
        }

        protected static void RunToSummary(ParentWizard wizard)
        {
            RunUntil(() => Summarised(wizard));
        }
    }
}
