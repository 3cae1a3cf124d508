/*
 * Declares small binary layouts: a version pair, a header with a three-byte signature, an integer
 * range, and two packed records of 7 and 9 bytes.
 */
using System.Runtime.InteropServices;

namespace Headers
{
    internal struct VersionPair
    {
        public uint Major;
        public uint Minor;
    }

    internal struct ArrayHeader
    {
        /// <summary>
        /// ByValArray marshals Signature as three inline bytes, so HeaderFlags follows at byte 3
        /// and Length at byte 4, for 8 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] Signature;
        public byte HeaderFlags;
        public uint Length;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Range
    {
        public int RangeStart;
        public int RangeEnd;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PackedHeader
    {
        private int value;
        private short length;
        private byte flags;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TimedEntry
    {
        public long Timestamp;
        public byte Kind;
    }
}
