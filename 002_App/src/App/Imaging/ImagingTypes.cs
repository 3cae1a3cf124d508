/*
 * Defines a choice enum in which each action has a one-time form and an all form, and a four-byte
 * pixel that is stored blue first.
 */
namespace App.Imaging
{
    internal enum ScanState
    {
        Overwrite = 0,
        OverwriteAll = 1,
        Skip = 2,
        SkipAll = 3,
        Append = 4,
        AppendAll = 5
    }

    internal struct Rgba32
    {
        public byte Blue;
        public byte Green;
        public byte Red;
        public byte Alpha;
    }
}
