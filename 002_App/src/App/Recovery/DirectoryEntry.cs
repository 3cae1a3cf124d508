namespace App.Recovery
{
    /// <summary>
    /// One entry of a ReiserFS directory: its name, the child's object id and the parent's.
    /// </summary>
    internal struct DirectoryEntry
    {
        public string Name;
        public ulong ObjectId;
        public ulong ParentId;
    }
}
