namespace NtfsRecovery
{
    /// <summary>
    /// Node counts and the level for an index.
    /// </summary>
    internal struct IndexHeader
    {
        public uint RootNode;
        public uint LeafNode;
        public uint TotalNodes;
        public ushort Level;
        public ushort HeaderFlags;
    }
}
