namespace RawRecoveryWizard
{
    partial class RecoveryWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label_WindowCaption;
        private System.Windows.Forms.Label StepHeaderInfo;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel_Welcome;
        private System.Windows.Forms.Label lbWelcomeInfo;
        private System.Windows.Forms.Button btnLoadResults_Welcome;
        private System.Windows.Forms.Panel panel_Source;
        private System.Windows.Forms.Label lbSourceInfo;
        private System.Windows.Forms.TreeView treeView_Source;
        private System.Windows.Forms.Panel panel_FileTypes;
        private System.Windows.Forms.Label lbFileTypesInfo;
        private System.Windows.Forms.Button btnSelectFileTypes;
        private System.Windows.Forms.Button btnCustomTypes;
        private System.Windows.Forms.ListBox listBox_SelectedTypes;
        private System.Windows.Forms.Panel panel_Search;
        private System.Windows.Forms.Label lbSearchInfo;
        private System.Windows.Forms.Panel panel_Results;
        private System.Windows.Forms.TreeView treeView_Results;
        private System.Windows.Forms.ListView listView_Results;
        private System.Windows.Forms.ColumnHeader columnHeader_Name;
        private System.Windows.Forms.ColumnHeader columnHeader_Type;
        private System.Windows.Forms.ColumnHeader columnHeader_Start;
        private System.Windows.Forms.ColumnHeader columnHeader_End;
        private System.Windows.Forms.ColumnHeader columnHeader_Size;
        private System.Windows.Forms.Label label_Totals;
        private System.Windows.Forms.Label label_Checked;
        private System.Windows.Forms.Button btnRecover;
        private System.Windows.Forms.Button btnSaveResults;
        private System.Windows.Forms.Button btnLoadResults;
        private System.Windows.Forms.ImageList imageList_FileTypes;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoveryWizard));
            this.label_WindowCaption = new System.Windows.Forms.Label();
            this.StepHeaderInfo = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel_Welcome = new System.Windows.Forms.Panel();
            this.lbWelcomeInfo = new System.Windows.Forms.Label();
            this.btnLoadResults_Welcome = new System.Windows.Forms.Button();
            this.panel_Source = new System.Windows.Forms.Panel();
            this.lbSourceInfo = new System.Windows.Forms.Label();
            this.treeView_Source = new System.Windows.Forms.TreeView();
            this.panel_FileTypes = new System.Windows.Forms.Panel();
            this.lbFileTypesInfo = new System.Windows.Forms.Label();
            this.btnSelectFileTypes = new System.Windows.Forms.Button();
            this.btnCustomTypes = new System.Windows.Forms.Button();
            this.listBox_SelectedTypes = new System.Windows.Forms.ListBox();
            this.panel_Search = new System.Windows.Forms.Panel();
            this.lbSearchInfo = new System.Windows.Forms.Label();
            this.panel_Results = new System.Windows.Forms.Panel();
            this.treeView_Results = new System.Windows.Forms.TreeView();
            this.listView_Results = new System.Windows.Forms.ListView();
            this.columnHeader_Name = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader_Type = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader_Start = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader_End = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader_Size = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label_Totals = new System.Windows.Forms.Label();
            this.label_Checked = new System.Windows.Forms.Label();
            this.btnRecover = new System.Windows.Forms.Button();
            this.btnSaveResults = new System.Windows.Forms.Button();
            this.btnLoadResults = new System.Windows.Forms.Button();
            this.imageList_FileTypes = new System.Windows.Forms.ImageList(this.components);
            this.panel_Welcome.SuspendLayout();
            this.panel_Source.SuspendLayout();
            this.panel_FileTypes.SuspendLayout();
            this.panel_Search.SuspendLayout();
            this.panel_Results.SuspendLayout();
            this.SuspendLayout();
            //
            // label_WindowCaption
            //
            this.label_WindowCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(138)))), ((int)(((byte)(200)))));
            this.label_WindowCaption.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_WindowCaption.ForeColor = System.Drawing.Color.White;
            this.label_WindowCaption.Location = new System.Drawing.Point(0, 0);
            this.label_WindowCaption.Name = "label_WindowCaption";
            this.label_WindowCaption.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.label_WindowCaption.Size = new System.Drawing.Size(690, 44);
            this.label_WindowCaption.TabIndex = 0;
            this.label_WindowCaption.Text = "Raw File Recovery Wizard";
            this.label_WindowCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // StepHeaderInfo
            //
            this.StepHeaderInfo.BackColor = System.Drawing.Color.Transparent;
            this.StepHeaderInfo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StepHeaderInfo.Location = new System.Drawing.Point(16, 54);
            this.StepHeaderInfo.Name = "StepHeaderInfo";
            this.StepHeaderInfo.Size = new System.Drawing.Size(660, 16);
            this.StepHeaderInfo.TabIndex = 1;
            this.StepHeaderInfo.Text = "Welcome to the Raw File Recovery Wizard";
            //
            // btnBack
            //
            this.btnBack.Location = new System.Drawing.Point(402, 458);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(88, 28);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "Step Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            //
            // btnNext
            //
            this.btnNext.Location = new System.Drawing.Point(496, 458);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(88, 28);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "Step Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(590, 458);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // panel_Welcome
            //
            this.panel_Welcome.BackColor = System.Drawing.Color.Transparent;
            this.panel_Welcome.Controls.Add(this.lbWelcomeInfo);
            this.panel_Welcome.Controls.Add(this.btnLoadResults_Welcome);
            this.panel_Welcome.Location = new System.Drawing.Point(0, 76);
            this.panel_Welcome.Name = "panel_Welcome";
            this.panel_Welcome.Size = new System.Drawing.Size(690, 372);
            this.panel_Welcome.TabIndex = 5;
            //
            // lbWelcomeInfo
            //
            this.lbWelcomeInfo.Location = new System.Drawing.Point(20, 12);
            this.lbWelcomeInfo.Name = "lbWelcomeInfo";
            this.lbWelcomeInfo.Size = new System.Drawing.Size(650, 200);
            this.lbWelcomeInfo.TabIndex = 0;
            this.lbWelcomeInfo.Text = "This wizard searches every sector of a drive or of one of its partitions for the headers of the file types you choose, and lists the files it finds.\r\n\r\nIt finds files whose file system entries are gone, such as files on a formatted or damaged partition.\r\n\r\nPress Step Next to choose the drive or partition to search, or Load Results to open the saved results of an earlier search.";
            //
            // btnLoadResults_Welcome
            //
            this.btnLoadResults_Welcome.Location = new System.Drawing.Point(20, 220);
            this.btnLoadResults_Welcome.Name = "btnLoadResults_Welcome";
            this.btnLoadResults_Welcome.Size = new System.Drawing.Size(160, 28);
            this.btnLoadResults_Welcome.TabIndex = 1;
            this.btnLoadResults_Welcome.Text = "Load Results...";
            this.btnLoadResults_Welcome.UseVisualStyleBackColor = true;
            this.btnLoadResults_Welcome.Click += new System.EventHandler(this.btnLoadResults_Click);
            //
            // panel_Source
            //
            this.panel_Source.BackColor = System.Drawing.Color.Transparent;
            this.panel_Source.Controls.Add(this.lbSourceInfo);
            this.panel_Source.Controls.Add(this.treeView_Source);
            this.panel_Source.Location = new System.Drawing.Point(0, 76);
            this.panel_Source.Name = "panel_Source";
            this.panel_Source.Size = new System.Drawing.Size(690, 372);
            this.panel_Source.TabIndex = 6;
            //
            // lbSourceInfo
            //
            this.lbSourceInfo.Location = new System.Drawing.Point(20, 8);
            this.lbSourceInfo.Name = "lbSourceInfo";
            this.lbSourceInfo.Size = new System.Drawing.Size(650, 32);
            this.lbSourceInfo.TabIndex = 0;
            this.lbSourceInfo.Text = "Select a drive to search all of it, or one of its partitions to search only that partition.";
            //
            // treeView_Source
            //
            this.treeView_Source.HideSelection = false;
            this.treeView_Source.Location = new System.Drawing.Point(20, 44);
            this.treeView_Source.Name = "treeView_Source";
            this.treeView_Source.Size = new System.Drawing.Size(650, 316);
            this.treeView_Source.TabIndex = 1;
            this.treeView_Source.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Source_AfterSelect);
            //
            // panel_FileTypes
            //
            this.panel_FileTypes.BackColor = System.Drawing.Color.Transparent;
            this.panel_FileTypes.Controls.Add(this.lbFileTypesInfo);
            this.panel_FileTypes.Controls.Add(this.btnSelectFileTypes);
            this.panel_FileTypes.Controls.Add(this.btnCustomTypes);
            this.panel_FileTypes.Controls.Add(this.listBox_SelectedTypes);
            this.panel_FileTypes.Location = new System.Drawing.Point(0, 76);
            this.panel_FileTypes.Name = "panel_FileTypes";
            this.panel_FileTypes.Size = new System.Drawing.Size(690, 372);
            this.panel_FileTypes.TabIndex = 7;
            //
            // lbFileTypesInfo
            //
            this.lbFileTypesInfo.Location = new System.Drawing.Point(20, 8);
            this.lbFileTypesInfo.Name = "lbFileTypesInfo";
            this.lbFileTypesInfo.Size = new System.Drawing.Size(650, 32);
            this.lbFileTypesInfo.TabIndex = 0;
            this.lbFileTypesInfo.Text = "Choose the file types to search for. The types chosen are listed below.";
            //
            // btnSelectFileTypes
            //
            this.btnSelectFileTypes.Location = new System.Drawing.Point(20, 44);
            this.btnSelectFileTypes.Name = "btnSelectFileTypes";
            this.btnSelectFileTypes.Size = new System.Drawing.Size(160, 28);
            this.btnSelectFileTypes.TabIndex = 1;
            this.btnSelectFileTypes.Text = "Select File Types...";
            this.btnSelectFileTypes.UseVisualStyleBackColor = true;
            this.btnSelectFileTypes.Click += new System.EventHandler(this.btnSelectFileTypes_Click);
            //
            // btnCustomTypes
            //
            this.btnCustomTypes.Location = new System.Drawing.Point(188, 44);
            this.btnCustomTypes.Name = "btnCustomTypes";
            this.btnCustomTypes.Size = new System.Drawing.Size(160, 28);
            this.btnCustomTypes.TabIndex = 3;
            this.btnCustomTypes.Text = "Custom File Types...";
            this.btnCustomTypes.UseVisualStyleBackColor = true;
            this.btnCustomTypes.Click += new System.EventHandler(this.btnCustomTypes_Click);
            //
            // listBox_SelectedTypes
            //
            this.listBox_SelectedTypes.BackColor = System.Drawing.Color.White;
            this.listBox_SelectedTypes.Location = new System.Drawing.Point(20, 80);
            this.listBox_SelectedTypes.Name = "listBox_SelectedTypes";
            this.listBox_SelectedTypes.Size = new System.Drawing.Size(650, 280);
            this.listBox_SelectedTypes.TabIndex = 2;
            //
            // panel_Search
            //
            this.panel_Search.BackColor = System.Drawing.Color.Transparent;
            this.panel_Search.Controls.Add(this.lbSearchInfo);
            this.panel_Search.Location = new System.Drawing.Point(0, 76);
            this.panel_Search.Name = "panel_Search";
            this.panel_Search.Size = new System.Drawing.Size(690, 372);
            this.panel_Search.TabIndex = 8;
            //
            // lbSearchInfo
            //
            this.lbSearchInfo.Location = new System.Drawing.Point(20, 12);
            this.lbSearchInfo.Name = "lbSearchInfo";
            this.lbSearchInfo.Size = new System.Drawing.Size(650, 200);
            this.lbSearchInfo.TabIndex = 0;
            //
            // panel_Results
            //
            this.panel_Results.BackColor = System.Drawing.Color.Transparent;
            this.panel_Results.Controls.Add(this.treeView_Results);
            this.panel_Results.Controls.Add(this.listView_Results);
            this.panel_Results.Controls.Add(this.label_Totals);
            this.panel_Results.Controls.Add(this.label_Checked);
            this.panel_Results.Controls.Add(this.btnRecover);
            this.panel_Results.Controls.Add(this.btnSaveResults);
            this.panel_Results.Controls.Add(this.btnLoadResults);
            this.panel_Results.Location = new System.Drawing.Point(0, 76);
            this.panel_Results.Name = "panel_Results";
            this.panel_Results.Size = new System.Drawing.Size(690, 372);
            this.panel_Results.TabIndex = 9;
            //
            // treeView_Results
            //
            this.treeView_Results.CheckBoxes = true;
            this.treeView_Results.HideSelection = false;
            this.treeView_Results.Location = new System.Drawing.Point(8, 4);
            this.treeView_Results.Name = "treeView_Results";
            this.treeView_Results.Size = new System.Drawing.Size(220, 300);
            this.treeView_Results.TabIndex = 0;
            this.treeView_Results.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Results_AfterCheck);
            this.treeView_Results.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Results_AfterSelect);
            //
            // listView_Results
            //
            this.listView_Results.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Name,
            this.columnHeader_Type,
            this.columnHeader_Start,
            this.columnHeader_End,
            this.columnHeader_Size});
            this.listView_Results.FullRowSelect = true;
            this.listView_Results.Location = new System.Drawing.Point(236, 4);
            this.listView_Results.MultiSelect = false;
            this.listView_Results.Name = "listView_Results";
            this.listView_Results.Size = new System.Drawing.Size(446, 300);
            this.listView_Results.TabIndex = 1;
            this.listView_Results.UseCompatibleStateImageBehavior = false;
            this.listView_Results.View = System.Windows.Forms.View.Details;
            this.listView_Results.DoubleClick += new System.EventHandler(this.listView_Results_DoubleClick);
            //
            // columnHeader_Name
            //
            this.columnHeader_Name.Text = "Name";
            this.columnHeader_Name.Width = 130;
            //
            // columnHeader_Type
            //
            this.columnHeader_Type.Text = "Type";
            this.columnHeader_Type.Width = 55;
            //
            // columnHeader_Start
            //
            this.columnHeader_Start.Text = "First Sector";
            this.columnHeader_Start.Width = 85;
            //
            // columnHeader_End
            //
            this.columnHeader_End.Text = "Last Sector";
            this.columnHeader_End.Width = 85;
            //
            // columnHeader_Size
            //
            this.columnHeader_Size.Text = "Size";
            this.columnHeader_Size.Width = 80;
            //
            // label_Totals
            //
            this.label_Totals.Location = new System.Drawing.Point(8, 310);
            this.label_Totals.Name = "label_Totals";
            this.label_Totals.Size = new System.Drawing.Size(330, 16);
            this.label_Totals.TabIndex = 2;
            //
            // label_Checked
            //
            this.label_Checked.Location = new System.Drawing.Point(344, 310);
            this.label_Checked.Name = "label_Checked";
            this.label_Checked.Size = new System.Drawing.Size(338, 16);
            this.label_Checked.TabIndex = 3;
            //
            // btnRecover
            //
            this.btnRecover.Enabled = false;
            this.btnRecover.Location = new System.Drawing.Point(8, 334);
            this.btnRecover.Name = "btnRecover";
            this.btnRecover.Size = new System.Drawing.Size(160, 28);
            this.btnRecover.TabIndex = 4;
            this.btnRecover.Text = "Recover Checked...";
            this.btnRecover.UseVisualStyleBackColor = true;
            this.btnRecover.Click += new System.EventHandler(this.btnRecover_Click);
            //
            // btnSaveResults
            //
            this.btnSaveResults.Location = new System.Drawing.Point(176, 334);
            this.btnSaveResults.Name = "btnSaveResults";
            this.btnSaveResults.Size = new System.Drawing.Size(160, 28);
            this.btnSaveResults.TabIndex = 5;
            this.btnSaveResults.Text = "Save Results...";
            this.btnSaveResults.UseVisualStyleBackColor = true;
            this.btnSaveResults.Click += new System.EventHandler(this.btnSaveResults_Click);
            //
            // btnLoadResults
            //
            this.btnLoadResults.Location = new System.Drawing.Point(344, 334);
            this.btnLoadResults.Name = "btnLoadResults";
            this.btnLoadResults.Size = new System.Drawing.Size(160, 28);
            this.btnLoadResults.TabIndex = 6;
            this.btnLoadResults.Text = "Load Results...";
            this.btnLoadResults.UseVisualStyleBackColor = true;
            this.btnLoadResults.Click += new System.EventHandler(this.btnLoadResults_Click);
            //
            // imageList_FileTypes
            //
            this.imageList_FileTypes.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList_FileTypes.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList_FileTypes.Images.Add("File.png", ((System.Drawing.Image)(resources.GetObject("imageList_FileTypes.File.png"))));
            //
            // RecoveryWizard
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(690, 497);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.StepHeaderInfo);
            this.Controls.Add(this.label_WindowCaption);
            this.Controls.Add(this.panel_Welcome);
            this.Controls.Add(this.panel_Source);
            this.Controls.Add(this.panel_FileTypes);
            this.Controls.Add(this.panel_Search);
            this.Controls.Add(this.panel_Results);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "RecoveryWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Raw File Recovery Wizard";
            this.panel_Welcome.ResumeLayout(false);
            this.panel_Source.ResumeLayout(false);
            this.panel_FileTypes.ResumeLayout(false);
            this.panel_Search.ResumeLayout(false);
            this.panel_Results.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
