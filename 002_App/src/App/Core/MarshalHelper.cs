/*
 * Copies a byte array into temporary unmanaged memory and reads it back as a new instance of the
 * target's structure type, which is returned. The passed object only supplies the type.
 */
namespace App.Core
{
    using System;
    using System.Runtime.InteropServices;

    internal class MarshalHelper
    {
        public static object BytesToStructure(byte[] data, object target)
        {
            IntPtr ptr = Marshal.AllocHGlobal(data.Length);
            Marshal.Copy(data, 0, ptr, data.Length);
            target = Marshal.PtrToStructure(ptr, target.GetType());
            Marshal.FreeHGlobal(ptr);
            return target;
        }
    }
}
