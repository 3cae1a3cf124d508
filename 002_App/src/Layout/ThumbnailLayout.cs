/*
 * Lays Image_Control items out in a fixed grid on a ListView. Arrange takes the column and row
 * counts from the view size and the frmBrowser cell sizes, then places items row by row, adding
 * each one through Invoke when called off the UI thread. Once IsArranged is set, the loops stop,
 * so a layout runs only once until IsArranged is set back to false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Scanning;

namespace Layout
{
	internal class ThumbnailLayout
	{
		internal delegate void AddControlDelegate(Image_Control c);

		internal delegate void BeginUpdateDelegate(ListView listview);

		internal delegate void EndUpdateDelegate(ListView listview);

		private ListView listView;

		private int startValue;

		private int currentValue;

		public bool IsArranged;

		private int topMargin = 0;

		private int leftMargin = 0;

		public ThumbnailLayout(ListView targetView, int value)
		{
			listView = targetView;
			startValue = value;
			currentValue = value;
		}

		/// <summary>
		/// When needed, it re-invokes itself through Invoke on the view's thread, so the add always
		/// runs on the UI thread.
		/// </summary>
		public void AddItemToView(Image_Control imageControl)
		{
			if (listView.InvokeRequired)
			{
				AddControlDelegate method = AddItemToView;
				listView.Invoke(method, imageControl);
			}
			else
			{
				listView.Controls.Add(imageControl);
			}
		}

		public void BeginUpdateSafe(ListView view)
		{
			if (view.InvokeRequired)
			{
				BeginUpdateDelegate method = BeginUpdateSafe;
				view.Invoke(method, view);
			}
			else
            {
				view.BeginUpdate();
            }
        }

		public void EndUpdateSafe(ListView view)
		{
			if (view.InvokeRequired)
			{
				EndUpdateDelegate method = EndUpdateSafe;
				view.Invoke(method, view);
			}
			else
			{
				view.EndUpdate();
			}
		}

		public void Arrange(List<Image_Control> items)
		{
			ArrangeItems(items);
		}

		private void ArrangeItems(List<Image_Control> items)
		{
			try
			{
				if (items == null)
				{
					return;
				}
				int height = listView.Height;
				int width = listView.Width;
				// Columns come from the width minus the margin ThumbnailListMargin, divided by the cell width ThumbnailCellWidth.
				// With width 800, ThumbnailListMargin 20 and ThumbnailCellWidth 130, that gives 6 columns.
				int columns = (width - App.Imaging.frmBrowser.ThumbnailListMargin) / App.Imaging.frmBrowser.ThumbnailCellWidth;
				int rows = height / App.Imaging.frmBrowser.ThumbnailCellHeight;
				int imageCount = 0;
				BeginUpdateSafe(listView);
				int maxY = rows * App.Imaging.frmBrowser.ThumbnailCellHeight;
				int maxX = columns * App.Imaging.frmBrowser.ThumbnailCellWidth;
				// Rows step by the cell height, since topMargin is 0, and run while i is at most
				// maxY plus one cell, so rows + 2 rows are tried. For example, height 600 and cell
				// height 150 give rows 4 and y values 0, 150, and so on up to 750.
				for (int i = topMargin; i <= maxY + App.Imaging.frmBrowser.ThumbnailCellHeight && !IsArranged; i += App.Imaging.frmBrowser.ThumbnailCellHeight + topMargin)
				{
					// Columns start at x 10. With maxX 780 and cell width 130 this gives x = 10,
					// 140 and so on up to 660, which is six columns. Items past the last grid cell
					// are not placed.
					for (int x = 10; x < maxX && !IsArranged; x += App.Imaging.frmBrowser.ThumbnailCellWidth)
					{
						try
                        {
                            if (imageCount < items.Count)
                            {
								Image_Control image_Control = items[imageCount];
								image_Control.Location = new System.Drawing.Point(x, i);
								AddItemToView(image_Control);
								imageCount++;
							}
						}
						catch (Exception e)
						{
							App.Imaging2.ErrorReporter.ShowException(e);
						}
					}
				}
				EndUpdateSafe(listView);
				IsArranged = true;
			}
			catch (Exception e)
			{
				App.Imaging2.ErrorReporter.ShowException(e);
			}
			finally
            {
                // Set even after an error, so a later Arrange does not retry a failed layout.
                IsArranged = true;
            }
		}
	}
}
