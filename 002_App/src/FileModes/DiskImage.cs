namespace FileModes
{
    using App.Recovery;
    using FileSystemStructs;
    using global::Recovery.PhysicalMedia;
    using System;
    using System.Collections;
    using System.Text;

    /// <summary>
    /// The volumes of each drive (device -> SortedList of volume name -> ImageHeader), read from the
    /// drive's partition table and the volumes' first sectors. Volume names are drive letters,
    /// given in the order the volumes are found.
    /// </summary>
    internal class DiskImage
    {
        public static SortedList sortedList_1 = new SortedList();
        private static char nextLetter = 'C';

        /// <summary>
        /// A volume: long_0 its number of sectors, long_2 its first sector on the device, long_5 the
        /// sector in the volume of a ReiserFS superblock, string_1 its label, string_2 its file-system name.
        /// </summary>
        public struct ImageHeader
        {
            public long long_0;
            public long long_2;
            public long long_5;
            public string string_1;
            public string string_2;
            public App.Recovery.ScanBase.BootSector struct9_0;
        }

        public static void AddDevice(string device)
        {
            DiskSource source;
            if (PhysicalDrive.smethod_6(device))
            {
                source = new LocalDiskSource(device, PhysicalDrive.smethod_1(device));
            }
            else if (PhysicalDrive.smethod_4(device))
            {
                source = new NtfsRecovery.RemoteDiskSource(PhysicalDrive.SessionKey(device), (RemoteSession) Headers.ObjectStore.smethod_0(PhysicalDrive.SessionKey(device)), device);
            }
            else
            {
                source = new FileImageSource(device);
            }
            SortedList volumes = new SortedList();
            sortedList_1[device] = volumes;
            byte[] mbr = source.ReadSector(0L, 1u);
            if (mbr == null || mbr[510] != 0x55 || mbr[511] != 0xAA)
            {
                return;
            }
            for (int entry = 0x1BE; entry < 0x1FE; entry += 16)
            {
                ImageHeader header = new ImageHeader();
                header.long_2 = BitConverter.ToUInt32(mbr, entry + 8);
                header.long_0 = BitConverter.ToUInt32(mbr, entry + 12);
                if (mbr[entry + 4] == 0 || header.long_0 == 0L)
                {
                    continue;
                }
                header.long_5 = 128L;
                byte[] boot = source.ReadSector(header.long_2, 1u);
                byte[] super = source.ReadSector(header.long_2 + header.long_5, 1u);
                header.string_2 = FileSystemName(boot, super);
                header.string_1 = header.string_2.StartsWith("FAT") ? Encoding.ASCII.GetString(boot, header.string_2 == "FAT32" ? 71 : 43, 11).Trim() : "";
                volumes[nextLetter++ + ":"] = header;
            }
        }

        /// <summary>
        /// Names the file system from a volume's first sector, or from the sector 64 KiB into it
        /// that holds a ReiserFS superblock; "" when none is known.
        /// </summary>
        private static string FileSystemName(byte[] boot, byte[] super)
        {
            if (boot != null && Encoding.ASCII.GetString(boot, 3, 8) == "NTFS    ")
            {
                return "NTFS";
            }
            if (boot != null && Encoding.ASCII.GetString(boot, 82, 8) == "FAT32   ")
            {
                return "FAT32";
            }
            if (boot != null && Encoding.ASCII.GetString(boot, 54, 5).StartsWith("FAT1"))
            {
                return Encoding.ASCII.GetString(boot, 54, 5);
            }
            if (super != null && Encoding.ASCII.GetString(super, 52, 9).StartsWith("ReIsEr"))
            {
                return "REISERFS";
            }
            return "";
        }

        /// <summary>
        /// The number of sectors of the volume being scanned.
        /// </summary>
        public static long long_0;

        public static void smethod_3(long sectors)
        {
            long_0 = sectors;
        }

        public static string smethod_4(string volume, ref string imagePath)
        {
            return smethod_5(volume, imagePath).string_2 ?? "";
        }

        public static ImageHeader smethod_5(string volume, string device)
        {
            SortedList volumes = (SortedList) sortedList_1[device];
            if (volumes == null || !volumes.ContainsKey(volume))
            {
                return new ImageHeader();
            }
            return (ImageHeader) volumes[volume];
        }

        /// <summary>
        /// The volume's header, and in device the drive that holds it.
        /// </summary>
        public static ImageHeader smethod_6(string volume, ref string device)
        {
            foreach (DictionaryEntry drive in sortedList_1)
            {
                if (((SortedList) drive.Value).ContainsKey(volume))
                {
                    device = (string) drive.Key;
                    return (ImageHeader) ((SortedList) drive.Value)[volume];
                }
            }
            return new ImageHeader();
        }

        public static void smethod_7(ImageHeader header, string volume, string device)
        {
            ((SortedList) sortedList_1[device])[volume] = header;
        }
    }
}
