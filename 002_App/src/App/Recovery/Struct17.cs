namespace App.Recovery
{
    using System;

    /// <summary>
    /// A link from a ReiserFS object to its parent: the parent's key, then the object's own.
    /// </summary>
    internal struct Struct17 : IComparable
    {
        public Struct63 struct63_0;
        public Struct63 struct63_1;

        public int CompareTo(object other)
        {
            Struct17 link = (Struct17) other;
            int result = this.struct63_0.CompareTo(link.struct63_0);
            return result != 0 ? result : this.struct63_1.CompareTo(link.struct63_1);
        }
    }
}
