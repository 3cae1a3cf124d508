namespace Carving
{
    /// <summary>
    /// Four bytes held as separate parts.
    /// </summary>
    internal struct PackedId
    {
        public byte Part0;
        public byte Part1;
        public byte Part2;
        public byte Part3;
    }
}
