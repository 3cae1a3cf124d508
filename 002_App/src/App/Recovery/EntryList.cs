namespace App.Recovery
{
    using System.Collections;

    /// <summary>
    /// The ReiserFS objects found by a scan, kept in key order.
    /// </summary>
    internal class EntryList
    {
        private SortedList entries = new SortedList();

        public int method_0()
        {
            return this.entries.Count;
        }

        public void method_1(ObjectKey key, NodeEntry entry)
        {
            this.entries[key] = entry;
        }

        public void method_3(int index, NodeEntry entry)
        {
            this.entries.SetByIndex(index, entry);
        }

        public int method_4(ObjectKey key)
        {
            return this.entries.IndexOfKey(key);
        }

        public object method_5(int index)
        {
            return this.entries.GetByIndex(index);
        }
    }
}
