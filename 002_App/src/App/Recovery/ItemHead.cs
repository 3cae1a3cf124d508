namespace App.Recovery
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The head of one item in a ReiserFS leaf (24 bytes): its key, the entry count of a directory
    /// item, the item's length and its place in the block, and the key format (1 for a 3.6 key).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ItemHead
    {
        public ItemKey Key;
        public short EntryCount;
        public ushort Length;
        public ushort Location;
        public ushort Format;

        public unsafe ItemHead(byte* head)
        {
            this = *(ItemHead*) head;
        }
    }
}
