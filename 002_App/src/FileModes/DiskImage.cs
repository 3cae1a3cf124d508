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
        public static SortedList Volumes = new SortedList();
        private static char nextLetter = 'C';

        /// <summary>
        /// A volume: sectorCount its number of sectors, firstSector its first sector on the device,
        /// superBlockSector the sector in the volume of a ReiserFS superblock, label its label,
        /// fileSystem its file-system name.
        /// </summary>
        public struct ImageHeader
        {
            public long sectorCount;
            public long firstSector;
            public long superBlockSector;
            public string label;
            public string fileSystem;
            public App.Recovery.ScanBase.BootSector bootSector;
        }

        public static void AddDevice(string device)
        {
            DiskSource source;
            if (PhysicalDrive.IsPhysicalDrive(device))
            {
                source = new LocalDiskSource(device, PhysicalDrive.GetLocalDrive(device));
            }
            else if (PhysicalDrive.IsRemote(device))
            {
                source = new NtfsRecovery.RemoteDiskSource(PhysicalDrive.SessionKey(device), (RemoteSession) Headers.ObjectStore.Get(PhysicalDrive.SessionKey(device)), device);
            }
            else
            {
                source = new FileImageSource(device);
            }
            SortedList volumes = new SortedList();
            Volumes[device] = volumes;
            byte[] mbr = source.ReadSector(0L, 1u);
            if (mbr == null || mbr[510] != 0x55 || mbr[511] != 0xAA)
            {
                return;
            }
            for (int entry = 0x1BE; entry < 0x1FE; entry += 16)
            {
                ImageHeader header = new ImageHeader();
                header.firstSector = BitConverter.ToUInt32(mbr, entry + 8);
                header.sectorCount = BitConverter.ToUInt32(mbr, entry + 12);
                if (mbr[entry + 4] == 0 || header.sectorCount == 0L)
                {
                    continue;
                }
                header.superBlockSector = 128L;
                byte[] boot = source.ReadSector(header.firstSector, 1u);
                byte[] super = source.ReadSector(header.firstSector + header.superBlockSector, 1u);
                header.fileSystem = FileSystemName(boot, super);
                header.label = header.fileSystem.StartsWith("FAT") ? Encoding.ASCII.GetString(boot, header.fileSystem == "FAT32" ? 71 : 43, 11).Trim() : "";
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
        public static long ScanSectorCount;

        public static void SetScanSectorCount(long sectors)
        {
            ScanSectorCount = sectors;
        }

        public static string GetFileSystem(string volume, ref string imagePath)
        {
            return GetHeader(volume, imagePath).fileSystem ?? "";
        }

        public static ImageHeader GetHeader(string volume, string device)
        {
            SortedList volumes = (SortedList) Volumes[device];
            if (volumes == null || !volumes.ContainsKey(volume))
            {
                return new ImageHeader();
            }
            return (ImageHeader) volumes[volume];
        }

        /// <summary>
        /// The volume's header, and in device the drive that holds it.
        /// </summary>
        public static ImageHeader FindHeader(string volume, ref string device)
        {
            foreach (DictionaryEntry drive in Volumes)
            {
                if (((SortedList) drive.Value).ContainsKey(volume))
                {
                    device = (string) drive.Key;
                    return (ImageHeader) ((SortedList) drive.Value)[volume];
                }
            }
            return new ImageHeader();
        }

        public static void SetHeader(ImageHeader header, string volume, string device)
        {
            ((SortedList) Volumes[device])[volume] = header;
        }
    }
}
