/*
 * Runs the restore-from-image wizard as a chain of steps kept in CClonningStep, with shared
 * choices held in CloneState.CProgress. Each Next or Back click first moves the step through
 * StepNextRequest or StepBackRequest and then redraws the form through SetGUIValues. Both defer to
 * the ParentWizard versions for steps those handle, and add the file-specific routes here. Opening
 * an image reads its header and saved drive description, fills the tree and sets the restore
 * action. The two radio buttons switch that action and refill the destination list, and
 * PerformCloingTask starts a drive or partition restore once the PerformCloning step is reached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using GeekInitiate;
using GeekLogRpt;
using GeekDeleg;

namespace PellaVan
{
    /// <summary>
    /// Wizard form for the image-file source; it reuses the panels, buttons and lists declared by
    /// ParentWizard and adds only the two restore-type choices.
    /// </summary>
    public class File : ParentWizard
    {
        /// <summary>
        /// Picture and radio pairs on panel_SetType; checking a radio button sets the restore
        /// action.
        /// </summary>
        private PictureBox pb_FiletoPartition;
        private RadioButton rb_FiletoPartition;
        private PictureBox pb_FiletoDrive;
        private RadioButton rb_FiletoDrive;
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public File(Initiate tempobjInitiate)
            : base(tempobjInitiate)
        {
            // Controls must exist before SetGUIValues below picks and fills the panel for the
            // starting step.
            InitializeComponent();
            TempRpt = new ZalrenixReport();
            CurretnSouceType = CurrentSourceType.File;
            SetGUIValues();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The step moves first and the GUI is rebuilt for the new step, so the check below
            // sees the step just entered.
            StepNextRequest();
            SetGUIValues();
            if (CClonningStep == ClonningSteps.PerformCloning)
            {
                // Both buttons are hidden before the restore starts, so the step cannot be changed
                // while it runs.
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
        /// Always returns true, except in one case: base.StepNextRequest did not handle the step
        /// and the local switch has no case for it.
        /// </summary>
        protected bool StepNextRequest()
        {
            // Welcome and SelectImageFile are routed here without calling the base.
            if (CClonningStep == ClonningSteps.Welcome)
            {
                CClonningStep = ClonningSteps.SelectImageFile;
            }
            else if (CClonningStep == ClonningSteps.SelectImageFile)
            {
                // ImageToImage skips SetCloneType and goes straight to SelectDestination. Any
                // other action leaves the step unchanged and still returns true.
                switch (CloneState.CProgress.State.CCloningAction)
                {
                    case CurrentCloningAction.ImageToPartition: { CClonningStep = ClonningSteps.SetCloneType; return true; }
                    case CurrentCloningAction.ImageToDrive: { CClonningStep = ClonningSteps.SetCloneType; return true; }
                    case CurrentCloningAction.ImageToImage: { CClonningStep = ClonningSteps.SelectDestination; return true; }
                }
            }
            else
            {
                // The base gets the first chance. Only when it returns false does the switch below
                // pick the next step.
                if (!base.StepNextRequest())
                {
                    switch (CClonningStep)
                    {
                        case ClonningSteps.Confirmation:
                            switch (CloneState.CProgress.State.CCloningAction)
                            {
                                // For a partition restore, Confirmation leads straight to
                                // PerformCloning, passing over EditSector and Setting. Drive and
                                // image restores go through EditSector first.
                                case CurrentCloningAction.ImageToPartition: { CClonningStep = ClonningSteps.PerformCloning; return true; }
                                case CurrentCloningAction.ImageToImage: { CClonningStep = ClonningSteps.EditSector; return true; }
                                case CurrentCloningAction.ImageToDrive: { CClonningStep = ClonningSteps.EditSector; return true; }

                                default: { return true; }
                            }
                        case ClonningSteps.SelectImageFile: { CClonningStep = ClonningSteps.SetCloneType; return true; }
                        // EditSector always leads to Setting.
                        case ClonningSteps.EditSector: { CClonningStep = ClonningSteps.Setting; return true; }
                        case ClonningSteps.SelectDestination:
                        case ClonningSteps.SelectDestinationAsFile:
                            {
                                // For a drive or partition restore, Next from a destination step
                                // returns to SetCloneType. For ImageToImage the step is left as it
                                // is.
                                if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToDrive || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToPartition)
                                    CClonningStep = ClonningSteps.SetCloneType;
                                return true;
                            }
                        default: { return false; }
                    }
                }
                else if (CClonningStep == ClonningSteps.Setting)
                    CClonningStep = ClonningSteps.PerformCloning;
            }
            return true;

        }
        /// <summary>
        /// The two ifs run before the switch, so the switch sees the already-moved step. From
        /// SetCloneType with ImageToImage, for example, the step becomes SelectImageFile and then
        /// Welcome, two steps back.
        /// </summary>
        protected bool StepBackRequest()
        {
            if (CClonningStep == ClonningSteps.SetCloneType)
            {
                CClonningStep = ClonningSteps.SelectImageFile;
            }
            else if (CClonningStep == ClonningSteps.SelectImageFile)
            {
                CClonningStep = ClonningSteps.Welcome;
            }
            // Every case returns before the base call. Only steps matched by no case, including
            // Welcome reached from SelectImageFile, go on to base.StepBackRequest.
            switch (CClonningStep)
            {
                case ClonningSteps.SelectImageFile:
                    {
                        if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToImage)
                            CClonningStep = ClonningSteps.Welcome;
                        return true;
                    }
                case ClonningSteps.EditSector: { CClonningStep = ClonningSteps.Confirmation; return true; }
                case ClonningSteps.Setting:
                    {
                        switch (CloneState.CProgress.State.CCloningAction)
                        {
                            case CurrentCloningAction.ImageToImage: { CClonningStep = ClonningSteps.EditSector; return true; }
                            case CurrentCloningAction.ImageToDrive: { CClonningStep = ClonningSteps.EditSector; return true; }
                            // Mirrors the forward route: a partition restore has no EditSector
                            // step, so Back from Setting goes to Confirmation.
                            case CurrentCloningAction.ImageToPartition: { CClonningStep = ClonningSteps.Confirmation; return true; }
                            default: { return true; }
                        }

                    }
                case ClonningSteps.SelectDestination:
                    {
                        switch (CloneState.CProgress.State.CCloningAction)
                        {
                            case CurrentCloningAction.ImageToImage: { CClonningStep = ClonningSteps.SelectImageFile; return true; }
                            case CurrentCloningAction.ImageToDrive: { CClonningStep = ClonningSteps.SetCloneType; return true; }
                            case CurrentCloningAction.ImageToPartition: { CClonningStep = ClonningSteps.SetCloneType; return true; }
                            default: { return true; }
                        }
                    }
            }
            // Always reports success, whatever the base returned.
            base.StepBackRequest();
            return true;
        }
        /// <summary>
        /// Clears the current panel first. The base then lays out the steps it knows, and this
        /// method adds the file-specific texts. If the base returns false, only SelectImageFile is
        /// drawn here; every other step returns false.
        /// </summary>
        protected bool SetGUIValues()
        {
            RemoveAllUseLessControl();
            if (!base.SetGUIValues())
            {
                switch (CClonningStep)
                {
                    case ClonningSteps.SelectImageFile:
                        {
                            StepHeaderInfo.Text = "Please select an image file from disk using browse option";
                            // The file-selection panel is added only here, so it appears only on
                            // SelectImageFile.
                            this.Controls.Add(panel_SelectFile);
                            btnBack.Enabled = true;
                            btnNext.Enabled = true;
                            return true;
                        }
                }
                return false;
            }
            switch (CClonningStep)
            {
                case ClonningSteps.Welcome: { StepHeaderInfo.Text = " Welcome to Zalrenix Image Clone Wizard "; break; }
                case ClonningSteps.SelectImageFile: { break; }
                case ClonningSteps.SelectDestination:
                    {
                        StepHeaderInfo.Text = " Select the destination, where you want to restore Image ";
                        if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToPartition)
                            lbDestinationInfo.Text = "Select destination Partition from the list given below. You will only see the Partitions which are equal or greater in size than the source Partition.";
                        else if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToDrive || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToImage)
                            lbDestinationInfo.Text = "Select destination Drive from the list given below. You will only see the Drives which are equal or greater in size than the Image file source Drive.";
                        // Each action fills its own destination list, then returns early.
                        // ImageToImage and ImageToDrive both use SourceTotalSector from the image
                        // header, but through different fill methods.
                        switch (CloneState.CProgress.State.CCloningAction)
                        {
                            case CurrentCloningAction.ImageToImage: { FillDriveList(PerformCloning.ObjImageFileStr.SourceTotalSector); return true; }
                            case CurrentCloningAction.ImageToPartition: { FillPartitionList(); return true; }
                            case CurrentCloningAction.ImageToDrive: { FillDriveListForPartitionClon(PerformCloning.ObjImageFileStr.SourceTotalSector); return true; }
                        }
                        break;
                    }
                case ClonningSteps.Confirmation:
                    {
                        StepHeaderInfo.Text = " Make sure the information is correct to move forward ";
                        if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToPartition)
                            label_Step3Inforation.Text = "File clone information review. Verify the information given below to proceed." +
                               "If you want to change the partition then click on Step Back button to make changes.";
                        else if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToDrive || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToImage)
                            label_Step3Inforation.Text = "File clone information review. Verify the information given below to proceed." +
                                "If you want to change the drive then click on Step Back button to make changes.";
                        break;
                    }
                case ClonningSteps.EditSector:
                    {
                        // The four source edit and default buttons are hidden on every visit to
                        // EditSector.
                        btn_SStartEdit.Visible = false;
                        btn_SEndEdit.Visible = false;
                        btn_SStartDefault.Visible = false;
                        btn_SEndDefault.Visible = false;
                        label_EditSectorInfo.Text = "Specify the range of your drive from where you want to start cloning." +
                            " If you want to clone from starting position of your drive then leave this step as it is, and click next.";
                        break;
                    }
                case ClonningSteps.PerformCloning: { StepHeaderInfo.Text = " Zalrenix Image Restore in process "; break; }
                case ClonningSteps.SelectDestinationAsFile: { break; }
                case ClonningSteps.RemoveDestPartition: { break; }
                case ClonningSteps.CloningOption: { break; }
                case ClonningSteps.PostCloneInfo: { break; }
            }
            return true;
        }
        /// <summary>
        /// Checks that the eight description strings match what is stored in CloneState.CProgress
        /// for the current action, and returns false for any other action. Drive sizes are compared
        /// after formatting through Initiate.SetSizeOfPartation, partition sizes as the byte count
        /// the report stores. Double.Parse throws if a stored Size is not a number in the current
        /// culture.
        /// </summary>
        protected override bool IsValid(string sourceSerialNumber, string sourceModelNumber, string sourceName, string sourceSize,
                string destinatinSerialNumber, string destinatinModelNumber, string destinatinName, string destinatinSize)
        {
            if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToImage)
            {
                if (IsSameDrive(CloneState.CProgress.SourceDriveInfo, sourceSerialNumber, sourceModelNumber, sourceName, sourceSize) &&
                       IsSameDrive(CloneState.CProgress.DestinationDriveInfo, destinatinSerialNumber, destinatinModelNumber, destinatinName, destinatinSize)
                       ) return true;
                else return false;
            }
            else if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToPartition)
            {

                // For a partition restore, the serial and model slots carry the start sector and
                // the "Disk# " parent name. Only these fields and the source size are compared;
                // sourceName, destinatinName and destinatinSize are ignored.
                if ((CloneState.CProgress.SourcePartitionInformation.StartSector.ToString() == sourceSerialNumber) &&
                      ("Disk# " + CloneState.CProgress.SourcePartitionInformation.ParentDrive == sourceModelNumber) &&
                      CloneState.CProgress.SourcePartitionInformation.PartitionSize == sourceSize &&
                      (CloneState.CProgress.DestinationPartitionInformation.StartSector.ToString() == destinatinSerialNumber) &&
                      ("Disk# " + CloneState.CProgress.DestinationPartitionInformation.ParentDrive == destinatinModelNumber)

                      )
                    return true;
                else return false;
            }
            else if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToDrive)
            {
                if ((CloneState.CProgress.SourcePartitionInformation.StartSector.ToString() == sourceSerialNumber) &&
                       ("Disk# " + CloneState.CProgress.SourcePartitionInformation.ParentDrive == sourceModelNumber) &&
                       (CloneState.CProgress.SourcePartitionInformation.CureentPartitionName == sourceName) &&
                       CloneState.CProgress.SourcePartitionInformation.PartitionSize == sourceSize &&
                       IsSameDrive(CloneState.CProgress.DestinationDriveInfo, destinatinSerialNumber, destinatinModelNumber, destinatinName, destinatinSize)
                       )
                    return true;
                else return false;
            }
            return false;
        }
        /// <summary>
        /// Loads a chosen image. Any exception in this block, such as a read or parse failure, is
        /// caught and reported only by the message box, after the image file is closed. Any state
        /// already changed before the failure stays changed.
        /// </summary>
        public void bt_OpenImageFile_Click(object sender, EventArgs e)
        {
            SectorReader sctrRdr = null;
            try
            {
                if (Dlg_OpenImgFile.ShowDialog() == DialogResult.OK)
                {
                    // A new image clears the old tree and any chosen destination, so a destination
                    // picked for another image cannot carry over.
                    tree.Nodes.Clear();
                    IsDestinationSelected = false;
                    tb_SelectedRestorImageFileLocation.Text = "";
                    tb_SelectedRestorImageFileLocation.Text = Dlg_OpenImgFile.FileName;
                    ImageFilePath = Dlg_OpenImgFile.FileName;
                    sctrRdr = new SectorReader(ImageFilePath);
                    // The header comes from the first 512 bytes at sector 0. Its SourceStructSize
                    // then sets how much to read from sector 1 for the saved drive and partition
                    // description.
                    PerformCloning.ObjImageFileStr = ByteArrayToStructure(sctrRdr.ReadSector(0, 512));
                    byte[] driveInfoBuffer = sctrRdr.ReadSector(1, PerformCloning.ObjImageFileStr.SourceStructSize);
                    GetFullDriveInfoForFile imageDriveInfo = GetFullDriveInfoForFile(driveInfoBuffer);
                    sctrRdr.Dispose();
                    TreeNode parent = new TreeNode("Zalrenix Drive Image");
                    // The tree has three levels: a root node, one node for the source drive shown
                    // as model[serial], and one node per saved partition using image index 2.
                    parent.Nodes.Add(imageDriveInfo.SaveDriveInfo.SelectedDriveInfo.Model + "[" + imageDriveInfo.SaveDriveInfo.SelectedDriveInfo.SerialNumber + "]");

                    for (int ICounter = 0; ICounter < imageDriveInfo.LogicalDrive.Length; ICounter++)
                        parent.Nodes[0].Nodes.Add(imageDriveInfo.LogicalDrive[ICounter].CureentPartitionName, imageDriveInfo.LogicalDrive[ICounter].CureentPartitionName, 2);

                    tree.Nodes.Add(parent);
                    // The action that made the image picks the restore action. A drive image
                    // becomes ImageToImage. A partition image becomes ImageToPartition, with its
                    // first saved partition as the source. For any other saved action the tree is
                    // filled but the action is not changed.
                    if (imageDriveInfo.SaveDriveInfo.CCloningAction == CurrentCloningAction.DriveToImage)
                    {
                        CloneState.CProgress.SourceDriveInfo = imageDriveInfo.SaveDriveInfo.SelectedDriveInfo;
                        CurretnSouceType = CurrentSourceType.File;

                        CloneState.CProgress.State.CCloningAction = CurrentCloningAction.ImageToImage;
                        LastCloingAction = imageDriveInfo.SaveDriveInfo.CCloningAction;
                        FillDriveList(PerformCloning.ObjImageFileStr.SourceTotalSector);
                    }
                    else if (imageDriveInfo.SaveDriveInfo.CCloningAction == CurrentCloningAction.PartitionToImage)
                    {
                        CloneState.CProgress.SourcePartitionInformation = imageDriveInfo.LogicalDrive[0];
                        CloneState.CProgress.SourceDriveInfo = imageDriveInfo.SaveDriveInfo.SelectedDriveInfo;
                        CurretnSouceType = CurrentSourceType.File;
                        CloneState.CProgress.State.CCloningAction = CurrentCloningAction.ImageToPartition;
                        LastCloingAction = imageDriveInfo.SaveDriveInfo.CCloningAction;
                        // rb_FiletoPartition starts checked, and CheckedChanged fires only when
                        // the value changes. So this line re-runs the partition handler only if
                        // the user had picked drive restore earlier.
                        rb_FiletoPartition.Checked = true;
                        FillDriveListForPartitionClon(PerformCloning.ObjImageFileStr.SourceTotalSector);
                    }
                    // The same value is set again in PerformCloingTask.
                    CloneState.CProgress.State.Source.Starting = 63;
                    tree.Nodes[0].ExpandAll();
                }
            }
            catch
            {
                if (sctrRdr != null)
                    sctrRdr.Dispose();
                MessageBox.Show("Zalrenix Drive Clone is unable to open Image file ");
            }

        }
        /// <summary>
        /// Creates a fresh PerformCloning for every run. ImageToImage and ImageToDrive both restore
        /// the whole image to the destination disk index. ImageToPartition passes the parent drive
        /// of the chosen destination partition. Any other action starts nothing.
        /// </summary>
        protected override void PerformCloingTask()
        {
            PCloning = new PerformCloning();
            // Set again here so the restore always starts from this value, whatever happened to it
            // after the image was loaded.
            CloneState.CProgress.State.Source.Starting = 63;
            switch (CloneState.CProgress.State.CCloningAction)
            {
                case CurrentCloningAction.ImageToImage: 
                case CurrentCloningAction.ImageToDrive:     
                {
                    PCloning.PerformDriveCloning(ImageFilePath, CloneState.CProgress.DestinationDriveInfo.Index.ToString());
                    break; 
                }
                case CurrentCloningAction.ImageToPartition: 
                {
                    PCloning.PerformPartationCloning(ImageFilePath, CloneState.CProgress.DestinationPartitionInformation.ParentDrive.ToString()); 
                    break; 
                }  

            }
        }
        /// <summary>
        /// CheckedChanged fires on both the radio button being checked and the one being unchecked.
        /// The Checked test means only the newly chosen option acts, and it clears the previous
        /// destination choice.
        /// </summary>
        private void rb_FiletoPartition_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_FiletoPartition.Checked)
            {
                CloneState.CProgress.State.CCloningAction = CurrentCloningAction.ImageToPartition;
                IsDestinationSelected = false;
                FillPartitionList();
            }
        }

        private void rb_FiletoDrive_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_FiletoDrive.Checked)
            {
                CloneState.CProgress.State.CCloningAction = CurrentCloningAction.ImageToDrive;
                IsDestinationSelected = false;
                // Drive restore uses the partition-clone drive list, sized by SourceTotalSector
                // from the loaded image header.
                FillDriveListForPartitionClon(PerformCloning.ObjImageFileStr.SourceTotalSector);
            }
        }
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call; the base Dispose always
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. Besides positions and texts, it adds the two restore-type radio buttons
        /// to panel_SetType, wires the button and radio events, and leaves rb_FiletoPartition
        /// checked, so partition restore is the initial choice. Layout is suspended for all panels
        /// at the start and resumed at the end, so the many SetChildIndex calls are applied in one
        /// pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(File));
            this.pb_FiletoPartition = new System.Windows.Forms.PictureBox();
            this.rb_FiletoPartition = new System.Windows.Forms.RadioButton();
            this.pb_FiletoDrive = new System.Windows.Forms.PictureBox();
            this.rb_FiletoDrive = new System.Windows.Forms.RadioButton();
            this.panel_Welcome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWelcom)).BeginInit();
            this.panel_SetType.SuspendLayout();
            this.panel_Destination.SuspendLayout();
            this.panel_Conformation.SuspendLayout();
            this.panel_Setting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            this.panel_CloningProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDestination)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.panel_EditSector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_DestinationEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_DestinatonStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SoruceEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SourceStart)).BeginInit();
            this.panel_SelectFile.SuspendLayout();
            this.panel_CloneType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FiletoPartition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FiletoDrive)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Welcome
            // 
            this.panel_Welcome.Controls.SetChildIndex(this.lbWelcomeInfo, 0);
            this.panel_Welcome.Controls.SetChildIndex(this.pbWelcom, 0);
            // 
            // pbWelcom
            // 
            this.pbWelcom.BackgroundImage = global::PellaVan.Properties.Resources.save_fine_page;
            this.pbWelcom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbWelcom.Location = new System.Drawing.Point(61, 51);
            this.pbWelcom.Size = new System.Drawing.Size(37, 47);
            // 
            // lbWelcomeInfo
            // 
            this.lbWelcomeInfo.Location = new System.Drawing.Point(134, 61);
            this.lbWelcomeInfo.Text = "The Wizard will help you in image restoring. Click on \"Step Next\" to continue.";
            // 
            // btnBack
            // 
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // label_Step8_info
            // 
            this.label_Step8_info.Size = new System.Drawing.Size(368, 13);
            this.label_Step8_info.Text = "Select one of the following options for partition image restoring";
            // 
            // panel_SetType
            // 
            this.panel_SetType.Controls.Add(this.pb_FiletoPartition);
            this.panel_SetType.Controls.Add(this.rb_FiletoPartition);
            this.panel_SetType.Controls.Add(this.pb_FiletoDrive);
            this.panel_SetType.Controls.Add(this.rb_FiletoDrive);
            this.panel_SetType.Controls.SetChildIndex(this.label_Step8_info, 0);
            this.panel_SetType.Controls.SetChildIndex(this.rb_FiletoDrive, 0);
            this.panel_SetType.Controls.SetChildIndex(this.pb_FiletoDrive, 0);
            this.panel_SetType.Controls.SetChildIndex(this.rb_FiletoPartition, 0);
            this.panel_SetType.Controls.SetChildIndex(this.pb_FiletoPartition, 0);
            // 
            // panel_Destination
            // 
            this.panel_Destination.BackgroundImage = global::PellaVan.Properties.Resources.Panel_Background;
            // 
            // panel_Setting
            // 
            this.panel_Setting.Controls.SetChildIndex(this.panel_CloneType, 0);
            // 
            // pbDestination
            // 
            this.pbDestination.BackgroundImage = global::PellaVan.Properties.Resources.pictureBox_Step3_Image;
            this.pbDestination.Location = new System.Drawing.Point(8, 5);
            this.pbDestination.Size = new System.Drawing.Size(45, 44);
            // 
            // lbDestinationInfo
            // 
            this.lbDestinationInfo.Location = new System.Drawing.Point(56, 10);
            this.lbDestinationInfo.Size = new System.Drawing.Size(538, 34);
            this.lbDestinationInfo.Text = "Select destination Drive from the list given below. You will only see the Drive " +
                " which is equal or greater in size than the source Drive.";
            // 
            // ListImage
            // 
            this.ListImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ListImage.ImageStream")));
            this.ListImage.Images.SetKeyName(0, "");
            this.ListImage.Images.SetKeyName(1, "");
            // 
            // StepHeaderInfo
            // 
            this.StepHeaderInfo.Text = "Welcome to Zalrenix Restore Image Wizard! ";
            // 
            // SetpHeaderText
            // 
            this.SetpHeaderText.Size = new System.Drawing.Size(184, 13);
            this.SetpHeaderText.Text = "Zalrenix Restore Image";
            // 
            // label_WindowCaption
            // 
            this.label_WindowCaption.Size = new System.Drawing.Size(231, 13);
            this.label_WindowCaption.Text = "Zalrenix Image Cloning Wizard";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.Images.SetKeyName(0, "Drive.png");
            this.imageList1.Images.SetKeyName(1, "Untitled-2.png");
            // 
            // textBox_OpenSavedReportLocation
            // 
            this.textBox_OpenSavedReportLocation.Text = "C:\\Program Files\\Microsoft Visual Studio 8\\Common7\\IDE\\\\Report\\GekRpt0.glf";
            // 
            // panel_EditSector
            // 
            this.panel_EditSector.Controls.SetChildIndex(this.label_ESOption, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.label_ESStart, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.rb_EditGB, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.rb_EditSector, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.label_ESEnd, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.num_SourceStart, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.num_SoruceEnd, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.btn_SStartDefault, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.pictureBox14, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.pictureBox15, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.label9, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.label6, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.num_DestinatonStart, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.num_DestinationEnd, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.rb_EditMB, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.label_EditSectorInfo, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.btn_SStartEdit, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.btn_SEndDefault, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.btn_SEndEdit, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.btn_DStartDefault, 0);
            this.panel_EditSector.Controls.SetChildIndex(this.btn_DStartEdit, 0);
            // 
            // tree
            // 
            this.tree.LineColor = System.Drawing.Color.Black;
            // 
            // bt_OpenImageFile
            // 
            this.bt_OpenImageFile.Click += new System.EventHandler(this.bt_OpenImageFile_Click);
            // 
            // panel_CloneType
            // 
            this.panel_CloneType.Controls.SetChildIndex(this.rb_Default, 0);
            this.panel_CloneType.Controls.SetChildIndex(this.comboBox_ReadAttemps, 0);
            this.panel_CloneType.Controls.SetChildIndex(this.rb_Simple, 0);
            this.panel_CloneType.Controls.SetChildIndex(this.cb_Default, 0);
            this.panel_CloneType.Controls.SetChildIndex(this.cb_Simple, 0);
            // 
            // pb_FiletoPartition
            // 
            this.pb_FiletoPartition.BackColor = System.Drawing.Color.Transparent;
            this.pb_FiletoPartition.BackgroundImage = global::PellaVan.Properties.Resources.FileToPartiton;
            this.pb_FiletoPartition.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_FiletoPartition.Location = new System.Drawing.Point(144, 56);
            this.pb_FiletoPartition.Name = "pb_FiletoPartition";
            this.pb_FiletoPartition.Size = new System.Drawing.Size(57, 53);
            this.pb_FiletoPartition.TabIndex = 35;
            this.pb_FiletoPartition.TabStop = false;
            // 
            // rb_FiletoPartition
            // 
            this.rb_FiletoPartition.AutoSize = true;
            this.rb_FiletoPartition.BackColor = System.Drawing.Color.Transparent;
            this.rb_FiletoPartition.Checked = true;
            this.rb_FiletoPartition.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_FiletoPartition.Location = new System.Drawing.Point(224, 74);
            this.rb_FiletoPartition.Name = "rb_FiletoPartition";
            this.rb_FiletoPartition.Size = new System.Drawing.Size(157, 17);
            this.rb_FiletoPartition.TabIndex = 34;
            this.rb_FiletoPartition.TabStop = true;
            this.rb_FiletoPartition.Text = "File to Partition Cloning";
            this.rb_FiletoPartition.UseVisualStyleBackColor = false;
            this.rb_FiletoPartition.CheckedChanged += new System.EventHandler(this.rb_FiletoPartition_CheckedChanged);
            // 
            // pb_FiletoDrive
            // 
            this.pb_FiletoDrive.BackColor = System.Drawing.Color.Transparent;
            this.pb_FiletoDrive.BackgroundImage = global::PellaVan.Properties.Resources.FileToDrive;
            this.pb_FiletoDrive.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_FiletoDrive.Location = new System.Drawing.Point(144, 120);
            this.pb_FiletoDrive.Name = "pb_FiletoDrive";
            this.pb_FiletoDrive.Size = new System.Drawing.Size(57, 53);
            this.pb_FiletoDrive.TabIndex = 33;
            this.pb_FiletoDrive.TabStop = false;
            // 
            // rb_FiletoDrive
            // 
            this.rb_FiletoDrive.AutoSize = true;
            this.rb_FiletoDrive.BackColor = System.Drawing.Color.Transparent;
            this.rb_FiletoDrive.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_FiletoDrive.Location = new System.Drawing.Point(224, 138);
            this.rb_FiletoDrive.Name = "rb_FiletoDrive";
            this.rb_FiletoDrive.Size = new System.Drawing.Size(141, 17);
            this.rb_FiletoDrive.TabIndex = 32;
            this.rb_FiletoDrive.Text = "File to Drive Cloning";
            this.rb_FiletoDrive.UseVisualStyleBackColor = false;
            this.rb_FiletoDrive.CheckedChanged += new System.EventHandler(this.rb_FiletoDrive_CheckedChanged);
            // 
            // File
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(690, 497);
            this.Name = "File";
            this.Controls.SetChildIndex(this.btnBack, 0);
            this.Controls.SetChildIndex(this.btnNext, 0);
            this.Controls.SetChildIndex(this.SetpHeaderText, 0);
            this.Controls.SetChildIndex(this.StepHeaderInfo, 0);
            this.Controls.SetChildIndex(this.label_WindowCaption, 0);
            this.panel_Welcome.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbWelcom)).EndInit();
            this.panel_SetType.ResumeLayout(false);
            this.panel_SetType.PerformLayout();
            this.panel_Destination.ResumeLayout(false);
            this.panel_Conformation.ResumeLayout(false);
            this.panel_Conformation.PerformLayout();
            this.panel_Setting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            this.panel_CloningProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDestination)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.panel_EditSector.ResumeLayout(false);
            this.panel_EditSector.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_DestinationEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_DestinatonStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SoruceEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SourceStart)).EndInit();
            this.panel_SelectFile.ResumeLayout(false);
            this.panel_SelectFile.PerformLayout();
            this.panel_CloneType.ResumeLayout(false);
            this.panel_CloneType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FiletoPartition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FiletoDrive)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
