/*
 * Keeps entries sorted by ObjectKey, which orders by object id and then by block; IndexOf finds a
 * slot that GetAt and SetAt then read or replace.
 */
namespace App.Recovery
{
    using System.Collections;

    /// <summary>
    /// The ReiserFS objects found by a scan, kept in key order.
    /// </summary>
    internal class EntryList
    {
        private SortedList entries = new SortedList();

        public int Count()
        {
            return this.entries.Count;
        }

        /// <summary>
        /// Assigning through the indexer replaces any entry under an equal key rather than adding a
        /// duplicate.
        /// </summary>
        public void Set(ObjectKey key, NodeEntry entry)
        {
            this.entries[key] = entry;
        }

        public void SetAt(int index, NodeEntry entry)
        {
            this.entries.SetByIndex(index, entry);
        }

        public int IndexOf(ObjectKey key)
        {
            // Gives -1 when the key is absent.
            return this.entries.IndexOfKey(key);
        }

        public object GetAt(int index)
        {
            return this.entries.GetByIndex(index);
        }
    }
}
