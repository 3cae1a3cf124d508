/*
 * Keeps FileRecord values in ~tempstore.dat inside the given folder, as fixed-size slots addressed
 * by index. The constructor creates an empty file when none exists, then opens a handle through
 * DiskSource's file calls. Each Write or Read marshals one struct to or from a byte buffer, seeks
 * to index times the record size, and transfers one slot.
 */
namespace App.Recovery
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization.Formatters.Binary;

    internal class TempStore
    {
        /// <summary>
        /// Set from Marshal.SizeOf of FileRecord, which is constant because both of its strings are
        /// inlined at fixed lengths, so every slot is the same size.
        /// </summary>
        private int recordSize = 0;
        private int handle;
        private BinaryFormatter formatter = new BinaryFormatter();
        private string storePath;

        public TempStore(string folder)
        {
            this.storePath = folder + @"\~tempstore.dat";
            if (!File.Exists(this.storePath))
            {
                FileStream stream = new FileStream(this.storePath, FileMode.Create, FileAccess.Write);
                stream.Close();
            }
            this.OpenStore();
        }

        private void OpenStore()
        {
            this.recordSize = Marshal.SizeOf(typeof(ScanBase.FileRecord));
            string path = this.storePath;
            this.handle = DiskSource.CreateFile(path, 0xc0000000, 3, 0, 3, 0, 0);
        }

        private void StructToBytes(object value, ref byte[] buffer)
        {
            IntPtr ptr = Marshal.AllocHGlobal(this.recordSize);
            Marshal.StructureToPtr(value, ptr, true);
            Marshal.Copy(ptr, buffer, 0, this.recordSize);
            Marshal.FreeHGlobal(ptr);
        }

        private void BytesToStruct(byte[] buffer, ref object value)
        {
            IntPtr ptr = Marshal.AllocHGlobal(this.recordSize);
            Marshal.Copy(buffer, 0, ptr, this.recordSize);
            value = Marshal.PtrToStructure(ptr, value.GetType());
            Marshal.FreeHGlobal(ptr);
        }

        /// <summary>
        /// Writes a record into its slot, by index.
        /// </summary>
        public unsafe void Write(ScanBase.FileRecord record, int index)
        {
            byte[] buffer = new byte[this.recordSize];
            this.StructToBytes(record, ref buffer);
            // The offset is computed in 64 bits and split: the low 32 bits go in directly and the
            // high 32 bits through the pointer. An offset of 0x100000200 gives low 0x200 and high
            // 1.
            long offset = (long)index * this.recordSize;
            int high = (int)(offset >> 32);
            int written = 0;
            DiskSource.SetFilePointer(this.handle, (uint)offset, &high, 0);
            fixed (byte* data = buffer)
            {
                DiskSource.WriteFile(this.handle, data, this.recordSize, &written, 0);
            }
        }

        public unsafe void Read(ref ScanBase.FileRecord record, int index)
        {
            byte[] buffer = new byte[this.recordSize];
            long offset = (long)index * this.recordSize;
            int high = (int)(offset >> 32);
            int read = 0;
            DiskSource.SetFilePointer(this.handle, (uint)offset, &high, 0);
            fixed (byte* data = buffer)
            {
                DiskSource.ReadFile(this.handle, data, (uint)this.recordSize, &read, 0);
            }
            // The record is boxed so BytesToStruct can take the runtime type from it; a new boxed
            // struct comes back and is unboxed into record.
            object value = record;
            this.BytesToStruct(buffer, ref value);
            record = (ScanBase.FileRecord)value;
        }
    }
}
