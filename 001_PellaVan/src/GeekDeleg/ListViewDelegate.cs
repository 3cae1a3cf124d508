using System.Windows.Forms;

namespace GeekDeleg
{
    /// <summary>
    /// Adds a log row (text and three sub-items) at the top of a list from any thread, so the
    /// newest line shows first. A null list is skipped.
    /// </summary>
    public static class ListViewDelegate
    {
        private delegate void FillListCallback(ListView list, string[] row);

        public static void FillList(ListView list, string[] row)
        {
            if (list == null)
                return;
            if (list.InvokeRequired)
            {
                list.Invoke(new FillListCallback(FillList), list, row);
                return;
            }
            ListViewItem item = new ListViewItem(row[0]);
            item.SubItems.Add(row[1]);
            item.SubItems.Add(row[2]);
            item.SubItems.Add(row[3]);
            list.Items.Insert(0, item);
        }
    }
}
