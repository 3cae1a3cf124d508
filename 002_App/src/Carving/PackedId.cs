namespace Carving
{
    /// <summary>
    /// A pixel's four bytes: blue, green, red and alpha.
    /// </summary>
    internal struct PackedId
    {
        public byte Blue;
        public byte Green;
        public byte Red;
        public byte Alpha;
    }
}
