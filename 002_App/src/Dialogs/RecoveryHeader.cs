/*
 * Holds the fields of an image header as plain public fields with no methods, so reading and
 * checking the values happens wherever an instance is used.
 */
namespace Dialogs
{
    /// <summary>
    /// The header of a PCX image.
    /// </summary>
    class RecoveryHeader
    {
        public byte Manufacturer;
        public byte Version;
        public byte Encoding;
        public byte BitsPerPixel;
        public int XMin;
        public int YMin;
        public int XMax;
        public int YMax;
        public int HorizontalDpi;
        public int VerticalDpi;
        public byte Planes;

        public int BytesPerLine;
        public int PaletteInfo;
        public int HorizontalScreenSize;
        public int VerticalScreenSize;
    }
}
