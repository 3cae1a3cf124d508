/*
 * Describes a packed, fixed-size entry record. It opens with a RawHeader and holds sizes, tick
 * timestamps and inline fixed-length text fields.
 */
using System.Runtime.InteropServices;
using App.Core;

namespace App.Recovery
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FileEntry
    {
        public RawHeader Header;
        public int Attributes;
        public long Size;
        public long CreatedTicks;
        public long ModifiedTicks;
        /// <summary>
        /// ByValTStr stores the text inline in SizeConst characters, including a terminating null,
        /// so at most 14 characters survive marshalling here. With the default ANSI character set,
        /// each string takes its SizeConst in bytes and the whole struct marshals to 198 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
        public string ShortName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 35)]
        public string Path;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 35)]
        public string Owner;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
        public string Extension;
        public long AccessedTicks;
        public long ChangedTicks;
        public long AllocatedSize;
        public byte Flag;
        public int Index;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
        public string Comment;
    }
}
