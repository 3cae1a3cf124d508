namespace App.Recovery
{
    /// <summary>
    /// One entry of a ReiserFS directory: its name, the child's object id and the parent's.
    /// </summary>
    internal struct DirectoryEntry
    {
        public string string_0;
        public ulong ulong_0;
        public ulong ulong_1;
    }
}
