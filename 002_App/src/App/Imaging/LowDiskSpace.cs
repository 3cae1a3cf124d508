/*
 * Modal dialog shown when a folder's disk lacks room for a file; it states the free and needed
 * sizes taken from the checker. Each of the four buttons stores its ExportMode in Result and
 * closes the form, and callers read Result after the dialog closes, plus NewFolder when Result is
 * OtherFolder.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Imaging2;

namespace App.Imaging
{
    /// <summary>
    /// Asked when the target folder's disk has too little space for the next file: try again
    /// (Append), cancel all (Replace), save it and the rest in another folder (Skip, NewFolder) or
    /// skip this file (Default).
    /// </summary>
    internal class LowDiskSpace : Form
    {
        /// <summary>
        /// Only button clicks assign Result, so closing the window any other way leaves SkipFile.
        /// </summary>
        public global::Layout.ExportMode Result = global::Layout.ExportMode.SkipFile;
        /// <summary>
        /// Set only by the Other Folder button once a folder has been picked; otherwise it stays
        /// empty.
        /// </summary>
        public string NewFolder = "";

        public LowDiskSpace(string fileName, string folder, DiskSpaceChecker checker)
        {
            Label message = new Label();
            message.Text = "There is not enough free space in '" + folder + "' to save '" + fileName + "' (" + global::Layout.SizeConverter.FormatSize(checker.freeBytes) + " free, " + global::Layout.SizeConverter.FormatSize(checker.requiredBytes) + " needed).\n\nFree some space and try again, choose another folder, skip this file or cancel saving.";
            message.SetBounds(12, 12, 420, 70);
            this.Controls.Add(message);
            this.AddButton("Try Again", 12, global::Layout.ExportMode.TryAgain);
            this.AddButton("Other Folder...", 120, global::Layout.ExportMode.OtherFolder);
            this.AddButton("Skip File", 228, global::Layout.ExportMode.SkipFile);
            this.AddButton("Cancel All", 336, global::Layout.ExportMode.CancelAll);
            this.ClientSize = new Size(444, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Low Disk Space";
        }

        private void AddButton(string text, int left, global::Layout.ExportMode result)
        {
            Button button = new Button();
            button.Text = text;
            // All buttons sit at y = 92, below the 70-pixel-high message, and their left edges
            // step by 108 (96 wide plus a 12 gap).
            button.SetBounds(left, 92, 96, 25);
            button.Click += delegate
            {
                // Cancelling the folder browser returns before Result is set, so the dialog stays
                // open and the user can choose again.
                if (result == global::Layout.ExportMode.OtherFolder)
                {
                    FolderBrowserDialog dialog = new FolderBrowserDialog();
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    this.NewFolder = dialog.SelectedPath;
                }
                this.Result = result;
                this.Close();
            };
            this.Controls.Add(button);
        }
    }
}
