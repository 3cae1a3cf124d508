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
        public string Name;
        public UnixFileType FileType;
        public ulong ParentId;
        public ulong ObjectId;
        public long Size;
        public long StatOffset;
        public DateTime Changed;
        public DateTime Accessed;
        public DateTime Modified;
        public ObjectKey Key;
        public ObjectKey ParentKey;
        public SortedList Children;
        public ArrayList Blocks;
    }
}
