/*
 * Reads raw sectors through LocalDiskSource, both for a whole drive and for a partition given by
 * an image header's first sector, and through FileImageSource, checking where reads start and what
 * a read past the image end returns.
 */
using System.IO;
using System.Linq;
using System.Text;
using App.Recovery;
using FileModes;
using FileSystemStructs;
using Xunit;

namespace Tests.Disk
{
    public class SectorSourceTests
    {
        [Fact]
        public void DriveSourceReadsTheDiskAndItsPartitions()
        {
            TestImages.Folder.ToString();
            LocalDiskSource drive = new LocalDiskSource("PhysicalDrive0", new LocalDrive());
            byte[] mbr = drive.ReadSector(0L, 1u);
            // Bytes 510 and 511 of sector 0 hold the MBR signature.
            Assert.Equal(new byte[] { 0x55, 0xAA }, mbr.Skip(510).ToArray());

            DiskImage.ImageHeader fat = new DiskImage.ImageHeader { firstSector = 2048L, sectorCount = 8192L };
            // With firstSector 2048, sector 0 is the partition's boot sector; two sectors give
            // 1024 bytes, and offset 54 holds the FAT16 file system type text.
            byte[] boot = new LocalDiskSource("PhysicalDrive0", new LocalDrive(), fat).ReadSector(0L, 2u);
            Assert.Equal(1024, boot.Length);
            Assert.Equal("FAT16", Encoding.ASCII.GetString(boot, 54, 5));
        }

        [Fact]
        public void ImageSourceReadsSectorsAndFailsPastTheEnd()
        {
            string image = TestImages.PathOf("PhysicalDrive1.img");
            byte[] photo = File.ReadAllBytes(TestImages.PathOf("photo1.jpg"));
            FileImageSource source = new FileImageSource(image);
            // The photo starts at sector 16 of the image; the integer division means the
            // comparison holds only if the photo's length is a whole number of sectors.
            byte[] sectors = source.ReadSector(16L, (uint)(photo.Length / 512));
            Assert.Equal(photo, sectors);

            long end = new FileInfo(image).Length / 512;
            Assert.Equal(512, source.ReadSector(end - 1, 1u).Length);
            // A read that starts at the sector count, one past the last sector, gives null rather
            // than a short array.
            Assert.Null(source.ReadSector(end, 1u));
        }
    }
}
