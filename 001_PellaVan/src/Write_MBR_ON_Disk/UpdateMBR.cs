using System;
using GeekInitiate;

namespace Write_MBR_ON_Disk
{
    /// <summary>
    /// Writes a cloned partition's entry into the destination drive's MBR.
    /// </summary>
    public static class UpdateMBR
    {
        /// <summary>
        /// Gives entry partitionNumber (1 to 4) of the MBR read through read the boot flag, type
        /// and sector count of sourceEntry, the source partition's 16-byte MBR entry, and writes
        /// the MBR back through write. The entry keeps its own start sector, and its sector count
        /// is cut to what is left of the drive after that start; driveSize is the drive's length
        /// in bytes.
        /// </summary>
        public static void ChangeClonePartitionInfo(SectorReader read, SectorReader write, int partitionNumber, byte[] sourceEntry, long driveSize)
        {
            if (partitionNumber < 1 || partitionNumber > 4 || sourceEntry == null)
                return;
            byte[] mbr = read.ReadSector(0, 1u);
            if (mbr == null)
                return;
            int entry = 446 + (partitionNumber - 1) * 16;
            long start = BitConverter.ToUInt32(mbr, entry + 8);
            long count = BitConverter.ToUInt32(sourceEntry, 12);
            if (start + count > driveSize / 512)
                count = driveSize / 512 - start;
            mbr[entry] = sourceEntry[0];
            mbr[entry + 4] = sourceEntry[4];
            Buffer.BlockCopy(BitConverter.GetBytes((uint)count), 0, mbr, entry + 12, 4);
            write.WriteSector(0, mbr);
        }
    }
}
