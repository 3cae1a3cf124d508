/*
 * Drives the clone wizard's pages and choices, and every handler reads or writes the shared
 * CloneState.CProgress.State. SetGUIValues swaps in the panel for the current step and sets the
 * header, info text and buttons from the chosen cloning action. The destination lists are rebuilt
 * from Initiate.AlHardDrives and Initiate.PartitionList and always skip the disk that holds the
 * system partition. The sector-range page has four numeric boxes whose bounds come from the fixed
 * FixS/FixD start and end values and are rescaled when the unit switches between sectors, MB and
 * GB. The Edit/Save and Default/Cancel buttons open one box at a time for editing, then write the
 * boxes back to the source and destination ranges through SaveEditVal.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO.Ports;

using System.Security.Permissions;
using GeekInitiate;

namespace PellaVan
{
    public partial class ParentWizard : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true when the current step is known and its panel has been added, and false for
        /// any other step value. RemoveAllUseLessControl runs first, so only the panel for this
        /// step stays on the form. Each case then adds exactly one panel, or two for the progress
        /// step.
        /// </summary>
        protected virtual bool SetGUIValues()
        {
            RemoveAllUseLessControl();
            switch (CClonningStep)
            {
                // The first step has nothing to go back to, so Back is disabled here. The next
                // step enables it again.
                case ClonningSteps.Welcome: //Step 0
                    // CurrentHeaderText is a field of this class; the FillDriveList overloads set
                    // it to " Drive ", and it is inserted into the header text here.
                    StepHeaderInfo.Text = " Welcome to Zalrenix " + CurrentHeaderText + " Clone Wizard ";
                    btnBack.Enabled = false;
                    this.Controls.Add(panel_Welcome);
                    return true;
                case ClonningSteps.SetCloneType: //Step 1
                    StepHeaderInfo.Text = " Please Select one of cloning type given below to proceed further ";
                    btnBack.Enabled = true;
                    btnNext.Enabled = true;
                    this.Controls.Add(panel_SetType);
                    return true;
                case ClonningSteps.SelectDestination: //Step2
                    StepHeaderInfo.Text = " Select the destination " + CurrentHeaderText + " on which you want to clone ";
                    // The info text depends on the action. An action named in neither condition
                    // keeps whatever text the label already had from an earlier visit.
                    if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.PartitionToPartition || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.FiletPartition)
                        lbDestinationInfo.Text = "Select destination Partition from the list given below. You will only see the Partitions which are equal or greater in size than the source Partition.";
                    else if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.DriveToDrive || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.FileDrive ||
                        CloneState.CProgress.State.CCloningAction == CurrentCloningAction.DriveToFile || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.PartitionToFile)
                        lbDestinationInfo.Text = "Select destination Drive from the list given below. You will only see the Drives which are equal or greater in size than the source Drive.";
                    // Next stays disabled until a destination has been picked. If
                    // IsDestinationSelected is already true, the button keeps its current state.
                    if (!IsDestinationSelected)
                        btnNext.Enabled = false;
                    this.Controls.Add(panel_Destination);
                    return true;
                case ClonningSteps.SelectDestinationAsFile: //Step2
                    StepHeaderInfo.Text = " Please Select a destination file location to proceed further ";
                    // Next is enabled only when the path box holds some text. The path itself is
                    // not checked at this point.
                    btnNext.Enabled = (tb_SelectImageFileLocation.Text != "");
                    this.Controls.Add(panel_SelectFileAsDestinaiton);
                    return true;
                case ClonningSteps.Confirmation: //Step 3 Confirmation
                    StepHeaderInfo.Text = " Make sure the information is correct to move forward ";
                    // The confirmation step chooses its review text first by source type and then
                    // by cloning action.
                    switch (CurretnSouceType)
                    {
                        case CurrentSourceType.Partition:
                            // Only PartitionToPartition and PartitionToFile change the text here;
                            // any other action with a partition source keeps the earlier text.
                            if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.PartitionToPartition)
                                label_Step3Inforation.Text = "Partition clone information review. Verify the information given below to proceed. If you want to change the partition then click on Step Back button to make changes.";
                            else if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.PartitionToFile)
                                label_Step3Inforation.Text = "Partition clone information review. Verify the information given below to proceed. If you want to change the drive then click on Step Back button to make changes.";
                            this.Controls.Add(panel_Conformation);
                            return true;
                        case CurrentSourceType.HardDrive:
                            if ( CloneState.CProgress.State.CCloningAction == CurrentCloningAction.DriveToDrive || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.DriveToFile)
                                label_Step3Inforation.Text = "Drive clone information review. Verify the information given below to proceed. If you want to change the drive then click on Step Back button to make changes.";
                            this.Controls.Add(panel_Conformation);
                            // For DriveToDrive the destination disk's size is shown. For every
                            // other drive action the labels are renamed for an image, and the
                            // source drive's size is shown as the image size.
                            if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.DriveToDrive)
                            {
                                label_DestinaitonDriveTitle.Text = "Drive Number";
                                label_DestinationDriveSize.Text = "Drive Size";
                                // The stored size is a string of bytes, which double.Parse turns
                                // into a number for SetSizeOfPartation. A non-numeric string makes
                                // the parse throw.
                                Text_DestinationDriveSize.Text = Initiate.SetSizeOfPartation(double.Parse(CloneState.CProgress.DestinationDriveInfo.Size));
                            }
                            else
                            {
                                label_DestinaitonDriveTitle.Text = "Compress";
                                label_DestinationDriveSize.Text = "Image Size";
                                Text_DestinationDriveSize.Text = Initiate.SetSizeOfPartation(double.Parse(CloneState.CProgress.SourceDriveInfo.Size));
                            }
                            return true;
                        case CurrentSourceType.File:
                            if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.FiletPartition)
                                label_Step3Inforation.Text = "File clone information review. Verify the information given below to proceed. If you want to change the partition then click on Step Back button to make changes.";
                            else if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.FileDrive || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.DriveToFile )
                                label_Step3Inforation.Text = "File clone information review. Verify the information given below to proceed. If you want to change the drive then click on Step Back button to make changes.";
                            this.Controls.Add(panel_Conformation);
                            return true;
                        // Any other source type still gets the confirmation panel but leaves the
                        // info text unchanged.
                        default:
                            this.Controls.Add(panel_Conformation);
                            return true;
                    }
                case ClonningSteps.EditSector:
                    StepHeaderInfo.Text = " Select the Source and Destination Range to Clone ";
                    // For actions that read from or write to an image file, only the destination
                    // range is edited, so the header names only the destination.
                    if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.FileDrive || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.DriveToFile || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.PartitionToFile)
                        StepHeaderInfo.Text = " Select the Destination Range to Clone ";
                    // Sectors are turned into whole gigabytes: times 512, then divided by 1024
                    // three times with integer division. For example, a source range of 2,000,000
                    // sectors is 1,024,000,000 bytes, which truncates to 0 GB, so the GB unit
                    // option is hidden.
                    if (((FixSEnding - FixSStarting) * 512) / 1024 / 1024 / 1024 <= 0 || ((FixDEnding-FixDStarting)*512)/1024/1024/1024 <=0)
                        rb_EditGB.Visible = false;
                    btnNext.Enabled = true;
                    this.Controls.Add(panel_EditSector);
                    return true;
                case ClonningSteps.Step7_CloneCompleteInformaition: // Step 7 An unregistered copy shows the job and stops
                    StepHeaderInfo.Text = " Cloning to a drive needs a registered copy ";
                    label_Step3Inforation.Text = "This copy of Zalrenix Drive Clone is not registered, so it does not clone to a drive." +
                        " Register it to go on, or click on Step Back button to make changes.";
                    // Next stays off here; EditSector turns it on again on the way back.
                    btnNext.Enabled = false;
                    this.Controls.Add(panel_Conformation);
                    return true;
                case ClonningSteps.Setting: //Setp 4 Setting the Cloning
                    StepHeaderInfo.Text = " Set parameters to perform cloning ";
                    this.Controls.Add(panel_Setting);
                    return true;
                case ClonningSteps.PerformCloning: // Step 5 Perfroming cloning
                    // Only drive and partition sources set a header here. With a file source, the
                    // header keeps the text of the previous step.
                    if (CurretnSouceType == CurrentSourceType.HardDrive)
                        StepHeaderInfo.Text = " Zalrenix Drive Clone is performing the cloning process ";
                    else if (CurretnSouceType == CurrentSourceType.Partition)
                        StepHeaderInfo.Text = " Zalrenix Partition Clone is performing the cloning process ";
                    this.Controls.Add(panel_CloneProgress);
                    this.Controls.Add(panel_CloningProgress);
                    return true;
                case ClonningSteps.PostCloneInfo: // Step 6 Information after Cloning has completed
                    StepHeaderInfo.Text = " Summary of Cloning task is given below ";
                    this.Controls.Add(panel_CloningResult);
                    // Once cloning is over, the Cancel button gets a new image and is relabelled
                    // Close.
                    btnCancel.Image = Properties.Resources.Task_Complete_Close;
                    // If the range was last stored through SaveEditVal, Source.Ending holds the
                    // length of the source range (end minus start), so this label shows a sector
                    // count rather than an end position.
                    label_Step6_TotalSectorTxt.Text = CloneState.CProgress.State.Source.Ending.ToString();
                    btnCancel.Text = "Close      ";
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Compares a drive letter with the first character of Environment.SystemDirectory, which
        /// is the letter of the Windows system folder. The char comparison is case-sensitive. An
        /// empty system folder (as under Mono) makes no partition the system's.
        /// </summary>
        protected bool IsSystemPartition(char partitionName)
        {
            if (Environment.SystemDirectory.Length > 0 && partitionName == Environment.SystemDirectory[0])
                return true;
            else
                return false;

        }

        /// <summary>
        /// Scans every partition and returns the ParentDrive of the one whose name starts with the
        /// system drive letter, or -1 if none does. The loop does not stop at a match, so if there
        /// are several, the last one in PartitionList wins.
        /// </summary>
        protected int GetDriveHavingSystemPartition()
        {
            int driveNumber = -1;

            for (int i = 0; i < Initiate.PartitionList.Count; i++)
            {
                PartitionInfo info = (PartitionInfo)Initiate.PartitionList[i];
                if (IsSystemPartition(info.CureentPartitionName[0]))
                    driveNumber = info.ParentDrive;
            }
            return driveNumber;
        }

        /// <summary>
        /// Choosing this radio hides the other type's options and shows the default combo box. It
        /// then sets both CNormalCloneType and MainCloneType to Normal in PhysicalAndLogical mode;
        /// each handler here writes the two records with the same values.
        /// </summary>
        private void rb_Default_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rb_Default.Checked)
            {
                HideAllUseLessCloningOption();
                cb_Default.Visible = true;
                CloneState.CProgress.State.CNormalCloneType.CurrentMode = CMode.PhysicalAndLogical;
                CloneState.CProgress.State.CNormalCloneType.CurrentType = CType.Normal;
                CloneState.CProgress.State.MainCloneType.CurrentMode = CMode.PhysicalAndLogical;
                CloneState.CProgress.State.MainCloneType.CurrentType = CType.Normal;
            }

        }

        private void cb_Default_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 selects PhysicalAndLogical and index 1 selects CommandLine, both with
            // CDefaultType rather than CType.Normal. Any other index, including -1 when nothing is
            // selected, leaves the state unchanged.
            switch (cb_Default.SelectedIndex)
            {
                case 0:
                    CloneState.CProgress.State.CNormalCloneType.CurrentMode = CMode.PhysicalAndLogical;
                    CloneState.CProgress.State.CNormalCloneType.CurrentType = CDefaultType;
                    CloneState.CProgress.State.MainCloneType.CurrentMode = CMode.PhysicalAndLogical;
                    CloneState.CProgress.State.MainCloneType.CurrentType = CDefaultType;
                    break;
                case 1:
                    CloneState.CProgress.State.CNormalCloneType.CurrentMode = CMode.CommandLine;
                    CloneState.CProgress.State.CNormalCloneType.CurrentType = CDefaultType;
                    CloneState.CProgress.State.MainCloneType.CurrentMode = CMode.CommandLine;
                    CloneState.CProgress.State.MainCloneType.CurrentType = CDefaultType;
                    break;
            }
        }

        /// <summary>
        /// Mirrors the default radio but sets CType.Simple. The previous type's combo box is hidden
        /// by HideAllUseLessCloningOption before cb_Simple is shown.
        /// </summary>
        private void rb_Simple_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rb_Simple.Checked)
            {
                HideAllUseLessCloningOption();
                cb_Simple.Visible = true;
                CloneState.CProgress.State.CNormalCloneType.CurrentMode = CMode.PhysicalAndLogical;
                CloneState.CProgress.State.CNormalCloneType.CurrentType = CType.Simple;
                CloneState.CProgress.State.MainCloneType.CurrentMode = CMode.PhysicalAndLogical;
                CloneState.CProgress.State.MainCloneType.CurrentType = CType.Simple;
            }
        }

        private void cb_Simple_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Same index mapping as the default combo box, but the type is always CType.Simple.
            switch (cb_Simple.SelectedIndex)
            {
                case 0:
                    CloneState.CProgress.State.CNormalCloneType.CurrentMode = CMode.PhysicalAndLogical;
                    CloneState.CProgress.State.CNormalCloneType.CurrentType = CType.Simple;
                    CloneState.CProgress.State.MainCloneType.CurrentMode = CMode.PhysicalAndLogical;
                    CloneState.CProgress.State.MainCloneType.CurrentType = CType.Simple;
                    break;
                case 1:
                    CloneState.CProgress.State.CNormalCloneType.CurrentMode = CMode.CommandLine;
                    CloneState.CProgress.State.CNormalCloneType.CurrentType = CType.Simple;
                    CloneState.CProgress.State.MainCloneType.CurrentMode = CMode.CommandLine;
                    CloneState.CProgress.State.MainCloneType.CurrentType = CType.Simple;
                    break;
            }
        }

        public void button_BrrowsSaveCloneReport_Click(object sender, System.EventArgs e)
        {
            // Only an OK result stores the new path and sets _defaultPathChange. Cancelling the
            // dialog keeps the earlier path and flag.
            if (Dlg_SaveLogReoprt.ShowDialog() == DialogResult.OK)
            {
                _defaultPathChange = true;
                textBox_OpenSavedReportLocation.Text = Dlg_SaveLogReoprt.FileName;
            }
        }
        private void cb_Power_Option_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checking the box enables the power panel and sets both the state flag and
            // IsPowerOptionEnable. Unchecking clears only the state flag and disables the panel,
            // so IsPowerOptionEnable stays true once it has been set.
            if (cb_Power_Option.Checked)
            {
                panel_Select_PowerOption.Enabled = true;
                CloneState.CProgress.State.IsPowerOptionPress = true;
                IsPowerOptionEnable = true;
            }
            else
            {
                CloneState.CProgress.State.IsPowerOptionPress = false;
                panel_Select_PowerOption.Enabled = false;
            }
        }

        /// <summary>
        /// Each power radio handler writes CPowerOption only when its own button becomes checked.
        /// The event raised for the button being left does nothing, so the last button checked
        /// decides the option.
        /// </summary>
        private void rb_PostClone_Power_CloseApplication_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rb_PostClone_Power_CloseApplication.Checked)
            {
                CloneState.CProgress.State.CPowerOption = PowerOption.CloseApplication;
            }
        }

        private void rb_PostClone_Power_Restart_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rb_PostClone_Power_Restart.Checked)
            {
                CloneState.CProgress.State.CPowerOption = PowerOption.ReStart;
            }
        }

        private void rb_PostClone_Power_Shutdown_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rb_PostClone_Power_Shutdown.Checked)
            {
                CloneState.CProgress.State.CPowerOption = PowerOption.ShutDown;
            }
        }

        private void rb_PostClone_Power_LockComp_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rb_PostClone_Power_LockComp.Checked)
            {
                CloneState.CProgress.State.CPowerOption = PowerOption.LockComputer;
            }
        }

        private void rb_PostClone_Power_LogOff_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rb_PostClone_Power_LogOff.Checked)
            {
                CloneState.CProgress.State.CPowerOption = PowerOption.LogOff;
            }
        }

        private void rb_PostClone_Power_Hibernate_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rb_PostClone_Power_Hibernate.Checked)
            {
                CloneState.CProgress.State.CPowerOption = PowerOption.Hibernate;
            }
        }
        
        /// <summary>
        /// Finds the partition whose name starts with driveLetter and decides whether an image may
        /// be saved there. It returns false and sets isFoundSame when that partition is the source
        /// partition (isDrive false) or lies on the source drive (isDrive true). Otherwise it
        /// returns true if checkSize is false or the volume's free space is at least imageSize
        /// bytes. It returns false when no partition has that letter.
        /// </summary>
        protected bool IsValidSizeToSaveImageFile(char driveLetter, long imageSize, ref bool isFoundSame, bool isDrive, bool checkSize)
        {
            DriveInfo di = new DriveInfo(driveLetter.ToString());
            for (int i = 0; i < Initiate.PartitionList.Count; i++)
            {
                PartitionInfo info = (PartitionInfo)Initiate.PartitionList[i];
                if (info.CureentPartitionName[0] == driveLetter)
                {
                    // For the two backup actions, the matched partition's size or sector count is
                    // copied into the destination records. This happens before the checks below,
                    // so it takes effect even when the method then returns false.
                    switch (CloneState.CProgress.State.CCloningAction)
                    {
                        case CurrentCloningAction.FileImageFileBackup:
                            CloneState.CProgress.DestinationDriveInfo.Size = info.PartitionSize;
                            break;
                        case CurrentCloningAction.PartitionImageFileBackup:
                            CloneState.CProgress.DestinationPartitionInformation.SectorInPartition = info.SectorInPartition;
                            break;
                    }
                    // isFoundSame is only ever set to true here and never cleared, so the caller
                    // has to reset it before each call.
                    if (!isDrive)
                    {
                        if (CloneState.CProgress.SourcePartitionInformation.CureentPartitionName == info.CureentPartitionName)
                        {
                            isFoundSame = true;
                            return false;
                        }
                    }
                    else
                    {
                        if (CloneState.CProgress.SourceDriveInfo.Index == info.ParentDrive)
                        {
                            isFoundSame = true;
                            return false;
                        }
                    }

                    // Example: with checkSize true, 10 GB free and a 12 GB image, neither branch
                    // returns. The loop goes on, and if no later partition has this letter, the
                    // method ends with false.
                    if (di.TotalFreeSpace >= imageSize && checkSize)
                        return true;
                    else if (!checkSize)
                        return true;
                }
            }
            return false;
        }



        /// <summary>
        /// Returns the AlHardDrives entry whose Index matches. If none matches, it returns a new
        /// empty FullDriveInfo rather than null, so callers can read its fields without a null
        /// check.
        /// </summary>
        protected FullDriveInfo GetPartitionParentInformation(int index)
        {
            FullDriveInfo info = new FullDriveInfo();
            foreach (FullDriveInfo item in Initiate.AlHardDrives)
            {
                if (index == item.Index)
                {
                    return item;
                }

            }
            return info;
        }


        /// <summary>
        /// Collects, in PartitionList order, every partition whose ParentDrive equals dirveNumber.
        /// An unknown drive number gives an empty list.
        /// </summary>
        public ArrayList GetFullPartitionInfoOfDrive(int dirveNumber)
        {
            ArrayList partitions = new ArrayList();
            for (int i = 0; i < Initiate.PartitionList.Count; i++)
            {
                PartitionInfo info = (PartitionInfo)Initiate.PartitionList[i];
                if (info.ParentDrive == dirveNumber)
                {
                    partitions.Add(info);
                }
            }
            return partitions;
        }

        public void FillDriveListForPartitionClon()
        {
            // A file source has no parent disk to exclude, so an empty FullDriveInfo is passed.
            // Otherwise the source partition's parent disk is looked up so it can be left out of
            // the list. In both cases the size limit is the source partition's SectorInPartition,
            // which FillDriveList multiplies by 512.
            if (CurretnSouceType == CurrentSourceType.File)
            {
                FillDriveList(new FullDriveInfo(), CloneState.CProgress.SourcePartitionInformation.SectorInPartition);
            }
            else
                FillDriveList(GetPartitionParentInformation(CloneState.CProgress.SourcePartitionInformation.ParentDrive), CloneState.CProgress.SourcePartitionInformation.SectorInPartition);
        }

        /// <summary>
        /// Takes an explicit sector count. For a file source it calls the overload that has no
        /// source disk to compare against and passes the count straight through.
        /// </summary>
        public void FillDriveListForPartitionClon(long totalNumberofSector)
        {
            if (CurretnSouceType == CurrentSourceType.File)
            {
                FillDriveList(totalNumberofSector);
            }
            else
                FillDriveList(GetPartitionParentInformation(CloneState.CProgress.SourcePartitionInformation.ParentDrive), totalNumberofSector);

        }

        /// <summary>
        /// Rebuilds lvDestination with whole disks. A disk is listed only if its model and serial
        /// differ from sourceDriveInfo, its byte size is at least the size of
        /// CloneState.CProgress.SourceDriveInfo rather than the argument, and it is not the disk
        /// that holds the system partition.
        /// </summary>
        public void FillDriveList(FullDriveInfo sourceDriveInfo)
        {
            this.lvDestination.Items.Clear();
            this.lvDestination.Groups.Clear();
            CurrentHeaderText = " Drive ";
            this.lvDestination.Columns[0].Text = "Name";
            this.lvDestination.Columns[1].Text = "Model";
            this.lvDestination.Columns[2].Text = "Serial Number";
            this.lvDestination.Columns[3].Text = "Size";

            int systemDrive = GetDriveHavingSystemPartition();
            for (int i = 0; i < Initiate.AlHardDrives.Count; i++)
            {
                FullDriveInfo destinaiton = (FullDriveInfo)Initiate.AlHardDrives[i];
                // Disks are told apart by the combined "model (serial)" string, so any disk with
                // the same model and serial as the source is treated as the source and left out.
                if ((destinaiton.Model + " (" + destinaiton.SerialNumber + ")" != (sourceDriveInfo.Model + " (" + sourceDriveInfo.SerialNumber + ")")) &&
                    (long.Parse(destinaiton.Size) >= long.Parse(CloneState.CProgress.SourceDriveInfo.Size)) && systemDrive != destinaiton.Index)
                {
                    // The item text is "Disk#" plus the index and uses image index 1. The three
                    // SubItems must stay in the order of columns 1 to 3 named above.
                    ListViewItem item = this.lvDestination.Items.Add("Disk#" + destinaiton.Index, 1);
                    item.SubItems.Add(destinaiton.Model);
                    item.SubItems.Add(destinaiton.SerialNumber);
                    item.SubItems.Add(Initiate.SetSizeOfPartation(double.Parse(destinaiton.Size)));
                }
            }
        }

        /// <summary>
        /// Lists every disk that does not hold the system partition and whose byte size is at
        /// least totalNumberOfSectors sectors. This overload makes no comparison against a source
        /// disk.
        /// </summary>
        public void FillDriveList(long totalNumberOfSectors)
        {
            this.lvDestination.Items.Clear();
            this.lvDestination.Groups.Clear();
            CurrentHeaderText = " Drive ";
            this.lvDestination.Columns[0].Text = "Name";
            this.lvDestination.Columns[1].Text = "Model";
            this.lvDestination.Columns[2].Text = "Serial Number";
            this.lvDestination.Columns[3].Text = "Size";



            int systemDrive = GetDriveHavingSystemPartition();
            for (int i = 0; i < Initiate.AlHardDrives.Count; i++)
            {
                FullDriveInfo destinaiton = (FullDriveInfo)Initiate.AlHardDrives[i];
                if ((long.Parse(destinaiton.Size)) >= totalNumberOfSectors * 512 && systemDrive != destinaiton.Index)
                {
                    ListViewItem item = this.lvDestination.Items.Add("Disk#" + destinaiton.Index, 1);
                    item.SubItems.Add(destinaiton.Model);
                    item.SubItems.Add(destinaiton.SerialNumber);
                    item.SubItems.Add(Initiate.SetSizeOfPartation(double.Parse(destinaiton.Size)));
                }
            }
        }
        /// <summary>
        /// Works like the drive overload, but the minimum is partitionSize sectors times 512 bytes.
        /// For example, a partition of 2,097,152 sectors needs a disk of at least 1,073,741,824
        /// bytes (1 GB).
        /// </summary>
        public void FillDriveList(FullDriveInfo sourceDriveInfo, long partitionSize)
        {
            this.lvDestination.Items.Clear();
            this.lvDestination.Groups.Clear();
            CurrentHeaderText = " Drive ";
            this.lvDestination.Columns[0].Text = "Name";
            this.lvDestination.Columns[1].Text = "Model";
            this.lvDestination.Columns[2].Text = "Serial Number";
            this.lvDestination.Columns[3].Text = "Size";



            int systemDrive = GetDriveHavingSystemPartition();

            for (int i = 0; i < Initiate.AlHardDrives.Count; i++)
            {
                FullDriveInfo destinaiton = (FullDriveInfo)Initiate.AlHardDrives[i];
                if ((destinaiton.Model + " (" + destinaiton.SerialNumber + ")" != (sourceDriveInfo.Model + " (" + sourceDriveInfo.SerialNumber + ")")) &&
                    (long.Parse(destinaiton.Size) >= partitionSize * 512) && systemDrive != destinaiton.Index)
                {
                    ListViewItem item = this.lvDestination.Items.Add("Disk#" + destinaiton.Index, 1);
                    item.SubItems.Add(destinaiton.Model);
                    item.SubItems.Add(destinaiton.SerialNumber);
                    item.SubItems.Add(Initiate.SetSizeOfPartation(double.Parse(destinaiton.Size)));
                }
            }
        }

        
        /// <summary>
        /// Switches the range boxes to sector units and uses the fixed start and end values
        /// directly. The bounds are set before the values because assigning a Value outside
        /// Minimum..Maximum throws. Any exception is swallowed, and the boxes keep whatever had
        /// been set before it.
        /// </summary>
        public void rb_EditSector_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rb_EditSector.Checked)
            {
                try
                {
                    ES = EditSector.Sector;
                    num_DestinatonStart.Minimum = FixDStarting;
                    num_SourceStart.Minimum = FixSStarting;
                    num_SoruceEnd.Maximum = FixSEnding;
                    num_DestinationEnd.Maximum = FixDEnding;
                    // Keeping the source end at least one above the source start, and the start at
                    // least one below the end, means the source range always spans at least one
                    // unit.
                    num_SoruceEnd.Minimum = num_SourceStart.Minimum + 1;
                    num_SourceStart.Maximum = num_SoruceEnd.Maximum - 1;
                    // This maximum uses the box's current Value before that value is reset below.
                    // Example: value 0, source maximum 1000 and source minimum 0 give a maximum of
                    // 999.
                    num_DestinatonStart.Maximum = num_DestinatonStart.Value + (num_SoruceEnd.Maximum - num_SourceStart.Minimum) - 1;
                    num_DestinatonStart.Value = num_DestinatonStart.Minimum;
                    num_SourceStart.Value = num_SourceStart.Minimum;
                    num_SoruceEnd.Value = num_SoruceEnd.Maximum;
                    // The destination range is given the same length as the full source range.
                    // With the example above, start 0 plus (1000 − 0) gives an end of 1000.
                    num_DestinationEnd.Value = num_DestinatonStart.Value + (num_SoruceEnd.Maximum - num_SourceStart.Minimum);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same steps in megabytes: sectors × 512 / 1,048,576 with integer division. So 2048
        /// sectors make 1 MB, while 2047 sectors make 0.
        /// </summary>
        public void rb_EditMB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rb_EditMB.Checked)
            {
                try
                {
                    ES = EditSector.MB;
                    num_DestinatonStart.Minimum = FixDStarting * 512 / (1024 * 1024);
                    num_SourceStart.Minimum = FixSStarting * 512 / (1024 * 1024);
                    num_SoruceEnd.Maximum = FixSEnding * 512 / (1024 * 1024);
                    num_DestinationEnd.Maximum = FixDEnding * 512 / (1024 * 1024);
                    num_SoruceEnd.Minimum = num_SourceStart.Minimum + 1;
                    num_SourceStart.Maximum = num_SoruceEnd.Maximum - 1;
                    num_DestinatonStart.Maximum = num_DestinatonStart.Value + (num_SoruceEnd.Maximum - num_SourceStart.Minimum) - 1;
                    num_DestinatonStart.Value = num_DestinatonStart.Minimum;
                    num_SourceStart.Value = num_SourceStart.Minimum;
                    num_SoruceEnd.Value = num_SoruceEnd.Maximum;
                    num_DestinationEnd.Value = num_DestinatonStart.Value + (num_SoruceEnd.Maximum - num_SourceStart.Minimum);

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same steps in gigabytes, dividing by 1,073,741,824, so anything under 2,097,152 sectors
        /// becomes 0 GB. Unlike the sector and MB handlers, this one also sets the destination
        /// end's minimum to 1.
        /// </summary>
        public void rb_EditGB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rb_EditGB.Checked)
            {
                try
                {

                    ES = EditSector.GB;
                    num_DestinatonStart.Minimum = FixDStarting * 512 / (1024 * 1024 * 1024);
                    num_SourceStart.Minimum = FixSStarting * 512 / (1024 * 1024 * 1024);
                    num_SoruceEnd.Maximum = FixSEnding * 512 / (1024 * 1024 * 1024);
                    num_DestinationEnd.Maximum = FixDEnding * 512 / (1024 * 1024 * 1024);
                    num_SoruceEnd.Minimum = num_SourceStart.Minimum + 1;
                    num_SourceStart.Maximum = num_SoruceEnd.Maximum - 1;
                    num_DestinatonStart.Maximum = num_DestinatonStart.Value + (num_SoruceEnd.Maximum - num_SourceStart.Minimum) - 1;
                    num_DestinationEnd.Minimum = 1;
                    num_DestinatonStart.Value = num_DestinatonStart.Minimum;
                    num_SourceStart.Value = num_SourceStart.Minimum;
                    num_SoruceEnd.Value = num_SoruceEnd.Maximum;
                    num_DestinationEnd.Value = num_DestinatonStart.Value + (num_SoruceEnd.Maximum - num_SourceStart.Minimum);

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Copies the boxes into the clone state in sectors, whichever unit they show (an MB is
        /// 2048 sectors, a GB 2,097,152). Both Ending fields receive the length of the source range
        /// rather than an end position. For example, in sectors, start 100 and end 600 store 500 in
        /// both, and the destination end box is not read.
        /// </summary>
        private void SaveEditVal()
        {
            long unit = ES == EditSector.GB ? 2097152 : ES == EditSector.MB ? 2048 : 1;
            CloneState.CProgress.State.Destination.Starting = (long)(num_DestinatonStart.Value * unit);
            CloneState.CProgress.State.Destination.Ending = (long)((num_SoruceEnd.Value - num_SourceStart.Value) * unit);
            CloneState.CProgress.State.Source.Starting = (long)(num_SourceStart.Value * unit);
            CloneState.CProgress.State.Source.Ending = (long)((num_SoruceEnd.Value - num_SourceStart.Value) * unit);
        }

        /// <summary>
        /// With false, hides navigation and every edit/default pair, so the caller can show only
        /// the pair being edited. With true, shows them all again. Afterwards, the source pairs are
        /// hidden for image-file actions and the destination pair for FileImageFileBackup, whatever
        /// the argument.
        /// </summary>
        protected void GUiSettingForEdit(bool hideMode)
        {
            btnNext.Visible = hideMode;
            btnCancel.Visible = hideMode;
            btnBack.Visible = hideMode;

            btn_SStartEdit.Visible = hideMode;
            btn_SStartDefault.Visible = hideMode;

            btn_SEndEdit.Visible = hideMode;
            btn_SEndDefault.Visible = hideMode;

            btn_DStartEdit.Visible = hideMode;
            btn_DStartDefault.Visible = hideMode;
            switch (CloneState.CProgress.State.CCloningAction)
            {
                case CurrentCloningAction.DriveToFile:
                case CurrentCloningAction.PartitionToFile:
                case CurrentCloningAction.FileDrive:
                    btn_SStartEdit.Visible = false;
                    btn_SStartDefault.Visible = false;
                    btn_SEndEdit.Visible = false;
                    btn_SEndDefault.Visible = false;
                    break;
                case CurrentCloningAction.FileImageFileBackup:
                    btn_DStartEdit.Visible = false;
                    btn_DStartDefault.Visible = false;
                    break;
            }
            // Each call resets the destination start's maximum to FixDEnding in raw sector units,
            // whichever unit is selected.
            num_DestinatonStart.Maximum = FixDEnding;
        }

        /// <summary>
        /// One button switches between Edit and Save according to its caption, and both are refused
        /// while the source end is not above the start. Edit stores the current value in
        /// TempEditValue for Cancel, enables only the source start box and turns Default into
        /// Cancel. Save marks the range as changed, stores it and leaves edit mode.
        /// </summary>
        public void btn_SStartEdit_Click(object sender, System.EventArgs e)
        {
            if (num_SoruceEnd.Value <= num_SourceStart.Value)
                MessageBox.Show(this, "Ending position must be greater then Starting position", "Zalrenix Drive Clone", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                if (btn_SStartEdit.Text == "Save")
                {
                    // Except for FileImageFileBackup, the destination start follows the source
                    // start. Example: source start 2048 and end 10240 give destination start 2048
                    // and end 2048 + 8192 = 10240.
                    if (CloneState.CProgress.State.CCloningAction != CurrentCloningAction.FileImageFileBackup)
                        num_DestinatonStart.Value = num_SourceStart.Value;
                    // Set end offset
                    num_DestinationEnd.Value = num_DestinatonStart.Value + (num_SoruceEnd.Value - num_SourceStart.Value);
                    btn_SStartEdit.Text = "Edit";
                    btn_SStartDefault.Text = "Default";
                    CloneState.CProgress.State.CSectorRange = CurrentSectorRange.Changed;
                    SaveEditVal();
                    DisableAllEditControl();
                    GUiSettingForEdit(true);
                }
                else
                {
                    GUiSettingForEdit(false);
                    TempEditValue = num_SourceStart.Value;
                    num_SourceStart.Enabled = true;
                    btn_SStartEdit.Visible = true;
                    btn_SStartDefault.Visible = true;
                    btn_SStartEdit.Text = "Save";
                    btn_SStartDefault.Text = "Cancel";
                }
            }
        }

        public void btn_SStartDefault_Click(object sender, System.EventArgs e)
        {
            // With the caption Default, resets the source start to its minimum and recomputes the
            // destination end. With the caption Cancel, restores the value kept in TempEditValue
            // and leaves edit mode. SaveEditVal runs in both cases.
            if (btn_SStartDefault.Text == "Default")
            {
                num_SourceStart.Value = num_SourceStart.Minimum;
                // For FileDrive and PartitionToFile, only the destination start's minimum is
                // changed to 63, which also pulls a smaller current value up to 63. Other actions,
                // except FileImageFileBackup, reset the destination start to 0.
                if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.FileDrive || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.PartitionToFile)
                    num_DestinatonStart.Minimum = 63;
                else
                {
                    try
                    {
                        // Setting Value to 0 throws when 0 is below the box's Minimum, such as an
                        // MB or GB minimum above zero. The catch then leaves the destination start
                        // unchanged.
                        if (CloneState.CProgress.State.CCloningAction != CurrentCloningAction.FileImageFileBackup)
                            num_DestinatonStart.Value = 0;
                    }
                    catch
                    {
                    }
                }
                num_DestinationEnd.Value = num_DestinatonStart.Value + (num_SoruceEnd.Value - num_SourceStart.Value);
            }

            else
            {
                GUiSettingForEdit(true);
                num_SourceStart.Value = TempEditValue;
                DisableAllEditControl();
                btn_SStartEdit.Text = "Edit";
                btn_SStartDefault.Text = "Default";
            }
            SaveEditVal();
        }

        /// <summary>
        /// The same Edit/Save toggle for the source end, but the destination start is not moved.
        /// SaveEditVal also runs when entering edit mode, so the values as they stand are stored at
        /// that point too.
        /// </summary>
        public void btn_SEndEdit_Click(object sender, System.EventArgs e)
        {
            if (num_SoruceEnd.Value <= num_SourceStart.Value)
                MessageBox.Show(this, "Ending position must be grater then Starting position", "Zalrenix Drive Clone", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                if (btn_SEndEdit.Text == "Save")
                {
                    num_DestinationEnd.Value = num_DestinatonStart.Value + (num_SoruceEnd.Value - num_SourceStart.Value);
                    btn_SEndEdit.Text = "Edit";
                    btn_SEndDefault.Text = "Default";
                    CloneState.CProgress.State.CSectorRange = CurrentSectorRange.Changed;
                    DisableAllEditControl();
                    GUiSettingForEdit(true);
                }
                else
                {
                    GUiSettingForEdit(false);
                    TempEditValue = num_SoruceEnd.Value;
                    num_SoruceEnd.Enabled = true;
                    btn_SEndDefault.Visible = true;
                    btn_SEndEdit.Visible = true;
                    btn_SEndEdit.Text = "Save";
                    btn_SEndDefault.Text = "Cancel";
                }
                SaveEditVal();
            }
        }

        public void btn_SEndDefault_Click(object sender, System.EventArgs e)
        {
            // Default restores the source end to its maximum and keeps the destination range the
            // same length as the source range. Cancel restores TempEditValue and leaves edit mode.
            if (btn_SEndDefault.Text == "Default")
            {
                num_SoruceEnd.Value = num_SoruceEnd.Maximum;
                num_DestinationEnd.Value = num_DestinatonStart.Value + (num_SoruceEnd.Value - num_SourceStart.Value);
            }
            else
            {
                GUiSettingForEdit(true);
                num_SoruceEnd.Value = TempEditValue;
                DisableAllEditControl();
                btn_SEndEdit.Text = "Edit";
                btn_SEndDefault.Text = "Default";
            }
            SaveEditVal();
        }

        /// <summary>
        /// Besides the start/end check, this refuses when the destination start plus the source
        /// length would pass the destination end's maximum. Example: start 500, source length 1000
        /// and maximum 1200 give 1500 &gt; 1200, so the error is shown and nothing changes, even on
        /// Edit.
        /// </summary>
        public void btn_DStartEdit_Click(object sender, System.EventArgs e)
        {
            if (num_SoruceEnd.Value <= num_SourceStart.Value)
                MessageBox.Show(this, "Ending position must be grater then Starting position", "Zalrenix Drive Clone", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (num_DestinatonStart.Value + (num_SoruceEnd.Value - num_SourceStart.Value) > num_DestinationEnd.Maximum)
                MessageBox.Show(this, "There is not enough space remain for perform Cloning", "Zalrenix Drive Clone", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                if (btn_DStartEdit.Text == "Save")
                {
                    num_DestinationEnd.Value = num_DestinatonStart.Value + (num_SoruceEnd.Value - num_SourceStart.Value);
                    btn_DStartEdit.Text = "Edit";
                    btn_DStartDefault.Text = "Default";
                    CloneState.CProgress.State.CSectorRange = CurrentSectorRange.Changed;
                    DisableAllEditControl();
                    GUiSettingForEdit(true);
                }
                else
                {
                    GUiSettingForEdit(false);
                    TempEditValue = num_DestinatonStart.Value;
                    num_DestinatonStart.Enabled = true;
                    btn_DStartEdit.Visible = true;
                    btn_DStartDefault.Visible = true;
                    btn_DStartEdit.Text = "Save";
                    btn_DStartDefault.Text = "Cancel";
                }
                // As with the source end, SaveEditVal runs both when entering edit mode and on
                // Save.
                SaveEditVal();
            }
        }
    }
}
