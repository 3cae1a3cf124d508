/*
 * Runs a step-by-step disk cloning wizard whose current step lives in CClonningStep and is
 * advanced or rewound by the overridable StepNextRequest and StepBackRequest. From the destination
 * steps, ResumeCloningCheck searches the registry for an unfinished job and can jump straight to
 * cloning. StartClonningProcess sets up the progress display and starts the background WriteThread
 * on RunCloneNow. That thread bumps the report counter, prepares the shared
 * CloneState.CProgress.State on the UI thread, runs the overridable PerformCloingTask, then fills
 * in the results and carries out the chosen power action. Cancel pauses WriteThread while it asks
 * the user, and the static helpers marshal byte buffers into drive, partition and image
 * structures.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using GeekInitiate;
using GeekDeleg;
using System.Runtime.InteropServices;
using GeekLogRpt;
using GeekRegApp;
using PellaVan.Properties;

using System.Diagnostics;
using Microsoft.Win32;
using System.IO;
using VTSafety.Security.LicenseKey;

namespace PellaVan
{
    /// <summary>
    /// Summary description for ParentWizard.
    /// </summary>
    public partial class ParentWizard : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the result of the licence query in PerCloningTask; it stays NotALicensedProduct
        /// while CLicenseType is Registered, because the query is then skipped.
        /// </summary>
        private LicenseValues _value = LicenseValues.NotALicensedProduct;
        /// <summary>
        /// The wizard's position. StepNextRequest and StepBackRequest move it, and btCancel_Click
        /// treats PerformCloning as "a clone may be running".
        /// </summary>
        protected ClonningSteps CClonningStep = ClonningSteps.Welcome;
        protected CurrentSourceType CurretnSouceType = CurrentSourceType.None;
        /// <summary>
        /// Registered skips the licence query in PerCloningTask and makes EditSector lead to
        /// PerformCloning rather than Step7_CloneCompleteInformaition.
        /// </summary>
        public LicenseType CLicenseType = LicenseType.None;
        public string ImageFilePath = "";
        public CurrentCloningAction LastCloingAction = CurrentCloningAction.None;
        public string CurrentHeaderText = "";
        public EditSector ES = EditSector.Sector;

        /// <summary>
        /// ObjInitiate comes from the caller and is set before Initialize, so the form builds with
        /// drive information already in place.
        /// </summary>
        public ParentWizard(Initiate tempobjInitiate)
        {
            ObjInitiate = tempobjInitiate;
            Initialize();
        }

        /// <summary>
        /// Builds its own Initiate and loads drive and partition information after Initialize, then
        /// marks the wizard Registered.
        /// </summary>
        public ParentWizard(bool isRegister)
        {
            Initialize();
            ObjInitiate = new Initiate();
            ObjInitiate.LoadDriveAndPartitionInformaiton();

            CLicenseType = LicenseType.Registered;
            CloneState.CProgress.State.IsRegister = isRegister;
            CloneState.CProgress.State.IsRegister = true;
            // Replaces the CDefaultType that Initialize gave both clone type records with CMMode
            // and CompleteType.
            CloneState.CProgress.State.CNormalCloneType.CurrentMode = CMode.CMMode;
            CloneState.CProgress.State.CNormalCloneType.CurrentType = CType.CompleteType;

            CloneState.CProgress.State.MainCloneType.CurrentMode = CMode.CMMode;
            CloneState.CProgress.State.MainCloneType.CurrentType = CType.CompleteType;
        }

        /// <summary>
        /// Leaves ObjInitiate unset, so anything that reads it must be given one some other way.
        /// </summary>
        public ParentWizard()
        {
            Initialize();
        }
        /// <summary>
        /// Shared by every constructor. It builds the controls, resets the shared
        /// CloningInformation, whose LogInfo ResumeCloningCheck later replays, and sets the default
        /// clone mode and type.
        /// </summary>
        public void Initialize()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            HideAllUseLessCloningOption();
            CloningInformation.Reset();

            MirrorImage = this;
            this.cb_Default.SelectedIndex = 0;
            this.cb_Simple.SelectedIndex = 0;
            // Picks the second read-attempt entry. PerCloningTask later runs int.Parse on this
            // combo's text, so every item must be a whole number.
            comboBox_ReadAttemps.SelectedIndex = 1;
            //
            // Set Default Cloning Methood
            //
            cb_Default.Visible = true;
            //
            //Zalrenix Clonning Progress
            //
            CloneState.CProgress.State.CNormalCloneType.CurrentMode = CMode.CMMode;
            // Both the normal and the main clone type records start as CMMode with CDefaultType;
            // the registered constructor overwrites them afterwards.
            CloneState.CProgress.State.CNormalCloneType.CurrentType = CDefaultType;

            CloneState.CProgress.State.MainCloneType.CurrentMode = CMode.CMMode;
            CloneState.CProgress.State.MainCloneType.CurrentType = CDefaultType;
        }
        /// <summary>
        /// Makes sure the Report folder and its counter file exist, then shows the next report path
        /// built from the counter on the file's first line. For example, a counter of "3" gives
        /// ...\Report\GekRpt3.glf.
        /// </summary>
        void OpenDefaultReportPath()
        {
            if (!Directory.Exists(GetShortPathValue(Application.ExecutablePath) + "\\Report"))
                Directory.CreateDirectory(GetShortPathValue(Application.ExecutablePath) + "\\Report");
            // Opening with OpenOrCreate and closing at once only guarantees the counter file
            // exists before the StreamReader below opens it.
            _saveDefaultCounterValue = new FileStream(GetShortPathValue(Application.ExecutablePath) + "Report\\GekRpt.dat", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            _saveDefaultCounterValue.Close();
            StreamReader DefaultCounterOpen = new StreamReader(GetShortPathValue(Application.ExecutablePath) + "Report\\GekRpt.dat");
            string tempCounter = DefaultCounterOpen.ReadLine();
            // A new, empty file gives a null first line, so 0 is written and read back, and the
            // first report becomes GekRpt0.glf.
            if (tempCounter == null)
            {
                DefaultCounterOpen.Close();
                StreamWriter DefaultCounterWrite = new StreamWriter(GetShortPathValue(Application.ExecutablePath) + "Report\\GekRpt.dat");
                DefaultCounterWrite.WriteLine(0);
                DefaultCounterWrite.Close();
                DefaultCounterOpen = new StreamReader(GetShortPathValue(Application.ExecutablePath) + "Report\\GekRpt.dat");
                tempCounter = DefaultCounterOpen.ReadLine();
            }
            textBox_OpenSavedReportLocation.Text = GetShortPathValue(Application.ExecutablePath) + "Report\\GekRpt" + tempCounter.TrimEnd() + ".glf";
            DefaultCounterOpen.Close();

        }
        /// <summary>
        /// Hides both mode combos. Initialize shows cb_Default again right after calling this, so
        /// only cb_Simple stays hidden.
        /// </summary>
        void HideAllUseLessCloningOption()
        {
            cb_Simple.Visible = false;
            cb_Default.Visible = false;
        }

        /// <summary>
        /// While cloning runs, this freezes WriteThread during the confirmation dialog; outside
        /// cloning it disposes any PCloning and then closes the form.
        /// </summary>
        private void btCancel_Click(object sender, System.EventArgs e)
        {
            if (CClonningStep == ClonningSteps.PerformCloning)
            {
                if (PCloning != null)
                {
                    // Refreshes the on-screen counters before the thread is frozen, so the user
                    // decides with current figures.
                    PCloning.UpdateGuiValue();
                    try
                    {
                        // Suspend throws if the thread is not running, and the empty catch lets
                        // the dialog appear anyway.
                        WriteThread.Suspend();
                    }
                    catch { }
                    if (MessageBox.Show(this, "You are going to cancel current task of cloning!\r\nDo you really want to cancel this task?", "Cancel task confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // DriveDeadReport is offered only until a zero-fill request has been made;
                        // once zero-filling is active, confirming the cancel stops the job
                        // directly.
                        if (PCloning.IsWriteZeroRequest == false)
                        {
                            DriveDeadReport deadReport = new DriveDeadReport(true);
                            deadReport.ShowDialog();
                            switch (deadReport.CurrentAction)
                            {
                                case DeadDriveAction.DoNothing:
                                    PerformDoNothingTask();
                                    break;
                                // Retry simply lets the frozen thread carry on where it stopped.
                                case DeadDriveAction.RetryReadAttemps:
                                    WriteThread.Resume();
                                    break;
                                // Zero-fill sets both flags before resuming, so the clone loop
                                // sees them on its next check. After the short sleep the read
                                // source and its buffer are dropped.
                                case DeadDriveAction.WriteZeroOnDestination:
                                    PCloning.IsWriteZeroRequest = true;
                                    PCloning.IsCancelpress = true;
                                    WriteThread.Resume();
                                    Thread.Sleep(10);
                                    PCloning.ReadSource = null;
                                    PCloning.SourceBuffer = null;
                                    break;
                            }
                        }
                        else
                        {
                            PerformDoNothingTask();
                        }
                    }
                    else
                    {
                        // Choosing No resumes the clone. If Resume throws, for example because the
                        // thread has already ended, the handler returns quietly.
                        try
                        {
                            WriteThread.Resume();
                        }
                        catch { return; }
                    }
                }
                else
                {
                    Close();
                }
            }
            else
            {
                try
                {
                    if (PCloning != null)
                        PCloning.Dispose();
                }
                catch { }
                this.Close();
            }
        }
        /// <summary>
        /// Stops the clone for good. It sets the stop flags and resumes the thread so it can see
        /// them, then aborts and joins it. The form always closes at the end, even when this fails.
        /// </summary>
        private void PerformDoNothingTask()
        {
            try
            {
                IsStopCloning = true;
                PCloning.SetPostCloneReportGuiValue();
                // The thread may still be suspended from btCancel_Click, so it is resumed before
                // StopAllCloningTaskNow is set.
                WriteThread.Resume();
                this.PCloning.StopAllCloningTaskNow = true;
                if (PCloning.IsWritingRequest == true)
                {
                    if ((CloneState.CProgress.State.CCloningAction == CurrentCloningAction.LocalAsImageWrite) || (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.RemoteAsImageWrite))
                    {
                        while (PCloning.IsWritingRequest)
                        {
                        }
                    }
                }
                try
                {
                    // Image targets first get SaveFileData and a 100 ms pause, so the image file's
                    // data is written before the thread is aborted.
                    if ((CloneState.CProgress.State.CCloningAction == CurrentCloningAction.LocalAsImageWrite) || (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.RemoteAsImageWrite))
                    {
                        PCloning.SaveFileData();
                        Thread.Sleep(100);
                    }
                    WriteThread.Abort();
                    WriteThread.Join();
                    // Clearing WriteThread means later Abort or Resume calls on it throw, and
                    // their surrounding catch blocks absorb that.
                    WriteThread = null;
                }
                catch { }
                PCloning.SetPostCloneReportGuiValue();
                PCloning.Dispose(true);
            }
            catch
            {
                // When the normal shutdown fails, the wizard still disposes the cloning object and
                // refreshes the GUI before closing.
                try
                {
                    PCloning.Dispose(true);
                    SetGUIValues();
                }
                catch { }
            }
            this.Close();
        }
        /// <summary>
        /// A left press releases mouse capture and passes WmNclbuttondown to Windows for this form.
        /// This is the common Win32 way to let a form be moved by dragging its body.
        /// </summary>
        private void ParentWizard_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WmNclbuttondown, Initiate.HtCaption, 0);
            }
        }
        private void btnNext_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Runs on the UI thread before any cloning. Source.Starting is the first sector and
        /// Source.Ending the sector count. For example, Starting 100 and Ending 1000 give a
        /// progress range of 100 to 1100. The destination range is shown as Destination.Starting
        /// plus the same source count.
        /// </summary>
        protected void StartClonningProcess()
        {
            label_Step6_StartTimeTxt.Text = DateTime.Now.ToString();
            ProgerssBarDelegate.AssigneMaximumToProgerssBar(this.progressBar1, CloneState.CProgress.State.Source.Starting + CloneState.CProgress.State.Source.Ending, CloneState.CProgress.State.Source.Starting);
            CloneState.CProgress.State.TempInex = CloneState.CProgress.State.Source.Starting;
            label_TextSourceSectorRang.Text = CloneState.CProgress.State.Source.Starting.ToString() + " - " + (CloneState.CProgress.State.Source.Starting + CloneState.CProgress.State.Source.Ending);
            label_TextDestinationSectorRang.Text = CloneState.CProgress.State.Destination.Starting.ToString() + " - " + (CloneState.CProgress.State.Destination.Starting + CloneState.CProgress.State.Source.Ending);
            // WriteThread is a background thread, so it cannot keep the process alive after the
            // wizard closes.
            WriteThread = new Thread(new ThreadStart(RunCloneNow));
            WriteThread.Name = "WriteThread";
            WriteThread.IsBackground = true;
            WriteThread.Start();
        }
        private void btnBack_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Body of WriteThread. The stages run strictly in order, and one empty catch covers them
        /// all, so an exception in any stage silently skips the stages after it. A job the user
        /// stopped skips PostCloningTask: its Invokes would wait for the UI thread, which waits in
        /// PerformDoNothingTask for this thread to end (Mono does not always abort it first).
        /// </summary>
        private void RunCloneNow()
        {
            try
            {
                UpdateDefaultReportCounter();
                PerCloningTask();
                PerformCloingTask();
                if (!IsStopCloning)
                    PostCloningTask();
            }
            catch { }
        }
        /// <summary>
        /// OverRide Method
        /// Call Perform Cloning
        /// </summary>
        protected virtual void PerformCloingTask()
        {


        }
        /// <summary>
        /// Drops the last path segment and keeps the trailing backslash. For example,
        /// C:\App\Clone.exe gives C:\App\, and under Mono /opt/App/Clone.exe gives \opt\App\,
        /// the same folder with MONO_IOMAP=all. A path with no separator gives an empty string.
        /// </summary>
        public string GetShortPathValue(string currentPath)
        {
            string[] folderArray = currentPath.Split(new char[] { '\\', Path.DirectorySeparatorChar });
            string tempPath = "";
            for (int i = 0; i < folderArray.Length - 1; i++)
                tempPath = tempPath + folderArray[i] + "\\";
            return tempPath;
        }
        /// <summary>
        /// Advances the report counter once per run, so each run's report gets a new number. For
        /// example, a first line of "3" is rewritten as "4".
        /// </summary>
        public void UpdateDefaultReportCounter()
        {
            try
            {
                // When _defaultPathChange is set, the counter is left alone.
                if (!_defaultPathChange)
                {
                    StreamReader DefaultCounterOpen = new StreamReader(GetShortPathValue(Application.ExecutablePath) + "Report\\GekRpt.dat");
                    string tempCounter = DefaultCounterOpen.ReadLine();
                    // An empty counter file is reset to 0 rather than advanced.
                    if (tempCounter == null)
                    {
                        DefaultCounterOpen.Close();
                        StreamWriter DefaultCounterWrite = new StreamWriter(GetShortPathValue(Application.ExecutablePath) + "Report\\GekRpt.dat");
                        DefaultCounterWrite.WriteLine(0);
                        DefaultCounterWrite.Close();
                    }
                    else
                    {
                        DefaultCounterOpen.Close();
                        // A first line that is not a whole number makes int.Parse throw. The catch
                        // below then shows the message, and the counter stays as it was.
                        int tempCounterValue = int.Parse(tempCounter);
                        StreamWriter DefaultCounterWrite = new StreamWriter(GetShortPathValue(Application.ExecutablePath) + "Report\\GekRpt.dat");
                        tempCounterValue++;
                        DefaultCounterWrite.WriteLine(tempCounterValue.ToString());
                        DefaultCounterWrite.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Called from WriteThread, so this message box has no owner window.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Runs as one Invoke on the UI thread because it reads checkboxes, combos and text boxes
        /// and hands controls to the shared progress object.
        /// </summary>
        private void PerCloningTask()
        {
            Invoke(new ThreadStart(delegate
            {
                if (CloneState.CProgress.State.CCloningType == CurrentCloningType.Reclone)
                {
                    // A resumed job copies its saved state from SaveStae. CCloningType is then set
                    // back to Reclone, so it stays Reclone whatever type the copied state holds.
                    CloneState.CProgress.State.Clone(GeekLogRpt.SaveStae.State.RptData.State);
                    CloneState.CProgress.State.CCloningType = CurrentCloningType.Reclone;
                    this.label_TextDestinationSectorRang.Text = CloneState.CProgress.State.Destination.Starting.ToString() + "-" + (CloneState.CProgress.State.Destination.Starting + CloneState.CProgress.State.Destination.Ending).ToString();
                    this.label_TextSourceSectorRang.Text = CloneState.CProgress.State.Source.Starting.ToString() + "-" + (CloneState.CProgress.State.Source.Starting + CloneState.CProgress.State.Source.Ending).ToString();
                }
                else
                {
                    //Initialize Variable
                    CloneState.CProgress.State.NumberOfSectorSkip = 0;
                    // Only a fresh run zeroes the sector counters and reads the power option and
                    // read-attempt settings; a resumed job keeps the values it restored.
                    CloneState.CProgress.State.NumberOfSectorNotClone = 0;
                    CloneState.CProgress.State.NumberOfSectorClone = 0;
                    CloneState.CProgress.State.SetCurrentProjectName = "Cloning Perform (" + DateTime.Now + " )";
                    CloneState.CProgress.State.IsPowerOptionPress = this.cb_Power_Option.Checked;
                    CloneState.CProgress.State.BSectorRAttemp = int.Parse(comboBox_ReadAttemps.Text);
                }

                // Handing these controls to CloneState.CProgress lets the progress code update
                // them during the clone.
                CloneState.CProgress.LabelTextSourceSectorClone = this.label_TextSourceSectorClone;
                CloneState.CProgress.LabelTextSourceSectorLeft = this.label_TextSourceSectorLeft;
                CloneState.CProgress.LabelTextSourceCurrentSector = this.label_TextSourceCurrentSector;
                CloneState.CProgress.LabelTextSourceBadSector = this.label_TextSourceBadSector;
                CloneState.CProgress.LabelTextDestinationSectorClone = this.label_TextDestinationSectorClone;
                CloneState.CProgress.LabelTextDestinationSectorLeft = this.label_TextDestinationSectorLeft;
                CloneState.CProgress.LabelTextDestinationCurrentSector = this.label_TextDestinationCurrentSector;
                CloneState.CProgress.LabelTextDestinationBadSector = this.label_TextDestinationBadSector;
                CloneState.CProgress.LabelTextTimeTaken = label_TextTimeTaken;
                CloneState.CProgress.CloingProgress = this.progressBar1;
                CloneState.CProgress.PanelCloneProgress = null;
                CloneState.CProgress.LvShowCloneReprot = lv_ShowCloneReport;
                // The report path comes from the text box, which ResumeCloningCheck may have set
                // to the resumed job's log file.
                CloneState.CProgress.State.LogReportSaveLocation = this.textBox_OpenSavedReportLocation.Text;

                // Without a Registered licence type, the licence key is checked. Failing that,
                // IsRegister is true only if the user closes the demo dialog with OK.
                if (CLicenseType != LicenseType.Registered)
                {
                    _value = RegistrationForm.objLicKey.IsLicensedProduct();
                    if (_value == LicenseValues.LicenseOk)
                    {
                        CloneState.CProgress.State.IsRegister = true;
                    }
                    else
                    {
                        CloneState.CProgress.State.IsRegister = false;
                        DemoNotification objDemo = new DemoNotification(true);
                        CloneState.CProgress.State.IsRegister = objDemo.ShowDialog(this) == DialogResult.OK;
                    }
                }
                else
                {
                    CloneState.CProgress.State.IsRegister = true;
                }

            }));

        }
        /// <summary>
        /// Runs on WriteThread after the clone. Controls are touched only through Invoke or
        /// LabelDelegate, and the wizard moves to PostCloneInfo.
        /// </summary>
        private void PostCloningTask()
        {
            PCloning.UpdateGuiValue();
            PCloning.SetPostCloneReportGuiValue();
            Invoke(new ThreadStart(delegate
            {
                try
                {
                    RemoveAllUseLessControl();
                    this.CClonningStep = ClonningSteps.PostCloneInfo;
                    SetGUIValues();
                    this.btnCancel.Text = "Close      ";
                }
                catch { }
            }));

            // Cloned count = sector count − sectors not cloned. For example, Ending 1000 with 5
            // uncloned sectors shows 995.
            LabelDelegate.AssigneText(label_Step6_NumberOfSectorCloneTxt, (CloneState.CProgress.State.Source.Ending - CloneState.CProgress.State.NumberOfSectorNotClone).ToString());
            LabelDelegate.AssigneText(label_Step6_SectorLeftTxt, PCloning.GetTotalNumberOfBadSector.ToString());
            LabelDelegate.AssigneText(label_Step6_StartTimeTxt, PCloning.StartTime.ToString());
            LabelDelegate.AssigneText(label_Step6_TotalTimeTakenTxt, label_TextTimeTaken.Text);
            LabelDelegate.AssigneText(label_Step6_EndTimeTxt, DateTime.Now.ToString());

            Invoke(new ThreadStart(delegate()
            {
                PCloning.SetPostCloneReportGuiValue();
                // The power action runs only if the power option was ticked. Without it, the user
                // is still offered a restart through RestartMessage.
                if (CloneState.CProgress.State.IsPowerOptionPress)
                {
                    switch (CloneState.CProgress.State.CPowerOption)
                    {

                        case PowerOption.ShutDown:
                            RestartMessage();
                            PerformPowerTask.RunPowerTaskNow(PowerOption.ShutDown);
                            // After asking for a shutdown, the process kills itself instead of
                            // waiting for a normal form close.
                            Process currentShutDownayProcess = Process.GetCurrentProcess();
                            currentShutDownayProcess.Kill();
                            break;

                        case PowerOption.SystemLockup:
                            RestartMessage();
                            PerformPowerTask.RunPowerTaskNow(PowerOption.SystemLockup);

                            break;
                        case PowerOption.LogOff:
                            PerformPowerTask.RunPowerTaskNow(PowerOption.LogOff);
                            RestartMessage();
                            break;
                        case PowerOption.StandBy:
                            PerformPowerTask.RunPowerTaskNow(PowerOption.StandBy);
                            RestartMessage();
                            break;

                        case PowerOption.Hibernate:
                            RestartMessage();
                            PerformPowerTask.RunPowerTaskNow(PowerOption.Hibernate);

                            break;

                        // Restart goes ahead with no restart prompt, and DoNoting does nothing at
                        // all.
                        case PowerOption.Restart:
                            PerformPowerTask.RunPowerTaskNow(PowerOption.Restart);

                            break;

                        case PowerOption.DoNoting:

                            break;
                    }
                }
                else
                {
                    RestartMessage();
                }
            }));


            // When called from RunCloneNow, WriteThread is the thread running this method. Abort
            // therefore ends this thread, and the Join after it is not reached.
            PCloning.Dispose(true);
            try
            {
                WriteThread.Abort();
                WriteThread.Join();
            }
            catch { }
        }
        /// <summary>
        /// Image-file targets need no restart, so only disk-to-disk actions get the prompt. Yes
        /// triggers a system restart.
        /// </summary>
        void RestartMessage()
        {
            if (CloneState.CProgress.State.CCloningAction != CurrentCloningAction.LocalAsImageWrite && CloneState.CProgress.State.CCloningAction != CurrentCloningAction.RemoteAsImageWrite)
                if (MessageBox.Show(this, "To Complete Cloning Process you must restart your System \n\rDo you want to restart it now?", "Zalrenix Drive Clone 2.0.0", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    PerformPowerTask.RunPowerTaskNow(PowerOption.Restart);
                }
        }
        /// <summary>
        /// Takes every step panel off the form so the post-clone view stands alone, and swaps the
        /// cancel button's image.
        /// </summary>
        protected virtual void RemoveAllUseLessControl()
        {
            this.Controls.Remove(panel_Welcome);
            this.Controls.Remove(panel_CloneProgress);
            this.Controls.Remove(panel_SetType);
            this.Controls.Remove(panel_Destination);
            this.Controls.Remove(panel_Conformation);
            this.Controls.Remove(panel_EditSector);
            this.Controls.Remove(panel_Setting);
            this.Controls.Remove(panel_CloningProgress);
            this.Controls.Remove(panel_CloningResult);
            this.Controls.Remove(panel_SelectFile);
            this.Controls.Remove(panel_SelectFileAsDestinaiton);
            this.btnCancel.Image = Resources.button_Cancel_Image;
        }
        /// <summary>
        /// The base version returns false, so ResumeCloningCheck never offers to resume unless a
        /// derived wizard compares the stored drive details with the current ones.
        /// </summary>
        protected virtual bool IsValid(string sourceSerialNumber, string sourceModelNumber, string sourceName, string sourceSize, string destinatinSerialNumber, string destinatinModelNumber, string destinatinName, string destinatinSize)
        {
            return false;
        }
        /// <summary>
        /// Whether a kept job's drive strings, as the engine writes them into the report (serial
        /// number, model, "Disk# " and index, formatted size), are those of drive.
        /// </summary>
        protected static bool IsSameDrive(FullDriveInfo drive, string serialNumber, string model, string name, string size)
        {
            return drive.SerialNumber == serialNumber && drive.Model == model && "Disk# " + drive.Index == name &&
                   Initiate.SetSizeOfPartation(Double.Parse(drive.Size)) == size;
        }
        /// <summary>
        /// The buffer starts with one SourceDriveInfo structure, and everything after it is read as
        /// PartitionInfo entries. For example, if the buffer were 1224 bytes and SourceDriveInfo
        /// took 200, 1024 bytes would be left for the partition entries.
        /// </summary>
        protected GetFullDriveInfoForFile GetFullDriveInfoForFile(byte[] buffer)
        {
            GetFullDriveInfoForFile tempGetFullDriveInfoForFile = new GetFullDriveInfoForFile();
            int sizeOfSourceInfo = Marshal.SizeOf(typeof(SourceDriveInfo));
            byte[] sourceinfo = new byte[sizeOfSourceInfo];
            Buffer.BlockCopy(buffer, 0, sourceinfo, 0, sizeOfSourceInfo);
            object so = new SourceDriveInfo();
            ByteArrayToStructure(sourceinfo, ref so);
            tempGetFullDriveInfoForFile.SaveDriveInfo = (SourceDriveInfo)so;
            byte[] phyDrive = new byte[buffer.Length - sizeOfSourceInfo];
            Buffer.BlockCopy(buffer, sizeOfSourceInfo, phyDrive, 0, phyDrive.Length);
            tempGetFullDriveInfoForFile.LogicalDrive = GetLogicalDrive(phyDrive);
            return tempGetFullDriveInfoForFile;
        }
        /// <summary>
        /// Writes what GetFullDriveInfoForFile reads back, at sector 1 of the image: one
        /// SourceDriveInfo (the source drive and the cloning action) and then the partitions, and
        /// puts its length in the header's SourceStructSize. A new job starts a new header; a
        /// resumed one takes the image's own, from whose position the engine goes on.
        /// </summary>
        protected void WriteImageDriveInfo(string imagePath, PartitionInfo[] partitions)
        {
            SourceDriveInfo sourceInfo = new SourceDriveInfo();
            sourceInfo.SelectedDriveInfo = CloneState.CProgress.SourceDriveInfo;
            sourceInfo.CCloningAction = CloneState.CProgress.State.CCloningAction;
            byte[] buffer = null;
            StructToBuffer.StructureToByteArray(sourceInfo, ref buffer);
            byte[] driveInfo = new byte[buffer.Length + partitions.Length * Marshal.SizeOf(typeof(PartitionInfo))];
            Buffer.BlockCopy(buffer, 0, driveInfo, 0, buffer.Length);
            int offset = buffer.Length;
            foreach (PartitionInfo partition in partitions)
            {
                StructToBuffer.StructureToByteArray(partition, ref buffer);
                Buffer.BlockCopy(buffer, 0, driveInfo, offset, buffer.Length);
                offset += buffer.Length;
            }
            SectorReader image = new SectorReader(imagePath);
            PerformCloning.ObjImageFileStr = CloneState.CProgress.State.CCloningType == CurrentCloningType.Reclone ? ByteArrayToStructure(image.ReadSector(0, 512)) : new ImageFileStr();
            PerformCloning.ObjImageFileStr.SourceStructSize = driveInfo.Length;
            image.WriteSector(1, driveInfo);
            image.Dispose();
        }
        /// <summary>
        /// Marshalling uses obj's runtime type, so the caller must pass obj already holding an
        /// instance of the target structure. The byte array must be at least that structure's size.
        /// </summary>
        protected static void ByteArrayToStructure(byte[] bytearray, ref object obj)
        {
            IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(bytearray.Length);
            Marshal.Copy(bytearray, 0, ptr, bytearray.Length);
            obj = Marshal.PtrToStructure(ptr, obj.GetType());
            Marshal.FreeHGlobal(ptr);
        }
        /// <summary>
        /// Entry count = bytes ÷ entry size, and the division drops any remainder. For example,
        /// 1000 bytes with 64-byte entries gives 15 entries, and the last 40 bytes are ignored.
        /// </summary>
        protected static PartitionInfo[] GetLogicalDrive(byte[] driveArray)
        {
            int sizeofPartitionInfo = Marshal.SizeOf(typeof(PartitionInfo));
            PartitionInfo[] tempDriveArray = new PartitionInfo[driveArray.Length / sizeofPartitionInfo];
            // One unmanaged block of a single entry's size is reused for every entry in the loop.
            IntPtr bpinner = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeofPartitionInfo);
            byte[] oinner = new byte[sizeofPartitionInfo];
            object o = new PartitionInfo();
            for (int i = 0; i < tempDriveArray.Length; i++)
            {
                Buffer.BlockCopy(driveArray, i * sizeofPartitionInfo, oinner, 0, sizeofPartitionInfo);
                Marshal.Copy(oinner, 0, bpinner, oinner.Length);
                tempDriveArray[i] = (PartitionInfo)Marshal.PtrToStructure(bpinner, o.GetType());
            }
            return tempDriveArray;
        }
        /// <summary>
        /// Fixed to ImageFileStr, so the buffer must hold at least one whole ImageFileStr.
        /// </summary>
        protected static ImageFileStr ByteArrayToStructure(byte[] bytearray)
        {
            object obj = new ImageFileStr();
            IntPtr ptr = Marshal.AllocHGlobal(bytearray.Length);
            Marshal.Copy(bytearray, 0, ptr, bytearray.Length);
            obj = Marshal.PtrToStructure(ptr, obj.GetType());
            Marshal.FreeHGlobal(ptr);
            return (ImageFileStr)obj;
        }


        /// <summary>
        /// Each subkey under HKLM\Software\GeekCLP describes one job. The first job that is
        /// unfinished, has a log file, is not zero-filling, matches the image target and passes
        /// IsValid is offered for resume. It returns true only when the user chooses to resume.
        /// </summary>
        protected bool ResumeCloningCheck()
        {
            try
            {
                RegistryKey regKeyLocalMachine = null;
                if (Registry.LocalMachine != null)
                    regKeyLocalMachine = Registry.LocalMachine.OpenSubKey("Software", true).OpenSubKey("GeekCLP", true);
                if (regKeyLocalMachine != null)
                {
                    string[] subKeys = regKeyLocalMachine.GetSubKeyNames();
                    RegistryKey newSoureceKey;
                    foreach (string subKeyName in subKeys)
                    {
                        try
                        {
                            newSoureceKey = regKeyLocalMachine.OpenSubKey(subKeyName, true);
                            if (newSoureceKey != null)
                            {
                                // A missing CloneComplete value converts to false, so such a job
                                // still counts as unfinished.
                                if (!Convert.ToBoolean(newSoureceKey.GetValue("CloneComplete")))
                                {
                                    FileInfo sourceLogFile = new FileInfo(newSoureceKey.GetValue("FileToRun").ToString());
                                    if (sourceLogFile.Exists)
                                    {
                                        try
                                        {
                                            // Zero-fill jobs are never resumed. A missing
                                            // IsWriteZero value throws, the catch swallows it, and
                                            // the job is still considered.
                                            if (Convert.ToBoolean(newSoureceKey.GetValue("IsWriteZero").ToString()))
                                                continue;
                                        }
                                        catch
                                        {

                                        }
                                        if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.LocalAsImageWrite || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.RemoteAsImageWrite)
                                        {
                                            try
                                            {
                                                // For image targets, the job must point to the image
                                                // file selected now, and that file must still exist.
                                                if (newSoureceKey.GetValue("ImagePath").ToString() != this.tb_SelectImageFileLocation.Text)
                                                    continue;
                                                FileInfo tempImageFile = new FileInfo(newSoureceKey.GetValue("ImagePath").ToString());
                                                if (!tempImageFile.Exists)
                                                {
                                                    continue;
                                                }
                                                // Image files shorter than 102400 bytes are marked
                                                // complete, so they are not offered again.
                                                if (tempImageFile.Length < 102400)
                                                {
                                                    newSoureceKey.SetValue("CloneComplete", true);
                                                    continue;
                                                }
                                            }
                                            catch
                                            {

                                            }
                                        }
                                        // A missing identity value makes ToString on null throw.
                                        // The per-key catch then skips that job and moves on to
                                        // the next subkey.
                                        if (IsValid(
                                            newSoureceKey.GetValue("SoruceSerial").ToString(),
                                            newSoureceKey.GetValue("SourceModel").ToString(),
                                            newSoureceKey.GetValue("SourceName").ToString(),
                                            newSoureceKey.GetValue("SoruceSize").ToString(),

                                            newSoureceKey.GetValue("DestinationSerial").ToString(),
                                            newSoureceKey.GetValue("DestinationModel").ToString(),
                                            newSoureceKey.GetValue("DestinationName").ToString(),
                                            newSoureceKey.GetValue("DestinationSize").ToString()))
                                        {
                                            ResumeCloning newResumeCloning = new ResumeCloning(this.label_DestinationDriveSerialNumber.Text,
                                                                this.label_SouceDriveModel.Text,
                                                                this.label_SourceDriveTitle.Text,
                                                                this.label_SourceDriveSize.Text,
                                                                this.label_SourceDriveSerialNumber.Text,
                                                                this.label_DestinationDriveSize.Text,
                                                                this.label_DestinaitonDriveTitle.Text,
                                                                this.label_DestinaitonDriveModel.Text, newSoureceKey.GetValue("SourceModel").ToString(),
                                                                newSoureceKey.GetValue("SoruceSerial").ToString(),
                                                                newSoureceKey.GetValue("SourceName").ToString(),
                                                                newSoureceKey.GetValue("SoruceSize").ToString(),
                                                                newSoureceKey.GetValue("DestinationModel").ToString(),
                                                                newSoureceKey.GetValue("DestinationSerial").ToString(),
                                                                newSoureceKey.GetValue("DestinationName").ToString(),
                                                                newSoureceKey.GetValue("DestinationSize").ToString());

                                            // Yes declines the resume. The job is marked complete,
                                            // and the method returns false so a fresh clone is set
                                            // up.
                                            if (newResumeCloning.ShowDialog(this) == DialogResult.Yes)
                                            {
                                                newSoureceKey.SetValue("CloneComplete", true);
                                                return false;
                                            }
                                            else
                                            {
                                                // Resuming switches to Reclone, opens the job's log
                                                // through TempRpt and points the report path at it.
                                                CloneState.CProgress.State.CCloningType = CurrentCloningType.Reclone;
                                                CClonningStep = ClonningSteps.PerformCloning;
                                                CloneState.CProgress.State.SetCurrentProjectName = subKeyName;
                                                TempRpt.OpenDocument(newSoureceKey.GetValue("FileToRun").ToString());
                                                this.textBox_OpenSavedReportLocation.Text = newSoureceKey.GetValue("FileToRun").ToString();

                                                this.lv_ShowCloneReport.Items.Clear();
                                                if (CloningInformation.LogInfo.Count > 0)
                                                {
                                                    for (int i = 0; i < CloningInformation.LogInfo.Count; i++)
                                                    {
                                                        SaveLongReportVal cureentReportVal = (SaveLongReportVal)CloningInformation.LogInfo[i];
                                                        ListViewItem temp = new ListViewItem(cureentReportVal.soruceSectorNumber);
                                                        temp.SubItems.Add(cureentReportVal.destinationSectorNumber);
                                                        temp.SubItems.Add(cureentReportVal.dislayMessage);
                                                        temp.SubItems.Add(cureentReportVal.currentCloningMode);
                                                        // Each entry is inserted at the top, so the newest
                                                        // logged sector appears first.
                                                        this.lv_ShowCloneReport.Items.Insert(0, temp);
                                                    }
                                                }
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
            // Returned when no job qualifies, when the key is missing, or after an error has been
            // shown.
            return false;
        }
        /// <summary>
        /// OverRide for Next Proccess 
        /// </summary>
        protected virtual bool StepNextRequest()
        {
            switch (CClonningStep)
            {
                case ClonningSteps.Welcome:
                    CClonningStep = ClonningSteps.SetCloneType;
                    return true;
                case ClonningSteps.SetCloneType:
                    CClonningStep = ClonningSteps.SelectDestination;
                    return true;
                case ClonningSteps.SelectDestination:
                case ClonningSteps.SelectDestinationAsFile:
                    // After the destination is chosen, a resumable job skips Confirmation and goes
                    // straight to PerformCloning.
                    if (ResumeCloningCheck())
                    {
                        CClonningStep = ClonningSteps.PerformCloning;
                    }
                    else
                    {
                        CClonningStep = ClonningSteps.Confirmation;
                    }
                    return true;
                case ClonningSteps.EditSector:
                    // An unregistered wizard leaves EditSector for Step7_CloneCompleteInformaition
                    // instead of cloning.
                    CClonningStep = CLicenseType == LicenseType.Registered ? ClonningSteps.PerformCloning : ClonningSteps.Step7_CloneCompleteInformaition;
                    return true;
                case ClonningSteps.Setting:
                    CClonningStep = ClonningSteps.PerformCloning;
                    return true;
                case ClonningSteps.PerformCloning:
                    CClonningStep = ClonningSteps.PostCloneInfo;
                    return true;
                default:
                    return false;
            }
        }
        /// <returns>if true than redraw control otherwise remain avaible</returns>
        protected virtual bool StepBackRequest()
        {
            switch (CClonningStep)
            {
                case ClonningSteps.SetCloneType:
                    CClonningStep = ClonningSteps.Welcome;
                    return true;
                case ClonningSteps.Confirmation:
                    // Image-file actions go back to picking a file, and every other action goes
                    // back to picking a destination drive.
                    switch (CloneState.CProgress.State.CCloningAction)
                    {
                        case CurrentCloningAction.LocalAsImageWrite:
                        case CurrentCloningAction.RemoteAsImageWrite:
                            CClonningStep = ClonningSteps.SelectDestinationAsFile;
                            break;
                        default:

                            CClonningStep = ClonningSteps.SelectDestination;
                            break;
                    }
                    return true;
                case ClonningSteps.Setting:
                    // LocalToLocal and LocalToRamote return to EditSector; every other action
                    // returns to Confirmation.
                    switch (CloneState.CProgress.State.CCloningAction)
                    {
                        case CurrentCloningAction.LocalToLocal:
                        case CurrentCloningAction.LocalToRamote:
                            CClonningStep = ClonningSteps.EditSector;
                            break;
                        default:
                            CClonningStep = ClonningSteps.Confirmation;
                            break;
                    }

                    return true;
                case ClonningSteps.PerformCloning:

                    CClonningStep = ClonningSteps.Setting;
                    return true;
                case ClonningSteps.PostCloneInfo:
                    CClonningStep = ClonningSteps.PerformCloning;
                    return true;
                case ClonningSteps.SelectImageFile:
                    CClonningStep = ClonningSteps.SetCloneType;
                    return true;
                case ClonningSteps.Step7_CloneCompleteInformaition:
                    CClonningStep = ClonningSteps.EditSector;
                    return true;
                default:
                    return false;
            }

        }
    }
}
