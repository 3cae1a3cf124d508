using System;
using System.IO;
using System.Windows.Forms;
using GallaLor.FileHeaders;

namespace RawRecoveryWizard
{
    /// <summary>
    /// Adds, edits and deletes the file types that users add after the seed's types; the header is
    /// typed as hexadecimal bytes separated by single spaces, for example FF D8 FF.
    /// </summary>
    public partial class CustomFileTypesForm : Form
    {
        /// <summary>
        /// The seed's types come first; the types after them are the users' own.
        /// </summary>
        private int seed_count = File.ReadAllLines(RecoveryWizard.original_headers_file).Length;

        public CustomFileTypesForm()
        {
            InitializeComponent();
            Load_Types();
        }

        /// <summary>
        /// Reloads RecoveryWizard.File_Types_List from the store and lists the users' types.
        /// </summary>
        private void Load_Types()
        {
            new FutureResultsManager();
            listView_Types.Items.Clear();
            for (int i = seed_count; i < RecoveryWizard.File_Types_List.Count; i++)
            {
                HeadersStorageManager type = RecoveryWizard.File_Types_List[i];
                ListViewItem item = new ListViewItem(new string[] { type.extension, new string(type.description), type.offset + "", BitConverter.ToString(type.header).Replace('-', ' ') });
                item.Tag = type;
                listView_Types.Items.Add(item);
            }
            btnEdit.Enabled = false;
            btnDelete.Enabled = false;
        }

        private void listView_Types_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnEdit.Enabled = listView_Types.SelectedItems.Count == 1;
            btnDelete.Enabled = listView_Types.SelectedItems.Count == 1;
            if (listView_Types.SelectedItems.Count == 1)
            {
                ListViewItem item = listView_Types.SelectedItems[0];
                textBox_Extension.Text = item.SubItems[0].Text;
                textBox_Description.Text = item.SubItems[1].Text;
                textBox_Offset.Text = item.SubItems[2].Text;
                textBox_Header.Text = item.SubItems[3].Text;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                new FileExtensionManager().Add_User_Custom_Header(textBox_Offset.Text, textBox_Extension.Text, textBox_Description.Text, textBox_Header.Text);
            }
            catch (Exception ex)
            {
                // A store that could not be written was shown by the save.
                if (!(ex is IOException || ex is UnauthorizedAccessException))
                    Show_Refusal();
                return;
            }
            Load_Types();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                new FileExtensionManager().Edit_User_Custom_Header((HeadersStorageManager)listView_Types.SelectedItems[0].Tag, textBox_Offset.Text, textBox_Extension.Text, textBox_Description.Text, textBox_Header.Text);
            }
            catch (Exception ex)
            {
                // A store that could not be written was shown by the save.
                if (!(ex is IOException || ex is UnauthorizedAccessException))
                    Show_Refusal();
                return;
            }
            Load_Types();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                new FileExtensionManager().Delete_User_Custom_Header((HeadersStorageManager)listView_Types.SelectedItems[0].Tag);
            }
            catch (Exception)
            {
                return;
            }
            Load_Types();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Show_Refusal()
        {
            MessageBox.Show("The offset must be a number, and the header hexadecimal bytes separated by single spaces, for example FF D8 FF.", "Custom File Types", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
