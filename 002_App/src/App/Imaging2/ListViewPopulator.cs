using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Imaging2
{
    /// <summary>
    /// Fills a ListView from frmBrowser.FoundFiles, marshalling each control call to the UI thread so
    /// it can run on a worker thread.
    /// </summary>
    class ListViewPopulator
    {
		private double itemsPerPercent;

		private int currentIndex;

		private int totalCount;

		private int progressPercent;

		private bool finished;

		internal delegate void BeginUpdateHandler(ListView listview);

		internal delegate void EndUpdateHandler(ListView listview);

		internal delegate void AddItemsHandler(ref ListView details_listview, ListViewItem[] items);

		/// <summary>
		/// Progress stays at its last value while itemsPerPercent is 0, which is the case for an empty
		/// list. Example: 250 files gives 2.5 items per percent, so index 100 reports 40.
		/// </summary>
		public int Progress()
		{
			if (this.itemsPerPercent > 0.0)
			{
				this.progressPercent = System.Convert.ToInt32(this.currentIndex / this.itemsPerPercent);
			}
			return this.progressPercent;
		}

		public bool IsFinished()
		{
			return this.finished;
		}

		public void BeginListUpdate(ListView listView)
		{
			// Calls itself through Invoke so that BeginUpdate runs on the thread that owns the
			// control.
			if (listView.InvokeRequired)
			{
				ListViewPopulator.BeginUpdateHandler method = new ListViewPopulator.BeginUpdateHandler(this.BeginListUpdate);
				listView.Invoke(method, new object[]
				{
					listView
				});
			}
			else
			{
				listView.BeginUpdate();
			}
		}

		public void EndListUpdate(ListView listView)
		{
			if (listView.InvokeRequired)
			{
				ListViewPopulator.EndUpdateHandler method = new ListViewPopulator.EndUpdateHandler(this.EndListUpdate);
				listView.Invoke(method, new object[]
				{
					listView
				});
			}
			else
			{
				listView.EndUpdate();
			}
		}

		/// <summary>
		/// The ref parameter matches AddItemsHandler; Invoke passes the arguments by value, so any
		/// reassignment is not seen by the caller.
		/// </summary>
		public void AddItems(ref ListView listView, ListViewItem[] items)
		{
			if (listView.InvokeRequired)
			{
				ListViewPopulator.AddItemsHandler method = new ListViewPopulator.AddItemsHandler(this.AddItems);
				listView.Invoke(method, new object[]
				{
					listView,
					items
				});
			}
			else
			{
				listView.Items.AddRange(items);
			}
		}

		public void PopulateListView(ListView listView)
		{
			// Only the items after those already in the list are added, so repeated calls append
			// new files without duplicating any.
			int count = listView.Items.Count;
			this.BeginListUpdate(listView);
			int total = App.Imaging.frmBrowser.FoundFiles.Count;
			ListViewItem[] newItems = new ListViewItem[total - count];
			for (int i = count; i < total; i++)
			{
				// Slots that are skipped stay null in the array that gets added.
				if (i >= listView.Items.Count)
				{
					Carving.CarvedFile file = App.Imaging.frmBrowser.FoundFiles[i];
					checked
					{
						string[] items = new string[]
						{
							file.FileName,
							file.SizeText
						};
						ListViewItem listViewItem = new ListViewItem(items);
						listViewItem.ImageKey = file.Extension.ToLower() + ".png";
						listViewItem.Checked = file.IsChecked;
						// Tag holds the index into FoundFiles, so a selected item can be traced back
						// to its file.
						listViewItem.Tag = i;
						newItems[i - count] = listViewItem;
					}
				}
			}
			this.AddItems(ref listView, newItems);
			this.EndListUpdate(listView);
		}

		public void PopulateListViewWithProgress(ListView listView)
		{
			try
			{
				this.finished = false;
				int count = listView.Items.Count;
				this.totalCount = App.Imaging.frmBrowser.FoundFiles.Count;
				// Divided as doubles, so 250 files gives 2.5 and the last index reports no more than 100.
				this.itemsPerPercent = this.totalCount / 100.0;
				this.BeginListUpdate(listView);
				// Only the items after those already in the list are added, as in PopulateListView.
				ListViewItem[] newItems = new ListViewItem[this.totalCount - count];
				for (int i = count; i < this.totalCount; i++)
				{
					if (i >= listView.Items.Count)
					{
						Carving.CarvedFile file = App.Imaging.frmBrowser.FoundFiles[i];
						checked
						{
							string[] items = new string[]
							{
								file.FileName,
								file.SizeText
							};
							ListViewItem listViewItem = new ListViewItem(items);
							listViewItem.ImageKey = file.Extension.ToLower() + ".png";
							listViewItem.Checked = file.IsChecked;
							listViewItem.Tag = i;
							this.currentIndex = i;
							newItems[i - count] = listViewItem;
						}
					}
				}
				this.AddItems(ref listView, newItems);
				this.finished = true;
			}
			catch (Exception ex)
			{
				ErrorReporter.ShowException(ex);
			}
			finally
			{
				// Set in finally so that a poller waiting on IsFinished stops, and the list repaints,
				// even after an error.
				this.EndListUpdate(listView);
				this.finished = true;
			}
		}
	}
}
