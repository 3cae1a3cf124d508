namespace Layout
{
    /// <summary>
    /// The colour modes of a PSD image; the numbers skip 5 and 6, so the values are not contiguous.
    /// </summary>
    internal enum ScanPhase
    {
        Bitmap = 0,
        Grayscale = 1,
        Indexed = 2,
        Rgb = 3,
        Cmyk = 4,
        Multichannel = 7,
        Duotone = 8,
        Lab = 9
    }

    /// <summary>
    /// The choices of the low disk space dialog, numbered explicitly from 0 to 3.
    /// </summary>
    internal enum ExportMode
    {
        SkipFile = 0,
        TryAgain = 1,
        CancelAll = 2,
        OtherFolder = 3
    }
}
