using System;
using System.Runtime.InteropServices;

namespace GeekInitiate
{
    /// <summary>
    /// Copies structures to and from their marshalled bytes.
    /// </summary>
    public static class StructToBuffer
    {
        /// <summary>
        /// buffer becomes a new array of Marshal.SizeOf(obj) bytes holding obj.
        /// </summary>
        public static void StructureToByteArray(object obj, ref byte[] buffer)
        {
            int len = Marshal.SizeOf(obj);
            buffer = new byte[len];
            IntPtr ptr = Marshal.AllocHGlobal(len);
            Marshal.StructureToPtr(obj, ptr, false);
            Marshal.Copy(ptr, buffer, 0, len);
            Marshal.FreeHGlobal(ptr);
        }

        /// <summary>
        /// obj must hold an instance of the target structure; it is replaced by the one read from
        /// bytearray, which must be at least that structure's size.
        /// </summary>
        public static void ByteArrayToStructure(byte[] bytearray, ref object obj)
        {
            IntPtr ptr = Marshal.AllocHGlobal(bytearray.Length);
            Marshal.Copy(bytearray, 0, ptr, bytearray.Length);
            obj = Marshal.PtrToStructure(ptr, obj.GetType());
            Marshal.FreeHGlobal(ptr);
        }
    }
}
