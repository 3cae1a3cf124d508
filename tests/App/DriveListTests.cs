using System.Collections;
using FileModes;
using Recovery.PhysicalMedia;
using Xunit;

namespace Tests.App
{
    public class DriveListTests
    {
        [Fact]
        public void DrivesOfTheStandInAreListedWithTheirVolumes()
        {
            TestImages.Folder.ToString();
            new PhysicalDrive();
            Assert.Contains("PhysicalDrive0", PhysicalDrive.Drives);
            Assert.Contains("PhysicalDrive1", PhysicalDrive.Drives);
            Assert.DoesNotContain("PhysicalDrive2", PhysicalDrive.Drives);
            Assert.Equal(20480L, PhysicalDrive.GetSectorCount("PhysicalDrive0"));
            Assert.Equal("STUB DISK 1", PhysicalDrive.GetModel("PhysicalDrive1"));

            SortedList volumes = (SortedList) DiskImage.Volumes["PhysicalDrive0"];
            Assert.Equal(2, volumes.Count);
            DiskImage.ImageHeader fat = (DiskImage.ImageHeader) volumes.GetByIndex(0);
            DiskImage.ImageHeader ntfs = (DiskImage.ImageHeader) volumes.GetByIndex(1);
            // The FAT16 volume spans sectors 2048 to 10239, so the NTFS volume starts right after
            // it at 10240.
            Assert.Equal(new object[] { 2048L, 8192L, "FAT16", "PHOTOS" }, new object[] { fat.firstSector, fat.sectorCount, fat.fileSystem, fat.label });
            Assert.Equal(new object[] { 10240L, 8192L, "NTFS" }, new object[] { ntfs.firstSector, ntfs.sectorCount, ntfs.fileSystem });
            // Drive 1 holds only the photos with no partition table, so it lists no volumes.
            Assert.Empty((SortedList) DiskImage.Volumes["PhysicalDrive1"]);
        }
    }
}
