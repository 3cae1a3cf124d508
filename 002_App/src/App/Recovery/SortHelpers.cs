/*
 * Holds a comparer that orders FileEntry objects by Size, smallest first, with equal sizes
 * comparing as 0. It is a private nested class, so only code inside SortHelpers can create it.
 */
namespace App.Recovery
{
    using System.Collections;

    internal class SortHelpers
    {
        private class SizeComparer : IComparer
        {
            int IComparer.Compare(object x, object y)
            {
                FileEntry first = (FileEntry) x;
                FileEntry second = (FileEntry) y;
                if (first.Size == second.Size)
                {
                    return 0;
                }
                if (first.Size < second.Size)
                {
                    return -1;
                }
                if (first.Size > second.Size)
                {
                    return 1;
                }
                return 0;
            }
        }
    }
}
