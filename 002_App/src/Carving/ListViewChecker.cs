/*
 * Keeps the check state of frmBrowser.FoundFiles and the rows of a ListView in step, and counts
 * checked and unchecked files. UpdateCheckAll stores the list view, so SetItemChecked depends on
 * it having run first. File index i is applied to list view row i.
 */
using System.Windows.Forms;
using Dialogs;
using App.Imaging;

namespace Carving
{
	internal class ListViewChecker
	{
		public void SetItemChecked(int index, bool isChecked)
		{
			if (this.listView.InvokeRequired)
			{
				// On a worker thread, the method calls itself again on the control's UI thread
				// through Invoke, which waits until the row is updated.
				this.listView.Invoke(new SetItemCheckedHandler(this.SetItemChecked), new object[]
				{
					index,
					isChecked
				});
			}
			else
			{
				this.listView.Items[index].Checked = isChecked;
			}
		}

		public void UpdateCheckAll(Waiting_Form waitingForm, string command, bool apply, ListView targetListView)
		{
			this.listView = targetListView;
			this.checkedCount = 0;
			this.uncheckedCount = 0;
			// Without apply only counting happens; with apply and any command other than the two
			// below, both counts stay zero.
			if (!apply)
			{
				for (int i = 0; i < frmBrowser.FoundFiles.Count; i++)
				{
					if (frmBrowser.FoundFiles[i].IsChecked)
					{
						this.checkedCount++;
					}
					else if (!frmBrowser.FoundFiles[i].IsChecked)
					{
						this.uncheckedCount++;
					}
				}
			}
			else if (apply && command == "Check All")
			{
				for (int i = 0; i < frmBrowser.FoundFiles.Count; i++)
				{
					CarvedFile file = frmBrowser.FoundFiles[i];
					file.IsChecked = true;
					// Storing the copy back keeps the change if CarvedFile is a value type whose
					// list indexer returns a copy.
					frmBrowser.FoundFiles[i] = file;
					this.SetItemChecked(i, true);
				}
				this.checkedCount = frmBrowser.FoundFiles.Count;
				waitingForm.KeepOpen = false;
			}
			else if (apply && command == "Uncheck All")
			{
				for (int i = 0; i < frmBrowser.FoundFiles.Count; i++)
				{
					CarvedFile file = frmBrowser.FoundFiles[i];
					file.IsChecked = false;
					frmBrowser.FoundFiles[i] = file;
					this.SetItemChecked(i, false);
				}
				this.uncheckedCount = frmBrowser.FoundFiles.Count;
				waitingForm.KeepOpen = false;
			}
		}

		public void CountChecked()
		{
			// Adds to the current totals without resetting them, so calling it again counts each
			// file a second time.
			for (int i = 0; i < frmBrowser.FoundFiles.Count; i++)
			{
				if (frmBrowser.FoundFiles[i].IsChecked)
				{
					this.checkedCount++;
				}
				else if (!frmBrowser.FoundFiles[i].IsChecked)
				{
					this.uncheckedCount++;
				}
			}
		}

		public int checkedCount;

		public int uncheckedCount;

		private ListView listView;

		internal delegate void SetItemCheckedHandler(int index, bool isChecked);
	}
}
