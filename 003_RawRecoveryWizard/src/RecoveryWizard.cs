/*
 * Drives a five-step raw recovery form. The Next and Back buttons move CWizardStep through the
 * steps, and SetGUIValues then shows that step's panel and sets the buttons. The chosen source and
 * file types sit in public statics that this form reads but mostly does not assign, such as
 * read_disk, drive_name, partition_name and Selected_File_Types_List. After a search or a load,
 * LoadResults reads res.dat and Build_Results_Tree turns Scan_Results_List into a category tree.
 * Checking tree nodes totals the chosen files, and Recover_Checked_Files copies their sectors from
 * the drive or the partition into a folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using App.Recovery;
using FileModes;
using GallaLor.FileHeaders;
using Recovery.PhysicalMedia;

namespace RawRecoveryWizard
{
    /// <summary>
    /// Step-by-step raw recovery: choose a drive or partition, choose the file types, search every
    /// sector, then browse what was found in a tree. The statics carry the choices and the results
    /// between the wizard's classes.
    /// </summary>
    public partial class RecoveryWizard : Form
    {
        public static bool exception_flag = false;
        /// <summary>
        /// Both paths are built once, from the folder the program started in, so they do not depend
        /// on the current directory.
        /// </summary>
        public static string original_headers_file = Path.Combine(Application.StartupPath, "OriginalHeaders.txt");
        public static string header_storage_manager_file = Path.Combine(Application.StartupPath, "HeadersStorage.dat");
        public static List<HeadersStorageManager> File_Types_List;
        public static List<int> Selected_File_Types_List;
        public static int[] Offset_List;
        public static int[] Headers_First_Byte_List;
        public static bool selectionFormFlag = false;
        public static string drive_name;
        public static string partition_name;
        public static string machine_name;
        public static bool read_disk;
        /// <summary>
        /// Keyed by extension; each value is an Item whose list holds the found files.
        /// Build_Results_Tree uses the first entry's index to pick the category folder.
        /// </summary>
        public static SortedList Scan_Results_List;

        /// <summary>
        /// The declared order is the order the wizard moves in. StepNextRequest and StepBackRequest
        /// change the step one at a time, except when results are loaded.
        /// </summary>
        protected enum WizardSteps
        {
            Welcome,
            SelectSource,
            SelectFileTypes,
            Search,
            Results
        }

        /// <summary>
        /// Changed only by StepNextRequest, StepBackRequest and Load_Results; SetGUIValues redraws
        /// the page from it.
        /// </summary>
        protected WizardSteps CWizardStep = WizardSteps.Welcome;
        /// <summary>
        /// The working results file. The search dialog is handed this path, and after a search or a
        /// load LoadResults.PopulateStructure reads it.
        /// </summary>
        private string results_file = Path.Combine(Application.StartupPath, "res.dat");
        /// <summary>
        /// The node whose rows the list shows; a double-clicked folder row is one of its children.
        /// </summary>
        private TreeNode list_node;
        /// <summary>
        /// Set when results are loaded on the first step: the source they were found on is chosen
        /// next, and Step Next then goes straight to them, without a search.
        /// </summary>
        private bool results_loaded = false;

        public RecoveryWizard()
        {
            InitializeComponent();
            if (!File.Exists(header_storage_manager_file))
            {
                // The basic type list is serialized only when HeadersStorage.dat does not exist
                // yet, and this runs before the drives are listed and the first page is drawn.
                new FileExtensionManager().Basic_File_Types_Serialization();
            }
            Load_Drives();
            SetGUIValues();
        }

        /// <summary>
        /// Lists every drive with the partitions of its partition table; a node's Name is the drive
        /// or volume name.
        /// </summary>
        private void Load_Drives()
        {
            // The instance is not kept; only the construction is needed before the static Drives
            // and DiskImage.Volumes are read.
            new PhysicalDrive();
            treeView_Source.Nodes.Clear();
            foreach (string drive in PhysicalDrive.Drives)
            {
                // Sizes assume 512-byte sectors, and multiplying by 512.0 gives a floating-point
                // byte count. For example, 1,953,525,168 sectors become 1,000,204,886,016 bytes
                // before formatting.
                TreeNode driveNode = treeView_Source.Nodes.Add(drive, drive + "   " + PhysicalDrive.GetModel(drive) + "   " + SizeConversion.GB_MB_KB_String(PhysicalDrive.GetSectorCount(drive) * 512.0));
                SortedList volumes = (SortedList)DiskImage.Volumes[drive];
                for (int i = 0; i < volumes.Count; i++)
                {
                    string volume = (string)volumes.GetKey(i);
                    // Each volume's value in the drive's SortedList is its image header, which
                    // supplies the file system, the label and the sector count shown.
                    DiskImage.ImageHeader header = (DiskImage.ImageHeader)volumes.GetByIndex(i);
                    driveNode.Nodes.Add(volume, volume + "   " + header.fileSystem + "   " + header.label + "   " + SizeConversion.GB_MB_KB_String(header.sectorCount * 512.0));
                }
            }
            treeView_Source.ExpandAll();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The page is redrawn only when the step actually changed. A refused move, such as
            // Next with no source chosen, leaves the page as it is.
            if (StepNextRequest())
                SetGUIValues();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (StepBackRequest())
                SetGUIValues();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected virtual bool StepNextRequest()
        {
            switch (CWizardStep)
            {
                case WizardSteps.Welcome:
                    CWizardStep = WizardSteps.SelectSource;
                    return true;
                case WizardSteps.SelectSource:
                    TreeNode node = treeView_Source.SelectedNode;
                    // Without a selection the step stays put. SetGUIValues also keeps Next
                    // disabled until AfterSelect enables it.
                    if (node == null)
                        return false;
                    // A drive node searches the whole drive; a partition node only that partition.
                    if (node.Parent == null)
                        new FutureResultsManager(node.Name, "", Environment.MachineName, true);
                    else
                        new FutureResultsManager(node.Parent.Name, node.Name, Environment.MachineName, false);
                    // Loaded results skip the type and search steps, going straight from the
                    // source to the results.
                    CWizardStep = results_loaded ? WizardSteps.Results : WizardSteps.SelectFileTypes;
                    return true;
                case WizardSteps.SelectFileTypes:
                    CWizardStep = WizardSteps.Search;
                    return true;
                case WizardSteps.Search:
                    ProgressClass progress = new ProgressClass(results_file);
                    // ShowDialog blocks until the progress dialog closes. Only then is res.dat
                    // read and the tree built, whatever result the dialog returns.
                    progress.ShowDialog(this);
                    new LoadResults().PopulateStructure(results_file);
                    Build_Results_Tree();
                    CWizardStep = WizardSteps.Results;
                    return true;
                default:
                    // Results is the last step, so Next from there is refused; SetGUIValues also
                    // disables the button.
                    return false;
            }
        }

        protected virtual bool StepBackRequest()
        {
            switch (CWizardStep)
            {
                case WizardSteps.SelectSource:
                    // Leaving the source step clears the loaded flag. A later Next then goes
                    // through the types and a new search instead of jumping to the results.
                    results_loaded = false;
                    CWizardStep = WizardSteps.Welcome;
                    return true;
                case WizardSteps.SelectFileTypes:
                    CWizardStep = WizardSteps.SelectSource;
                    return true;
                case WizardSteps.Search:
                    CWizardStep = WizardSteps.SelectFileTypes;
                    return true;
                case WizardSteps.Results:
                    // Back from loaded results returns to the source choice, because no search
                    // step was passed on the way.
                    CWizardStep = results_loaded ? WizardSteps.SelectSource : WizardSteps.Search;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Leaves only the current step's panel on the form.
        /// </summary>
        protected virtual bool SetGUIValues()
        {
            // All five panels are taken off first, so that only the panel added below is on the
            // form.
            RemoveAllUseLessControl();
            switch (CWizardStep)
            {
                case WizardSteps.Welcome:
                    StepHeaderInfo.Text = " Welcome to the Raw File Recovery Wizard ";
                    btnBack.Enabled = false;
                    btnNext.Enabled = true;
                    this.Controls.Add(panel_Welcome);
                    return true;
                case WizardSteps.SelectSource:
                    StepHeaderInfo.Text = results_loaded ? " Select the drive or the partition that the loaded results were found on " : " Select the drive or the partition to search ";
                    btnBack.Enabled = true;
                    btnNext.Enabled = treeView_Source.SelectedNode != null;
                    this.Controls.Add(panel_Source);
                    return true;
                case WizardSteps.SelectFileTypes:
                    StepHeaderInfo.Text = " Select the file types to search for ";
                    btnBack.Enabled = true;
                    // The flag is reset by btnCustomTypes_Click. After a new choice of types,
                    // btnSelectFileTypes_Click enables Next directly.
                    btnNext.Enabled = selectionFormFlag;
                    this.Controls.Add(panel_FileTypes);
                    return true;
                case WizardSteps.Search:
                    StepHeaderInfo.Text = " Ready to search ";
                    // Whole-drive searches name only the drive; partition searches name the
                    // partition and its drive. The type count is that of Selected_File_Types_List.
                    lbSearchInfo.Text = "Source: " + (read_disk ? drive_name + " (the whole drive)" : partition_name + " on " + drive_name)
                        + "\r\n\r\nFile types: " + Selected_File_Types_List.Count
                        + "\r\n\r\nPress Step Next to search every sector of the source for these file types.";
                    btnBack.Enabled = true;
                    btnNext.Enabled = true;
                    this.Controls.Add(panel_Search);
                    return true;
                case WizardSteps.Results:
                    StepHeaderInfo.Text = " Files found ";
                    btnBack.Enabled = true;
                    btnNext.Enabled = false;
                    this.Controls.Add(panel_Results);
                    return true;
                default:
                    return false;
            }
        }

        protected virtual void RemoveAllUseLessControl()
        {
            // Removing a panel that is not on the form does nothing, so this can run from any
            // step.
            this.Controls.Remove(panel_Welcome);
            this.Controls.Remove(panel_Source);
            this.Controls.Remove(panel_FileTypes);
            this.Controls.Remove(panel_Search);
            this.Controls.Remove(panel_Results);
        }

        private void treeView_Source_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Any selection, a drive or a partition, is enough to move on.
            btnNext.Enabled = true;
        }

        private void btnSelectFileTypes_Click(object sender, EventArgs e)
        {
            SelectionForm selectionForm = new SelectionForm(imageList_FileTypes);
            if (selectionForm.ShowDialog(this) == DialogResult.OK)
            {
                listBox_SelectedTypes.Items.Clear();
                // Selected_File_Types_List holds indexes into File_Types_List. Description is a
                // char array, so it is turned into a string for the list box.
                foreach (int index in Selected_File_Types_List)
                {
                    listBox_SelectedTypes.Items.Add(File_Types_List[index].extension + "   " + new string(File_Types_List[index].description));
                }
                btnNext.Enabled = true;
            }
        }

        /// <summary>
        /// The category folder of a header index, by the ranges of the seed file
        /// (OriginalHeaders.txt); types that users add come after them, under "Other Types".
        /// </summary>
        private static string Category_Name(int index)
        {
            // Worked ranges: 0–50 are image types, 51–64 Adobe, 65–95 multimedia and 113–139
            // Microsoft. Index 100, in the gap from 96 to 112, and index 140 and above fall to
            // "Other Types".
            if (index < 51)
                return "Image Types";
            if (index < 65)
                return "Adobe Types";
            if (index < 96)
                return "Multimedia Types";
            if (index >= 113 && index < 140)
                return "Microsoft Types";
            return "Other Types";
        }

        /// <summary>
        /// Builds the results tree from Scan_Results_List: the root "Recovered Folders", the five
        /// category folders, and one node per extension, whose text is its key in the list.
        /// </summary>
        public void Build_Results_Tree()
        {
            treeView_Results.Nodes.Clear();
            TreeNode root = treeView_Results.Nodes.Add("Recovered Folders", "Recovered Folders");
            // Each category's text is also its key, which the lookup by Category_Name below relies
            // on. The five names match those Category_Name returns.
            string[] categories = { "Adobe Types", "Image Types", "Microsoft Types", "Multimedia Types", "Other Types" };
            foreach (string category in categories)
            {
                root.Nodes.Add(category, category);
            }
            for (int i = 0; i < Scan_Results_List.Count; i++)
            {
                string extension = (string)Scan_Results_List.GetKey(i);
                Item item = (Item)Scan_Results_List.GetByIndex(i);
                // SortedList gives the extensions in key order, so they appear sorted within each
                // category folder.
                root.Nodes[Category_Name(item.list[0].index)].Nodes.Add(extension, extension);
            }
            root.ExpandAll();
            // The new nodes start unchecked, so the totals and the recover button are reset to
            // match.
            label_Checked.Text = "Checked: 0 files";
            btnRecover.Enabled = false;
            // Selecting the root raises AfterSelect, which fills the list with the root's
            // contents.
            treeView_Results.SelectedNode = root;
        }

        private void Show_Display(DisplayStruct display)
        {
            listView_Results.Items.Clear();
            foreach (FileSystemItem item in display.nodeStructObj)
            {
                // Folder rows leave the sector and size columns empty. The type column text
                // "Folder" is what the double-click handler tests for.
                if (item.type == "Folder")
                    listView_Results.Items.Add(new ListViewItem(new string[] { item.extension, item.type, "", "", "" }));
                else
                    listView_Results.Items.Add(new ListViewItem(new string[] { item.fileName, item.type, item.starting_sector + "", item.ending_sector + "", SizeConversion.GB_MB_KB_String(item.file_size) }));
            }
            label_Totals.Text = "Files: " + display.filenSizeStructObj.totalFiles + "   Size: " + display.filenSizeStructObj.totalSize;
        }

        private void treeView_Results_AfterSelect(object sender, TreeViewEventArgs e)
        {
            list_node = e.Node;
            // list_node is kept so that a double-clicked folder row can be looked up among this
            // node's children.
            Show_Display(new TreeDisplayManager().GetFileSystemItemsforTreeNode(e.Node));
        }

        private void listView_Results_DoubleClick(object sender, EventArgs e)
        {
            // Only a single selected row whose type column reads "Folder" opens. File rows and
            // multiple selections are ignored.
            if (listView_Results.SelectedItems.Count == 1 && listView_Results.SelectedItems[0].SubItems[1].Text == "Folder")
            {
                // The row's first column, the folder's extension text, must equal a child node's
                // key (its Name) for this lookup to find the node.
                list_node = list_node.Nodes[listView_Results.SelectedItems[0].Text];
                Show_Display(new TreeDisplayManager().GetFileSystemItemsforListView(list_node, list_node.Text));
            }
        }

        /// <summary>
        /// Checking a folder checks everything under it; the checked extensions are totalled.
        /// </summary>
        private void treeView_Results_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked in code raises AfterCheck again with the action Unknown. The test
            // keeps those calls from walking the children a second time, since Check_Child_Nodes
            // already recurses.
            if (e.Action != TreeViewAction.Unknown)
                Check_Child_Nodes(e.Node);
            // The totals are computed again from the root on every check change, including each
            // change made in code, so the last call reflects the whole tree.
            FilesnSizeStruct checkedFiles = new TreeDisplayManager().AfterCheckFunction(treeView_Results.Nodes[0]);
            label_Checked.Text = "Checked: " + checkedFiles.totalFiles + " files   Size: " + checkedFiles.totalSize;
            btnRecover.Enabled = checkedFiles.totalFiles > 0;
        }

        private void Check_Child_Nodes(TreeNode node)
        {
            foreach (TreeNode child in node.Nodes)
            {
                // Children take the parent's state, so unchecking a folder also unchecks
                // everything under it.
                child.Checked = node.Checked;
                Check_Child_Nodes(child);
            }
        }

        private void btnCustomTypes_Click(object sender, EventArgs e)
        {
            new CustomFileTypesForm().ShowDialog(this);
            // Types may have been added, changed or removed, so they are chosen again.
            selectionFormFlag = false;
            listBox_SelectedTypes.Items.Clear();
            btnNext.Enabled = false;
        }

        private void btnLoadResults_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "Results files (*.dat)|*.dat|All files (*.*)|*.*";
            if (openDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    Load_Results(openDialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("The results could not be loaded: " + ex.Message, "Load Results", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On failure the page is not redrawn and the step stays as it was.
                    return;
                }
                // Load_Results may have moved the step from Welcome to SelectSource, so the page
                // is redrawn for the new step.
                SetGUIValues();
            }
        }

        private void btnSaveResults_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "Results files (*.dat)|*.dat|All files (*.*)|*.*";
            if (saveDialog.ShowDialog(this) == DialogResult.OK)
            {
                Save_Results(saveDialog.FileName);
            }
        }

        private void btnRecover_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.Description = "Select the folder to recover the checked files to";
            if (folderDialog.ShowDialog(this) == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;
                // The wait cursor covers the whole copy, which runs on the interface thread.
                int count = Recover_Checked_Files(folderDialog.SelectedPath);
                Cursor = Cursors.Default;
                MessageBox.Show(count + " files recovered to " + folderDialog.SelectedPath, "Recover Checked Files", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Copies a results file to res.dat and shows it in the tree. On the first step the wizard
        /// then asks for the source the results were found on. Throws, leaving the tree as it was,
        /// when res.dat cannot be written.
        /// </summary>
        public void Load_Results(string file)
        {
            using (StreamReader reader = new StreamReader(file))
            {
                // The reader is disposed by using once the manager has read from it, before
                // res.dat is parsed.
                new FutureResultsManager().Load_Scan_Results(reader);
            }
            new LoadResults().PopulateStructure(results_file);
            Build_Results_Tree();
            // Only a load from the first step changes the flow. A load on a later step just
            // replaces the tree and keeps the current step.
            if (CWizardStep == WizardSteps.Welcome)
            {
                results_loaded = true;
                CWizardStep = WizardSteps.SelectSource;
            }
        }

        public void Save_Results(string file)
        {
            StreamWriter writer = new StreamWriter(file);
            new FutureResultsManager().Save_Scan_Results(writer);
            // The writer is closed after saving, which flushes its buffer to the file.
            writer.Close();
        }

        /// <summary>
        /// Reads the sectors of every checked file, start to end inclusive, from the source and
        /// writes them to folder\category\name; gives the number of files written.
        /// </summary>
        public int Recover_Checked_Files(string folder)
        {
            TreeDisplayManager manager = new TreeDisplayManager();
            DiskReader diskReader = null;
            VolumeReader volumeReader = null;
            // Only one reader is created: the whole-drive reader when read_disk is set, otherwise
            // the partition reader. The read below uses the same test.
            if (read_disk)
                diskReader = new DiskReader(drive_name, "");
            else
                volumeReader = new VolumeReader(partition_name, drive_name, "");
            int count = 0;
            // Each checked entry gives a folder name and an extension, and every file of that
            // extension is written into that folder.
            foreach (Checked_Nodes_List_For_Saving checkedNode in manager.Get_Checked_Nodes(treeView_Results.Nodes[0]))
            {
                string target = Path.Combine(folder, checkedNode.folder_name);
                Directory.CreateDirectory(target);
                foreach (FileSystemItem item in manager.GetFileItems(checkedNode.extension_name))
                {
                    FileStream file = new FileStream(Path.Combine(target, item.fileName), FileMode.Create, FileAccess.Write);
                    int status = 0;
                    // Reads go 0x2000 sectors at a time (4 MiB at 512 bytes). For sectors 100 to
                    // 10000 the chunks are 8192 sectors from 100 and then 1709 from 8292, giving
                    // 9901, which is end minus start plus one.
                    for (long sector = item.starting_sector; sector <= item.ending_sector; sector += 0x2000)
                    {
                        // The last chunk is cut to the sectors that remain, so no sector past
                        // ending_sector is read.
                        uint sectors = (uint)Math.Min(0x2000, item.ending_sector + 1 - sector);
                        byte[] data = read_disk ? diskReader.ReadChunkAt(sector, sectors, ref status) : volumeReader.ReadChunkAt(sector, sectors, ref status);
                        // Sectors that could not be read are written as zeros, so the file keeps its size.
                        if (data == null)
                            data = new byte[sectors * 512];
                        file.Write(data, 0, data.Length);
                    }
                    file.Close();
                    // Every file created is counted, including one filled partly or wholly with
                    // zeros.
                    count++;
                }
            }
            return count;
        }
    }
}
