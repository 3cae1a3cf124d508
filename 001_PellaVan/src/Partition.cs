/*
 * Runs the partition wizard, written like the File wizard: the step is kept in CClonningStep, Next
 * and Back move it through StepNextRequest and StepBackRequest and redraw the form through
 * SetGUIValues, and both defer to ParentWizard for the steps it handles. The source partition is
 * picked on SelectSource from the destination list; the three radio buttons choose a copy to
 * another partition, to a drive or to an image file, and PerformCloingTask starts the engine once
 * the PerformCloning step is reached.
 */
using System;
using System.Windows.Forms;
using GeekInitiate;
using GeekLogRpt;

namespace PellaVan
{
    /// <summary>
    /// Wizard form for a partition source; it reuses the panels, buttons and lists declared by
    /// ParentWizard and adds only the three cloning-type choices.
    /// </summary>
    public partial class Partition : ParentWizard
    {
        public Partition(Initiate tempobjInitiate)
            : base(tempobjInitiate)
        {
            InitializeComponent();
            TempRpt = new ZalrenixReport();
            CurretnSouceType = CurrentSourceType.Partition;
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
        /// Setting of a partition or image job to PerformCloning.
        /// </summary>
        protected bool StepNextRequest()
        {
            switch (CClonningStep)
            {
                case ClonningSteps.Welcome: { CClonningStep = ClonningSteps.SelectSource; return true; }
                case ClonningSteps.SelectSource: { CClonningStep = ClonningSteps.SetCloneType; return true; }
                case ClonningSteps.SetCloneType:
                    {
                        CClonningStep = CloneState.CProgress.State.CCloningAction == CurrentCloningAction.PartitionToImage ? ClonningSteps.SelectDestinationAsFile : ClonningSteps.SelectDestination;
                        return true;
                    }
                case ClonningSteps.Confirmation: { CClonningStep = ClonningSteps.Setting; return true; }
                case ClonningSteps.Setting:
                    {
                        if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.PartitionToDrive)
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
        /// The base lays out the steps it knows and this method adds the partition texts;
        /// SelectSource, which the base does not know, is drawn here on the destination panel.
        /// </summary>
        protected bool SetGUIValues()
        {
            RemoveAllUseLessControl();
            if (!base.SetGUIValues())
            {
                if (CClonningStep == ClonningSteps.SelectSource)
                {
                    StepHeaderInfo.Text = " Select the source partition which you want to clone ";
                    lbDestinationInfo.Text = "Select source Partition from the list given below.";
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
                case ClonningSteps.Welcome: { StepHeaderInfo.Text = " Welcome to Zalrenix Partition Clone Wizard "; break; }
                case ClonningSteps.SetCloneType:
                    {
                        // The radio button that is checked gives the action each time the page is
                        // shown, as SelectSource clears it.
                        if (rb_PartitiontoDrive.Checked)
                            CloneState.CProgress.State.CCloningAction = CurrentCloningAction.PartitionToDrive;
                        else if (rb_PartitiontoImage.Checked)
                            CloneState.CProgress.State.CCloningAction = CurrentCloningAction.PartitionToImage;
                        else
                            CloneState.CProgress.State.CCloningAction = CurrentCloningAction.PartitionToPartition;
                        break;
                    }
                case ClonningSteps.SelectDestination:
                    {
                        StepHeaderInfo.Text = " Select the destination, where you want to clone the partition ";
                        if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.PartitionToDrive)
                        {
                            lbDestinationInfo.Text = "Select destination Drive from the list given below. You will only see the Drives which are equal or greater in size than the source Partition.";
                            FillDriveListForPartitionClon();
                        }
                        else
                            FillPartitionList();
                        break;
                    }
                case ClonningSteps.Confirmation:
                    {
                        if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.PartitionToDrive)
                            label_Step3Inforation.Text = "Partition clone information review. Verify the information given below to proceed." +
                                " If you want to change the drive then click on Step Back button to make changes.";
                        break;
                    }
                case ClonningSteps.EditSector:
                    {
                        label_EditSectorInfo.Text = "Specify the range of your partition which you want to clone, and where on the drive it starts." +
                            " If you want to clone the whole partition then leave this step as it is, and click next.";
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Lists every partition, in the order of Initiate.PartitionList, with the columns and the
        /// "StartSector,ParentDrive,PartitionNumber" tooltip of the destination partition list.
        /// </summary>
        private void FillSourceList()
        {
            this.lvDestination.Items.Clear();
            this.lvDestination.Groups.Clear();
            this.lvDestination.Columns[0].Text = "Name";
            this.lvDestination.Columns[1].Text = "Parent Drive";
            this.lvDestination.Columns[2].Text = "Start Sector";
            this.lvDestination.Columns[3].Text = "Size";
            foreach (PartitionInfo item in Initiate.PartitionList)
            {
                ListViewItem listViewItem = this.lvDestination.Items.Add(item.CureentPartitionName, 1);
                listViewItem.ToolTipText = item.StartSector + "," + item.ParentDrive + "," + item.PartitionNumber;
                listViewItem.SubItems.Add("Disk # " + item.ParentDrive);
                listViewItem.SubItems.Add(item.StartSector.ToString());
                listViewItem.SubItems.Add(Initiate.SetSizeOfPartation(item.SectorInPartition * 512.0));
            }
        }

        /// <summary>
        /// On SelectSource the chosen row is the source partition, and its drive the source drive;
        /// a destination chosen for another source is dropped.
        /// </summary>
        private void lvSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CClonningStep != ClonningSteps.SelectSource || lvDestination.SelectedIndices.Count == 0)
                return;
            CloneState.CProgress.SourcePartitionInformation = (PartitionInfo)Initiate.PartitionList[lvDestination.SelectedIndices[0]];
            CloneState.CProgress.SourceDriveInfo = GetPartitionParentInformation(CloneState.CProgress.SourcePartitionInformation.ParentDrive);
            IsDestinationSelected = false;
            btnNext.Enabled = true;
        }

        /// <summary>
        /// Picks the image file to write; DisplaySelectedInfo then shows the source partition and
        /// the image and sets both ranges.
        /// </summary>
        private void btn_BrowseImageFile_Click(object sender, EventArgs e)
        {
            if (Dlg_SaveImgFile.ShowDialog() == DialogResult.OK)
            {
                tb_SelectImageFileLocation.Text = Dlg_SaveImgFile.FileName;
                DisplaySelectedInfo();
            }
        }

        /// <summary>
        /// Each radio button sets its action only when it becomes checked, and drops the
        /// destination chosen for the previous action.
        /// </summary>
        private void rb_PartitiontoPartition_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_PartitiontoPartition.Checked)
            {
                CloneState.CProgress.State.CCloningAction = CurrentCloningAction.PartitionToPartition;
                IsDestinationSelected = false;
            }
        }

        private void rb_PartitiontoDrive_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_PartitiontoDrive.Checked)
            {
                CloneState.CProgress.State.CCloningAction = CurrentCloningAction.PartitionToDrive;
                IsDestinationSelected = false;
            }
        }

        private void rb_PartitiontoImage_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_PartitiontoImage.Checked)
            {
                CloneState.CProgress.State.CCloningAction = CurrentCloningAction.PartitionToImage;
                IsDestinationSelected = false;
            }
        }

        /// <summary>
        /// A kept job is this one when its source partition (start sector, "Disk# " parent, name,
        /// size) is the one chosen now, and so is its destination: a partition, whose size is not
        /// compared, as the clone gives it the source's in the partition table, or a drive, beside
        /// which the source size is kept formatted. An image job compares the source alone, as
        /// ResumeCloningCheck has already matched its image file.
        /// </summary>
        protected override bool IsValid(string sourceSerialNumber, string sourceModelNumber, string sourceName, string sourceSize,
                string destinatinSerialNumber, string destinatinModelNumber, string destinatinName, string destinatinSize)
        {
            PartitionInfo source = CloneState.CProgress.SourcePartitionInformation;
            PartitionInfo destination = CloneState.CProgress.DestinationPartitionInformation;
            if (source.StartSector.ToString() != sourceSerialNumber || "Disk# " + source.ParentDrive != sourceModelNumber || source.CureentPartitionName != sourceName)
                return false;
            switch (CloneState.CProgress.State.CCloningAction)
            {
                case CurrentCloningAction.PartitionToPartition:
                    return source.PartitionSize == sourceSize && destination.StartSector.ToString() == destinatinSerialNumber &&
                           "Disk# " + destination.ParentDrive == destinatinModelNumber && destination.CureentPartitionName == destinatinName;
                case CurrentCloningAction.PartitionToDrive:
                    return Initiate.SetSizeOfPartation(source.SectorInPartition * 512) == sourceSize &&
                           IsSameDrive(CloneState.CProgress.DestinationDriveInfo, destinatinSerialNumber, destinatinModelNumber, destinatinName, destinatinSize);
                case CurrentCloningAction.PartitionToImage:
                    return Initiate.SetSizeOfPartation(source.SectorInPartition * 512) == sourceSize;
            }
            return false;
        }

        /// <summary>
        /// Creates a fresh PerformCloning for every run. The partition is read from its parent
        /// drive; an image gets the drive description with the one partition before the engine
        /// writes its header and blocks.
        /// </summary>
        protected override void PerformCloingTask()
        {
            PCloning = new PerformCloning();
            switch (CloneState.CProgress.State.CCloningAction)
            {
                case CurrentCloningAction.PartitionToPartition:
                    {
                        PCloning.PerformPartationCloning(CloneState.CProgress.SourcePartitionInformation.ParentDrive.ToString(), CloneState.CProgress.DestinationPartitionInformation.ParentDrive.ToString());
                        break;
                    }
                case CurrentCloningAction.PartitionToDrive:
                    {
                        PCloning.PerformPartitionCloningOnDrive(CloneState.CProgress.SourcePartitionInformation.ParentDrive.ToString(), CloneState.CProgress.DestinationDriveInfo.Index.ToString());
                        break;
                    }
                case CurrentCloningAction.PartitionToImage:
                    {
                        WriteImageDriveInfo(tb_SelectImageFileLocation.Text, new PartitionInfo[] { CloneState.CProgress.SourcePartitionInformation });
                        PCloning.PerformDriveCloningOnfile(CloneState.CProgress.SourcePartitionInformation.ParentDrive.ToString(), tb_SelectImageFileLocation.Text);
                        break;
                    }
            }
        }
    }
}
