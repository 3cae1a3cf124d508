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
            Assert.Equal(20480L, PhysicalDrive.smethod_11("PhysicalDrive0"));
            Assert.Equal("STUB DISK 1", PhysicalDrive.smethod_14("PhysicalDrive1"));

            SortedList volumes = (SortedList) DiskImage.sortedList_1["PhysicalDrive0"];
            Assert.Equal(2, volumes.Count);
            DiskImage.ImageHeader fat = (DiskImage.ImageHeader) volumes.GetByIndex(0);
            DiskImage.ImageHeader ntfs = (DiskImage.ImageHeader) volumes.GetByIndex(1);
            Assert.Equal(new object[] { 2048L, 8192L, "FAT16", "PHOTOS" }, new object[] { fat.long_2, fat.long_0, fat.string_2, fat.string_1 });
            Assert.Equal(new object[] { 10240L, 8192L, "NTFS" }, new object[] { ntfs.long_2, ntfs.long_0, ntfs.string_2 });
            Assert.Empty((SortedList) DiskImage.sortedList_1["PhysicalDrive1"]);
        }
    }
}
