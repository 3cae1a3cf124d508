namespace App.Recovery
{
    using System;

    /// <summary>
    /// The key of a ReiserFS object: its object id and the block that holds it.
    /// </summary>
    internal struct ObjectKey : IComparable
    {
        public ulong ObjectId;
        public ulong Block;

        public int CompareTo(object other)
        {
            ObjectKey key = (ObjectKey) other;
            int result = this.ObjectId.CompareTo(key.ObjectId);
            return result != 0 ? result : this.Block.CompareTo(key.Block);
        }
    }
}
