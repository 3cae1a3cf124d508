/*
 * Orders ListView rows by the text of one column: parsed as a decimal, parsed as a DateTime, or
 * compared as a string, depending on the sort-type string fixed at construction. The result's sign
 * is flipped for descending order.
 */
namespace App.Core
{
    using System;
    using System.Collections;
    using System.Windows.Forms;

    internal class ListViewItemComparer : IComparer
    {
        private int column;
        private string sortType;
        private SortOrder order;

        /// <summary>
        /// Sorts by the text of one column, read as "Numeric", "DateTime" or plain text.
        /// </summary>
        public ListViewItemComparer(int column, string sortType, SortOrder order)
        {
            this.column = column;
            this.sortType = sortType;
            this.order = order;
        }

        /// <summary>
        /// Null rows are handled before the sort direction is applied. Two nulls compare equal, and
        /// a null row sorts before any row even in descending order, because these early returns
        /// skip the negation below.
        /// </summary>
        public int Compare(object x, object y)
        {
            ListViewItem item = (ListViewItem) x;
            ListViewItem item2 = (ListViewItem) y;
            if ((item == null) && (item2 == null))
            {
                return 0;
            }
            if (item == null)
            {
                return -1;
            }
            if (item2 == null)
            {
                return 1;
            }
            int result;
            // Only the exact strings "Numeric" and "DateTime" select parsing; any other value
            // compares the text with string.Compare. Text that fails to parse makes decimal.Parse
            // or DateTime.Parse throw out of Compare.
            switch (this.sortType)
            {
                case "Numeric":
                {
                    decimal firstValue = decimal.Parse(item.SubItems[this.column].Text);
                    decimal secondValue = decimal.Parse(item2.SubItems[this.column].Text);
                    result = decimal.Compare(firstValue, secondValue);
                    break;
                }
                case "DateTime":
                {
                    DateTime time = DateTime.Parse(item.SubItems[this.column].Text);
                    DateTime time2 = DateTime.Parse(item2.SubItems[this.column].Text);
                    result = DateTime.Compare(time, time2);
                    break;
                }
                default:
                {
                    string first = item.SubItems[this.column].Text;
                    string second = item2.SubItems[this.column].Text;
                    result = string.Compare(first, second);
                    break;
                }
            }
            // Any order other than Ascending, including SortOrder.None, reverses the result. For
            // example, 3 against 5 gives -1 ascending and 1 otherwise.
            if (this.order == SortOrder.Ascending)
            {
                return result;
            }
            return -result;
        }
    }
}
