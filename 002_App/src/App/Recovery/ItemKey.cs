namespace App.Recovery
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// A ReiserFS key as it lies on disk (16 bytes): the parent's object id, the object id, then the
    /// offset and the uniqueness of a 3.5 key (0 stat data, 500 directory entries, -2 block pointers,
    /// -1 direct data); a 3.6 key keeps the type in the top four bits of the last word instead.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ItemKey
    {
        public uint ParentId;
        public uint ObjectId;
        public uint Offset;
        public int Uniqueness;
    }
}
