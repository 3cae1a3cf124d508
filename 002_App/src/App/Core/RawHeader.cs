/*
 * Lays out a 16-byte header: eight single marker bytes, then an unsigned 32-bit offset and an
 * unsigned 32-bit length.
 */
namespace App.Core
{
    internal struct RawHeader
    {
        public byte Marker0;
        public byte Marker1;
        public byte Marker2;
        public byte Marker3;
        public byte Marker4;
        public byte Marker5;
        public byte Marker6;
        public byte Marker7;
        public uint Offset;
        public uint Length;
    }
}
