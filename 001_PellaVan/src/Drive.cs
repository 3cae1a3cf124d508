/*
 * Runs the drive wizard, written like the File wizard: the step is kept in CClonningStep, Next and
 * Back move it through StepNextRequest and StepBackRequest and redraw the form through
 * SetGUIValues, and both defer to ParentWizard for the steps it handles. The source drive is picked
 * on SelectSource from the destination list; the two radio buttons choose a copy to another drive
 * or an image file, and PerformCloingTask starts the engine once the PerformCloning step is
 * reached.
 */
using System;
using System.Windows.Forms;
using GeekInitiate;
using GeekLogRpt;

namespace PellaVan
{
    /// <summary>
    /// Wizard form for a drive source; it reuses the panels, buttons and lists declared by
    /// ParentWizard and adds only the two cloning-type choices.
    /// </summary>
    public partial class Drive : ParentWizard
    {
        public Drive(Initiate tempobjInitiate)
            : base(tempobjInitiate)
        {
            InitializeComponent();
            TempRpt = new ZalrenixReport();
            CurretnSouceType = CurrentSourceType.HardDrive;
            CurrentHeaderText = " Drive ";
            SetGUIValues();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            StepNextRequest();
            SetGUIValues();
            if (CClonningStep == ClonningSteps.PerformCloning)
            {
                btnNext.Visible = false;
                btnBack.Visible = false;
                StartClonningProcess();
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            StepBackRequest();
            SetGUIValues();
        }

        /// <summary>
        /// Welcome, SelectSource and SetCloneType are routed here; Confirmation leads to Setting,
        /// and Setting to EditSector for a copy to a drive. The base routes the rest: the
        /// destination steps through the resume check, EditSector through the licence check and
        /// Setting of an image job to PerformCloning.
        /// </summary>
        protected bool StepNextRequest()
        {
            switch (CClonningStep)
            {
                case ClonningSteps.Welcome: { CClonningStep = ClonningSteps.SelectSource; return true; }
                case ClonningSteps.SelectSource: { CClonningStep = ClonningSteps.SetCloneType; return true; }
                case ClonningSteps.SetCloneType:
                    {
                        CClonningStep = CloneState.CProgress.State.CCloningAction == CurrentCloningAction.DriveToImage ? ClonningSteps.SelectDestinationAsFile : ClonningSteps.SelectDestination;
                        return true;
                    }
                case ClonningSteps.Confirmation: { CClonningStep = ClonningSteps.Setting; return true; }
                case ClonningSteps.Setting:
                    {
                        if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.DriveToDrive)
                        {
                            CClonningStep = ClonningSteps.EditSector;
                            return true;
                        }
                        break;
                    }
            }
            return base.StepNextRequest();
        }

        /// <summary>
        /// Mirrors StepNextRequest; Confirmation and Setting go back through the base, which picks
        /// the destination step from the action and Confirmation for Setting.
        /// </summary>
        protected bool StepBackRequest()
        {
            switch (CClonningStep)
            {
                case ClonningSteps.SelectSource: { CClonningStep = ClonningSteps.Welcome; return true; }
                case ClonningSteps.SetCloneType: { CClonningStep = ClonningSteps.SelectSource; return true; }
                case ClonningSteps.SelectDestination:
                case ClonningSteps.SelectDestinationAsFile: { CClonningStep = ClonningSteps.SetCloneType; return true; }
                case ClonningSteps.EditSector: { CClonningStep = ClonningSteps.Setting; return true; }
            }
            return base.StepBackRequest();
        }

        /// <summary>
        /// The base lays out the steps it knows and this method adds the drive texts; SelectSource,
        /// which the base does not know, is drawn here on the destination panel.
        /// </summary>
        protected bool SetGUIValues()
        {
            RemoveAllUseLessControl();
            if (!base.SetGUIValues())
            {
                if (CClonningStep == ClonningSteps.SelectSource)
                {
                    StepHeaderInfo.Text = " Select the source drive which you want to clone ";
                    lbDestinationInfo.Text = "Select source Drive from the list given below.";
                    // No action is set while the source is picked, so the base's destination
                    // handler leaves the list's selection alone.
                    CloneState.CProgress.State.CCloningAction = CurrentCloningAction.None;
                    FillSourceList();
                    this.Controls.Add(panel_Destination);
                    btnBack.Enabled = true;
                    btnNext.Enabled = false;
                    return true;
                }
                return false;
            }
            switch (CClonningStep)
            {
                case ClonningSteps.Welcome: { StepHeaderInfo.Text = " Welcome to Zalrenix Drive Clone Wizard "; break; }
                case ClonningSteps.SetCloneType:
                    {
                        // The radio button that is checked gives the action each time the page is
                        // shown, as SelectSource clears it.
                        CloneState.CProgress.State.CCloningAction = rb_DrivetoImage.Checked ? CurrentCloningAction.DriveToImage : CurrentCloningAction.DriveToDrive;
                        break;
                    }
                case ClonningSteps.SelectDestination: { FillDriveList(CloneState.CProgress.SourceDriveInfo); break; }
                case ClonningSteps.Confirmation:
                    {
                        if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.DriveToImage)
                            label_Step3Inforation.Text = "Drive image information review. Verify the information given below to proceed." +
                                " If you want to change the image file then click on Step Back button to make changes.";
                        break;
                    }
                case ClonningSteps.EditSector:
                    {
                        label_EditSectorInfo.Text = "Specify the range of your drive which you want to clone." +
                            " If you want to clone the whole drive then leave this step as it is, and click next.";
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Lists every drive, in the order of Initiate.AlHardDrives, with the columns of the
        /// destination drive list.
        /// </summary>
        private void FillSourceList()
        {
            this.lvDestination.Items.Clear();
            this.lvDestination.Groups.Clear();
            this.lvDestination.Columns[0].Text = "Name";
            this.lvDestination.Columns[1].Text = "Model";
            this.lvDestination.Columns[2].Text = "Serial Number";
            this.lvDestination.Columns[3].Text = "Size";
            foreach (FullDriveInfo drive in Initiate.AlHardDrives)
            {
                ListViewItem item = this.lvDestination.Items.Add("Disk#" + drive.Index, 1);
                item.SubItems.Add(drive.Model);
                item.SubItems.Add(drive.SerialNumber);
                item.SubItems.Add(Initiate.SetSizeOfPartation(double.Parse(drive.Size)));
            }
        }

        /// <summary>
        /// On SelectSource the chosen row is the source drive; a destination chosen for another
        /// source is dropped.
        /// </summary>
        private void lvSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CClonningStep != ClonningSteps.SelectSource || lvDestination.SelectedIndices.Count == 0)
                return;
            CloneState.CProgress.SourceDriveInfo = (FullDriveInfo)Initiate.AlHardDrives[lvDestination.SelectedIndices[0]];
            IsDestinationSelected = false;
            btnNext.Enabled = true;
        }

        /// <summary>
        /// Picks the image file to write; DisplaySelectedInfo then shows the source drive and the
        /// image and sets both ranges.
        /// </summary>
        private void btn_BrowseImageFile_Click(object sender, EventArgs e)
        {
            if (Dlg_SaveImgFile.ShowDialog() == DialogResult.OK)
            {
                tb_SelectImageFileLocation.Text = Dlg_SaveImgFile.FileName;
                DisplaySelectedInfo();
            }
        }

        private void rb_DrivetoDrive_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_DrivetoDrive.Checked)
            {
                CloneState.CProgress.State.CCloningAction = CurrentCloningAction.DriveToDrive;
                IsDestinationSelected = false;
            }
        }

        private void rb_DrivetoImage_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_DrivetoImage.Checked)
            {
                CloneState.CProgress.State.CCloningAction = CurrentCloningAction.DriveToImage;
                IsDestinationSelected = false;
            }
        }

        /// <summary>
        /// A kept job is this one when its source and destination are the drives chosen now; an
        /// image job keeps the source drive on both sides, and ResumeCloningCheck has already
        /// matched its image file.
        /// </summary>
        protected override bool IsValid(string sourceSerialNumber, string sourceModelNumber, string sourceName, string sourceSize,
                string destinatinSerialNumber, string destinatinModelNumber, string destinatinName, string destinatinSize)
        {
            FullDriveInfo destination = CloneState.CProgress.State.CCloningAction == CurrentCloningAction.DriveToImage ? CloneState.CProgress.SourceDriveInfo : CloneState.CProgress.DestinationDriveInfo;
            return IsSameDrive(CloneState.CProgress.SourceDriveInfo, sourceSerialNumber, sourceModelNumber, sourceName, sourceSize) &&
                   IsSameDrive(destination, destinatinSerialNumber, destinatinModelNumber, destinatinName, destinatinSize);
        }

        /// <summary>
        /// Creates a fresh PerformCloning for every run. An image gets the drive description with
        /// all the drive's partitions before the engine writes its header and blocks.
        /// </summary>
        protected override void PerformCloingTask()
        {
            PCloning = new PerformCloning();
            switch (CloneState.CProgress.State.CCloningAction)
            {
                case CurrentCloningAction.DriveToDrive:
                    {
                        PCloning.PerformDriveCloning(CloneState.CProgress.SourceDriveInfo.Index.ToString(), CloneState.CProgress.DestinationDriveInfo.Index.ToString());
                        break;
                    }
                case CurrentCloningAction.DriveToImage:
                    {
                        WriteImageDriveInfo(tb_SelectImageFileLocation.Text, (PartitionInfo[])GetFullPartitionInfoOfDrive(CloneState.CProgress.SourceDriveInfo.Index).ToArray(typeof(PartitionInfo)));
                        PCloning.PerformDriveCloningOnfile(CloneState.CProgress.SourceDriveInfo.Index.ToString(), tb_SelectImageFileLocation.Text);
                        break;
                    }
            }
        }
    }
}
