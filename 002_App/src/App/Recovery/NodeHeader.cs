namespace App.Recovery
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The head of a ReiserFS tree block (24 bytes): its level (1 for a leaf), its item count, its
    /// free space, and the right delimiting key.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct NodeHeader
    {
        public ushort Level;
        public ushort ItemCount;
        public ushort FreeSpace;
        public ushort Reserved;
        public ItemKey RightKey;

        public unsafe NodeHeader(byte* block)
        {
            this = *(NodeHeader*) block;
        }
    }
}
