namespace Recovery.PhysicalMedia
{
    using App.Recovery;
    using FileModes;
    using FileSystemStructs;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;

    /// <summary>
    /// The drives of this machine, found by opening \\.\PhysicalDriveN until one fails, the disk
    /// image files that the user opens as drives, and the drives of other machines connected to.
    /// </summary>
    internal class PhysicalDrive
    {
        public static int SectorSize = 512;
        public static List<string> Drives = new List<string>();
        private static Dictionary<string, string[]> remote = new Dictionary<string, string[]>();

        public PhysicalDrive()
        {
            for (int number = 0; ; number++)
            {
                string device = "PhysicalDrive" + number;
                int handle = DiskSource.CreateFile("\\\\.\\" + device, 0x80000000u, 3u, 0u, 3u, 0u, 0u);
                if (handle == -1)
                {
                    break;
                }
                DiskSource.CloseHandle(handle);
                PhysicalDrive.AddDrive(device);
            }
        }

        /// <summary>
        /// Lists a drive, or a disk image file, with the volumes of its partition table.
        /// </summary>
        public static void AddDrive(string device)
        {
            if (!Drives.Contains(device))
            {
                Drives.Add(device);
                DiskImage.AddDevice(device);
            }
        }

        /// <summary>
        /// Connects to the program that serves the drives of another machine and lists them beside
        /// this machine's, each as "host\name" with the host as its session key. Gives "" when
        /// connected, else the message for the user.
        /// </summary>
        public static string AddMachine(string host, int port)
        {
            RemoteSession session;
            List<string> drives;
            try
            {
                session = new RemoteSession(host, port);
                drives = session.Drives();
            }
            catch (SocketException)
            {
                return "Cannot connect to " + host + " on port " + port + ". Check that the machine is on and that it serves its drives.";
            }
            Headers.ObjectStore.Add(host, session);
            foreach (string drive in drives)
            {
                string[] fields = drive.Split(new char[] { ' ' }, 4);
                remote[host + "\\" + fields[0]] = fields;
                AddDrive(host + "\\" + fields[0]);
            }
            return "";
        }

        /// <summary>
        /// The session key to read a device with: its machine's for a drive of another machine, else "".
        /// </summary>
        public static string SessionKey(string device)
        {
            return IsRemote(device) ? device.Substring(0, device.LastIndexOf('\\')) : "";
        }

        public static bool IsPhysicalDrive(string device)
        {
            return device.StartsWith("PhysicalDrive", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsRemote(string device)
        {
            return remote.ContainsKey(device);
        }

        public static bool HasRemoteSession(string device)
        {
            return IsRemote(device) && Headers.ObjectStore.Get(SessionKey(device)) is RemoteSession;
        }

        public static LocalDrive GetLocalDrive(string device)
        {
            return new LocalDrive();
        }

        public static long GetFirstSector(string device)
        {
            return 0L;
        }

        /// <summary>
        /// The number of sectors of a drive or an image file.
        /// </summary>
        public static long GetSectorCount(string device)
        {
            if (IsRemote(device))
            {
                return long.Parse(remote[device][1]);
            }
            if (!IsPhysicalDrive(device))
            {
                return new FileInfo(device).Length / SectorSize;
            }
            byte[] length = Query(device, 0x7405C, new byte[0], 8);
            return length == null ? 0L : BitConverter.ToInt64(length, 0) / SectorSize;
        }

        public static string GetSerialNumber(string device)
        {
            return IsRemote(device) ? remote[device][2] : IsPhysicalDrive(device) ? DescriptorString(device, 24) : Path.GetFileName(device);
        }

        public static string GetModel(string device)
        {
            return IsRemote(device) ? remote[device][3] : IsPhysicalDrive(device) ? DescriptorString(device, 16) : "Disk Image";
        }

        /// <summary>
        /// The serial number of the first drive, which identifies this machine.
        /// </summary>
        public static string smethod_15()
        {
            return GetSerialNumber("PhysicalDrive0");
        }

        /// <summary>
        /// A string of the STORAGE_DEVICE_DESCRIPTOR, by the offset stored at the given place.
        /// </summary>
        private static string DescriptorString(string device, int offsetAt)
        {
            byte[] descriptor = Query(device, 0x2D1400, new byte[12], 1024);
            if (descriptor == null)
            {
                return "";
            }
            int start = BitConverter.ToInt32(descriptor, offsetAt);
            int end = start;
            while (start > 0 && end < descriptor.Length && descriptor[end] != 0)
            {
                end++;
            }
            return Encoding.ASCII.GetString(descriptor, start, end - start).Trim();
        }

        private static unsafe byte[] Query(string device, int code, byte[] input, int size)
        {
            int handle = DiskSource.CreateFile("\\\\.\\" + device, 0x80000000u, 3u, 0u, 3u, 0u, 0u);
            if (handle == -1)
            {
                return null;
            }
            byte[] output = new byte[size];
            int returned = 0;
            bool done;
            fixed (byte* inBuffer = input, outBuffer = output)
            {
                done = DiskSource.DeviceIoControl(handle, code, inBuffer, input.Length, outBuffer, size, &returned, null);
            }
            DiskSource.CloseHandle(handle);
            return done ? output : null;
        }
    }
}
