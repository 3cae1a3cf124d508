/*
 * Checks size formatting and parsing in 1024-based units for Layout.SizeConverter and
 * SizeConversion.
 */
using Xunit;

namespace Tests
{
    public class SizeTests
    {
        [Fact]
        public void SizesFormatAndParseInBinaryUnits()
        {
            Assert.Equal("1.5 KB", Layout.SizeConverter.FormatSize(1536));
            Assert.Equal("0 Bytes", Layout.SizeConverter.FormatSize(0));
            // 1.5 × 1048576 = 1572864 bytes.
            Assert.Equal(1.5 * 1048576, Layout.SizeConverter.ParseSize("1.5 MB"));
            // A unit that ParseSize does not handle yields 0 rather than an exception.
            Assert.Equal(0d, Layout.SizeConverter.ParseSize("3 TB"));
            Assert.Equal("2 GB", RawRecoveryWizard.SizeConversion.GB_MB_KB_String(2d * 1073741824));
        }
    }
}
