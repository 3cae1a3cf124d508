/*
 * A dialog that lists known file types from deserialized header information as checkable rows, all
 * checked at first. The user picks which types to use. OK stores the checked rows' header indexes
 * in RecoveryWizard.Selected_File_Types_List. It then publishes offset and first-header-byte
 * arrays and sets RecoveryWizard.selectionFormFlag. Cancel closes with DialogResult.Cancel and
 * changes nothing in RecoveryWizard. Rows are built in the Load event from the header list and
 * icons that the ImageList constructor supplies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GallaLor.FileHeaders;

namespace RawRecoveryWizard
{
    public partial class SelectionForm : Form
    {
        /// <summary>
        /// Header entries in deserialized order; Checked_Nodes_List reads offsets and first bytes
        /// in this same order.
        /// </summary>
        public List<HeadersStorageManager> File_Types_List;
        private bool exception_flag = false;
        private ImageList iconList;

        /// <summary>
        /// Here File_Types_List and iconList are never assigned, so Load_Tree falls into its catch
        /// on the null list, shows the exception and the form shows no file types.
        /// </summary>
        public SelectionForm()
        {
            InitializeComponent();
            Load_Tree();
        }
        public SelectionForm(ImageList list)
        {
            var obj=new HeadersStorageManager();
            File_Types_List = obj.Deserialize_Headers_Information();
            iconList = list;
            InitializeComponent();
        }
        private void SelectionForm_Load(object sender, EventArgs e)
        {
            // Rows pick their icons by key from iconList, so it is attached as the list's small
            // image source before Load_Tree adds them.
            listView.SmallImageList = iconList;

            Load_Tree();
        }

        private void Load_Tree()  // This function loads the list view with the known file types
        {
            try
            {
                if (File_Types_List.Count != 0)
                {
                    for (int i = 0; i < File_Types_List.Count; i++)
                    {
                        var lis = File_Types_List[i];

                        var listViewItem = new ListViewItem(new string[] { lis.extension, new string(lis.description) });

                        // The icon key is "File" plus the lower-case extension, so JPG looks for
                        // "Filejpg". When iconList has no such key, the generic "File.png" image
                        // is used.
                        var stItem = "File" + lis.extension.ToLower();
                        if (!iconList.Images.ContainsKey(stItem))
                            listViewItem.ImageKey = "File.png";
                        else
                            listViewItem.ImageKey = stItem;

                        listViewItem.Checked = true;
                        // The item Name carries the header index as text, so ok_btn_Click can
                        // turn it back into a number.
                        listViewItem.Name = lis.index + "";
                        listView.Items.Add(listViewItem);
                    }

                    // Setting Sorting sorts the rows already added by their first column. The
                    // stripe colours below are therefore applied in display order.
                    listView.Sorting = SortOrder.Ascending;
                    for (int i = 0; i < listView.Items.Count; i++)
                    {
                        // Even positions get White and odd positions get WhiteSmoke, which gives
                        // alternating stripes.
                        if (i % 2 == 0)
                        {
                            listView.Items[i].BackColor = Color.White;
                        }
                        else if (i % 2 == 1)
                        {
                            listView.Items[i].BackColor = Color.WhiteSmoke;
                        }
                    }
                    // All rows start checked, so only Unselect All is offered at first; the two
                    // bulk buttons then toggle each other's Enabled state.
                    unselect_all_btn.Enabled = true;
                    select_all_btn.Enabled = false;
                }
                else
                {
                    MessageBox.Show("A file is missing please reinstall the application again", "Missing File", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("Form1.LoadTree() Exception Details" + exp);
            }
        }

        private void unselect_all_btn_Click(object sender, EventArgs e)
        {
            // Clears every checkbox; toggling single rows by hand does not change which bulk
            // button is enabled.
            for (int i = 0; i < listView.Items.Count; i++)
            {
                listView.Items[i].Checked = false;
            }
            unselect_all_btn.Enabled = false;
            select_all_btn.Enabled = true;
        }

        private void select_all_btn_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView.Items.Count; i++)
            {
                listView.Items[i].Checked = true;
            }
            unselect_all_btn.Enabled = true;
            select_all_btn.Enabled = false;
        }

        private void ok_btn_Click(object sender, EventArgs e)
        {
            // Collect all the checked file types
            RecoveryWizard.Selected_File_Types_List = new List<int>();
            // The selection list is replaced on every click, even when it turns out empty and the
            // dialog stays open.
            for (int i = 0; i < listView.Items.Count; i++)
            {
                var lis = listView.Items[i];
                if (lis.Checked == true)
                {
                    // The row Name holds the header index as text, and Convert.ToInt16 parses it,
                    // so an index must fit in a short.
                    RecoveryWizard.Selected_File_Types_List.Add(Convert.ToInt16(lis.Name));
                }
            }
            // With at least one type checked, the dialog publishes the scan tables and closes with
            // OK. With none checked, it stays open and asks for a choice.
            if (RecoveryWizard.Selected_File_Types_List.Count > 0)
            {
                DialogResult = DialogResult.OK;
                Checked_Nodes_List();
                RecoveryWizard.selectionFormFlag = true;
                Close();
            }
            else if (RecoveryWizard.Selected_File_Types_List.Count == 0)
            {
                MessageBox.Show("Please select file types from above list using check boxes", "Select File Types", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }   
        }

        private void cancel_btn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Sorts the chosen indexes ascending. It then builds Offset_List and
        /// Headers_First_Byte_List from every entry in File_Types_List, not only the checked ones,
        /// so position i in both arrays matches entry i of that list.
        /// </summary>
        private void Checked_Nodes_List()
        {
            RecoveryWizard.Selected_File_Types_List.Sort();
            
            List<int> headerFirstByteList = new List<int>();
            List<int> footerLookingForIndexList = new List<int>();
            List<int> offsetList = new List<int>();

            for (int i = 0; i < File_Types_List.Count; i++)
            {
                HeadersStorageManager temp = File_Types_List[i];
                offsetList.Add(temp.offset);
                headerFirstByteList.Add(temp.header[0]);
                if (temp.footer != null)
                {
                    footerLookingForIndexList.Add(temp.index);
                }
            }
            RecoveryWizard.Offset_List = offsetList.ToArray();
            RecoveryWizard.Headers_First_Byte_List = headerFirstByteList.ToArray();
        }
    }



}
