namespace App.Recovery
{
    using System;

    /// <summary>
    /// A link from a ReiserFS object to its parent: the parent's key, then the object's own.
    /// </summary>
    internal struct ParentLink : IComparable
    {
        public ObjectKey struct63_0;
        public ObjectKey struct63_1;

        public int CompareTo(object other)
        {
            ParentLink link = (ParentLink) other;
            int result = this.struct63_0.CompareTo(link.struct63_0);
            return result != 0 ? result : this.struct63_1.CompareTo(link.struct63_1);
        }
    }
}
