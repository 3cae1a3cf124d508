namespace NtfsRecovery
{
    /// <summary>
    /// The head of a ReiserFS directory entry: its hash offset, the parent's and its own object
    /// id, where its name lies in the item, and its state.
    /// </summary>
    internal struct IndexHeader
    {
        public uint Offset;
        public uint DirectoryId;
        public uint ObjectId;
        public ushort Location;
        public ushort State;
    }
}
