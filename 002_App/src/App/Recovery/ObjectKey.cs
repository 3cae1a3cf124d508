namespace App.Recovery
{
    using System;

    /// <summary>
    /// The key of a ReiserFS object: its object id and the block that holds it.
    /// </summary>
    internal struct ObjectKey : IComparable
    {
        public ulong ulong_0;
        public ulong ulong_1;

        public int CompareTo(object other)
        {
            ObjectKey key = (ObjectKey) other;
            int result = this.ulong_0.CompareTo(key.ulong_0);
            return result != 0 ? result : this.ulong_1.CompareTo(key.ulong_1);
        }
    }
}
