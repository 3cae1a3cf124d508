/*
 * Shows a dialog where the user picks which file-signature types to scan for on a drive or
 * partition. On Load it sets the instruction label to name the target, loads the header stores
 * again, and fills a checkbox list with one row per store, using an icon from the shared image
 * list. Select All, Unselect All and the ItemChecked handler keep the two buttons' enabled state
 * in line with how many rows are checked. Start collects the checked store indexes into
 * frmBrowser.SelectedTypes, then writes the stores and parallel offset and first-byte arrays onto
 * frmBrowser before closing with OK. Results reach the caller through those frmBrowser members,
 * not through return values.
 */
namespace App.Imaging2
{
    using GallaLor;
    using GallaLor.FileHeaders;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using App.Imaging;

    internal class SelectionForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.Panel pnlBackground;
        private System.Windows.Forms.Label info_lb;
        private System.Windows.Forms.ColumnHeader fileTypeColumn;
        private System.Windows.Forms.ColumnHeader descriptionColumn;
        private System.Windows.Forms.Button select_all_btn;
        private System.Windows.Forms.Button unselect_all_btn;
        private System.Windows.Forms.Button cancel_btn;
        private System.Windows.Forms.Button start_btn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ColumnHeader softwareColumn;
        /// <summary>
        /// Keyed by store index; LoadFileTypes and BuildSignatureTables both read it by integer
        /// key.
        /// </summary>
        public System.Collections.Generic.SortedDictionary<int, GallaLor.FileHeaders.HeadersStorageManager> headerStores;
        private string driveName;
        private string partitionName;
        private bool isDrive;
        private System.Windows.Forms.ImageList imageList;
        private System.ComponentModel.IContainer components = null;
        private string instructionText = "Select image file types from list given below and Click on 'Start' button to start scanning";
        /// <summary>
        /// Inclusive key range shown in the list: 0 through 62 gives 63 rows.
        /// </summary>
        private int firstIndex = 0;
        private int lastIndex = 62;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Button images and the form icon come from the form's resource file through
        /// ComponentResourceManager. The list is wired to listView_ItemChecked so the button states
        /// follow the checkboxes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(SelectionForm));
            this.listView = new System.Windows.Forms.ListView();
            this.fileTypeColumn = new System.Windows.Forms.ColumnHeader();
            this.descriptionColumn = new System.Windows.Forms.ColumnHeader();
            this.softwareColumn = new System.Windows.Forms.ColumnHeader();
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cancel_btn = new System.Windows.Forms.Button();
            this.start_btn = new System.Windows.Forms.Button();
            this.select_all_btn = new System.Windows.Forms.Button();
            this.unselect_all_btn = new System.Windows.Forms.Button();
            this.info_lb = new System.Windows.Forms.Label();
            this.pnlBackground.SuspendLayout();
            base.SuspendLayout();
            this.listView.CheckBoxes = true;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.fileTypeColumn, this.descriptionColumn, this.softwareColumn });
            this.listView.Location = new System.Drawing.Point(3, 0x3a);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(0x2bf, 0x16d);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_ItemChecked);
            this.fileTypeColumn.Text = "File Type";
            this.fileTypeColumn.Width = 0x9d;
            this.descriptionColumn.Text = "Description";
            this.descriptionColumn.Width = 0x101;
            this.softwareColumn.Text = "Respective Softwares";
            this.softwareColumn.Width = 0x116;
            this.pnlBackground.BackColor = System.Drawing.Color.White;
            this.pnlBackground.Controls.Add(this.label2);
            this.pnlBackground.Controls.Add(this.cancel_btn);
            this.pnlBackground.Controls.Add(this.start_btn);
            this.pnlBackground.Controls.Add(this.select_all_btn);
            this.pnlBackground.Controls.Add(this.unselect_all_btn);
            this.pnlBackground.Controls.Add(this.info_lb);
            this.pnlBackground.Controls.Add(this.listView);
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackground.Location = new System.Drawing.Point(0, 0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(710, 458);
            this.pnlBackground.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x77, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Select Image Types";
            this.cancel_btn.BackgroundImage = (System.Drawing.Image) manager.GetObject("cancel_btn.BackgroundImage");
            this.cancel_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cancel_btn.Location = new System.Drawing.Point(0x25e, 0x1ad);
            this.cancel_btn.Name = "cancel_btn";
            this.cancel_btn.Size = new System.Drawing.Size(100, 0x19);
            this.cancel_btn.TabIndex = 5;
            this.cancel_btn.Text = "Cancel";
            this.cancel_btn.UseVisualStyleBackColor = true;
            this.cancel_btn.Click += new System.EventHandler(this.cancel_btn_Click);
            this.start_btn.BackgroundImage = (System.Drawing.Image) manager.GetObject("start_btn.BackgroundImage");
            this.start_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.start_btn.Location = new System.Drawing.Point(500, 0x1ad);
            this.start_btn.Name = "start_btn";
            this.start_btn.Size = new System.Drawing.Size(100, 0x19);
            this.start_btn.TabIndex = 4;
            this.start_btn.Text = "Start";
            this.start_btn.UseVisualStyleBackColor = true;
            this.start_btn.Click += new System.EventHandler(this.start_btn_Click);
            this.select_all_btn.BackgroundImage = (System.Drawing.Image) manager.GetObject("select_all_btn.BackgroundImage");
            this.select_all_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.select_all_btn.Location = new System.Drawing.Point(0x6c, 0x1ad);
            this.select_all_btn.Name = "select_all_btn";
            this.select_all_btn.Size = new System.Drawing.Size(100, 0x19);
            this.select_all_btn.TabIndex = 3;
            this.select_all_btn.Text = "Select All";
            this.select_all_btn.UseVisualStyleBackColor = true;
            this.select_all_btn.Click += new System.EventHandler(this.select_all_btn_Click);
            this.unselect_all_btn.BackgroundImage = (System.Drawing.Image) manager.GetObject("unselect_all_btn.BackgroundImage");
            this.unselect_all_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.unselect_all_btn.Location = new System.Drawing.Point(2, 0x1ad);
            this.unselect_all_btn.Name = "unselect_all_btn";
            this.unselect_all_btn.Size = new System.Drawing.Size(100, 0x19);
            this.unselect_all_btn.TabIndex = 2;
            this.unselect_all_btn.Text = "Unselect All";
            this.unselect_all_btn.UseVisualStyleBackColor = true;
            this.unselect_all_btn.Click += new System.EventHandler(this.unselect_all_btn_Click);
            this.info_lb.AutoSize = true;
            this.info_lb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.info_lb.Location = new System.Drawing.Point(0x1b, 0x1f);
            this.info_lb.Name = "info_lb";
            this.info_lb.Size = new System.Drawing.Size(0x26, 13);
            this.info_lb.TabIndex = 1;
            this.info_lb.Text = "info_lb";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(710, 0x1ca);
            base.Controls.Add(this.pnlBackground);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.Icon = (System.Drawing.Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "SelectionForm";
            base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "File Types";
            base.Load += new System.EventHandler(this.SelectionForm_Load);
            this.pnlBackground.ResumeLayout(false);
            this.pnlBackground.PerformLayout();
            base.ResumeLayout(false);
        }

        public SelectionForm(string driveName, string partitionName, bool isDrive, System.Collections.Generic.SortedDictionary<int, GallaLor.FileHeaders.HeadersStorageManager> headerStores, System.Windows.Forms.ImageList imageList)
        {
            this.driveName = driveName;
            this.partitionName = partitionName;
            this.isDrive = isDrive;
            this.imageList = imageList;
            this.headerStores = headerStores;
            this.InitializeComponent();
        }

        /// <summary>
        /// With isDrive true the label ends in " drive " plus driveName, otherwise in " partition "
        /// plus partitionName.
        /// </summary>
        private void SelectionForm_Load(object sender, System.EventArgs e)
        {
            if (this.isDrive)
            {
                this.info_lb.Text = this.instructionText + " drive " + this.driveName;
            }
            else if (!this.isDrive)
            {
                this.info_lb.Text = this.instructionText + " partition " + this.partitionName;
            }
            this.LoadFileTypes();
        }

        /// <summary>
        /// Replaces the dictionary passed to the constructor with the one from LoadHeaders, so
        /// ApplySelection later publishes this freshly loaded set.
        /// </summary>
        private void LoadFileTypes()
        {
            HeadersStorageManager manager = new HeadersStorageManager();
            this.headerStores = manager.LoadHeaders();
            if (this.headerStores.Count != 0)
            {
                // The outer loop only causes the inner loop to run once. On the first pass counter
                // is 0, below lastIndex, and setting counter to lastIndex afterwards makes every
                // later pass skip the body.
                for (int counter = 0; counter <= this.headerStores.Count; counter++)
                {
                    if (counter < this.lastIndex)
                    {
                        // The dictionary must hold every key from 0 through 62, since the indexer
                        // throws KeyNotFoundException on a missing key. Stores with higher keys
                        // get no row.
                        for (int i = this.firstIndex; i <= this.lastIndex; i++)
                        {
                            manager = this.headerStores[i];
                            System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(new string[] { manager.extension, new string(manager.description), new string(manager.software) });
                            // For example, extension "PNG" gives key "Filepng". If the image list
                            // lacks that key, the row uses the generic "File" key.
                            string key = "File" + manager.extension.ToLower();
                            if (!this.imageList.Images.ContainsKey(key))
                            {
                                item.ImageKey = "File";
                            }
                            else
                            {
                                item.ImageKey = key;
                            }
                            // Every row starts checked, which is why Unselect All is enabled and
                            // Select All disabled after the loop.
                            item.Checked = true;
                            // The row name carries the store's index as text; start_btn_Click parses
                            // it back with ToInt16, so indexes must fit in a short.
                            item.Name = manager.index + string.Empty;
                            this.listView.Items.Add(item);
                        }
                        counter = this.lastIndex;
                    }
                }
                // Sorting by the first column (the extension) is set before striping, so the
                // alternating White and WhiteSmoke backgrounds follow the displayed order.
                this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
                for (int j = 0; j < this.listView.Items.Count; j++)
                {
                    if ((j % 2) == 0)
                    {
                        this.listView.Items[j].BackColor = System.Drawing.Color.White;
                    }
                    else if ((j % 2) == 1)
                    {
                        this.listView.Items[j].BackColor = Color.WhiteSmoke;
                    }
                }
                this.unselect_all_btn.Enabled = true;
                this.select_all_btn.Enabled = false;
            }
            else
            {
                // With no stores loaded the list stays empty and both buttons keep their designer
                // state.
                System.Windows.Forms.MessageBox.Show("A file is missing please reinstall the application again", "Missing File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void unselect_all_btn_Click(object sender, System.EventArgs e)
        {
            // Each assignment raises ItemChecked, whose recount reaches the same button states;
            // the explicit settings below fix the final state.
            for (int i = 0; i < this.listView.Items.Count; i++)
            {
                this.listView.Items[i].Checked = false;
            }
            this.unselect_all_btn.Enabled = false;
            this.select_all_btn.Enabled = true;
        }

        private void select_all_btn_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < this.listView.Items.Count; i++)
            {
                this.listView.Items[i].Checked = true;
            }
            this.unselect_all_btn.Enabled = true;
            this.select_all_btn.Enabled = false;
        }

        private void start_btn_Click(object sender, System.EventArgs e)
        {
            // A new list is made on each click, so an earlier selection never carries over. Rows
            // are visited in sorted display order, so indexes arrive ordered by extension, not by
            // index.
            frmBrowser.SelectedTypes = new List<int>();
            for (int counter = 0; counter < this.listView.Items.Count; counter++)
            {
                System.Windows.Forms.ListViewItem item = this.listView.Items[counter];
                if (item.Checked)
                {
                    frmBrowser.SelectedTypes.Add(System.Convert.ToInt16(item.Name));
                }
            }
            // With nothing checked the dialog stays open and SelectedTypes is left empty.
            if (frmBrowser.SelectedTypes.Count > 0)
            {
                // DialogResult is set before ApplySelection and Close, so the caller sees OK once
                // the dialog returns.
                base.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.ApplySelection();
                base.Close();
            }
            else if (frmBrowser.SelectedTypes.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Please select image types from above list using check boxes", "Select Image Types", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        private void cancel_btn_Click(object sender, System.EventArgs e)
        {
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// frmBrowser.SelectedTypes must already be filled, because BuildSignatureTables sorts it;
        /// start_btn_Click fills it before calling here.
        /// </summary>
        public void ApplySelection()
        {
            frmBrowser.FileTypes = this.headerStores;
            this.BuildSignatureTables();
        }

        private void BuildSignatureTables()
        {
            // Sorted in place, so after Start the selected indexes are ascending; for example,
            // rows checked as 12, 3, 40 become 3, 12, 40.
            frmBrowser.SelectedTypes.Sort();
            List<int> firstBytes = new List<int>();
            List<int> offsets = new List<int>();
            // The tables cover every loaded store, read by keys 0 to Count-1, not only the
            // selected ones. Position i holds the data of the store keyed i.
            for (int i = 0; i < this.headerStores.Count; i++)
            {
                HeadersStorageManager manager = this.headerStores[i];
                offsets.Add(manager.offset);
                // Only the first header value is kept per type; HeaderFirstBytes and HeaderOffsets share positions,
                // so entry i of each belongs to the same store.
                firstBytes.Add(manager.header[0]);
            }
            frmBrowser.HeaderOffsets = offsets.ToArray();
            frmBrowser.HeaderFirstBytes = firstBytes.ToArray();
        }

        private void listView_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            // Every change recounts all rows and gives one of three outcomes. None checked enables
            // only Select All, some checked enables both, and all checked enables only Unselect
            // All. With 63 rows and 10 checked, both buttons are enabled. An empty list counts as
            // none checked.
            int checkedCount = 0;
            for (int i = 0; i < this.listView.Items.Count; i++)
            {
                if (this.listView.Items[i].Checked)
                {
                    checkedCount++;
                }
            }
            if (checkedCount == 0)
            {
                this.unselect_all_btn.Enabled = false;
                this.select_all_btn.Enabled = true;
            }
            else if (checkedCount < this.listView.Items.Count)
            {
                this.unselect_all_btn.Enabled = true;
                this.select_all_btn.Enabled = true;
            }
            else if (checkedCount == this.listView.Items.Count)
            {
                this.select_all_btn.Enabled = false;
                this.unselect_all_btn.Enabled = true;
            }
        }
    }
}
