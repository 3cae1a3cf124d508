namespace App.Recovery
{
    using FileModes;
    using System;
    using System.Collections;

    /// <summary>
    /// A ReiserFS file or folder: name, type, parent and own object ids, size, the change, access
    /// and modify times, where its stat data lies (bytes into the volume), its own and its parent's
    /// key, its directory entries by child object id, and the blocks that hold its data.
    /// </summary>
    internal struct NodeEntry
    {
        public string string_0;
        public UnixFileType enum3_0;
        public ulong ulong_0;
        public ulong ulong_1;
        public long long_0;
        public long long_1;
        public DateTime dateTime_0;
        public DateTime dateTime_1;
        public DateTime dateTime_2;
        public ObjectKey struct63_0;
        public ObjectKey struct63_1;
        public SortedList sortedList_0;
        public ArrayList arrayList_0;
    }
}
