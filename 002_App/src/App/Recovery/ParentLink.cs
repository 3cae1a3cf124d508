namespace App.Recovery
{
    using System;

    /// <summary>
    /// A link from a ReiserFS object to its parent: the parent's key, then the object's own.
    /// </summary>
    internal struct ParentLink : IComparable
    {
        public ObjectKey ParentKey;
        public ObjectKey Key;

        public int CompareTo(object other)
        {
            ParentLink link = (ParentLink) other;
            int result = this.ParentKey.CompareTo(link.ParentKey);
            return result != 0 ? result : this.Key.CompareTo(link.Key);
        }
    }
}
