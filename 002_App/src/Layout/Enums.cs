namespace Layout
{
    /// <summary>
    /// The numbers skip 5 and 6, so the values are not contiguous.
    /// </summary>
    internal enum ScanPhase
    {
        None = 0,
        Start = 1,
        Enumerate = 2,
        Sort = 3,
        Compare = 4,
        Finish = 7,
        Verify = 8,
        Cleanup = 9
    }

    /// <summary>
    /// Members are numbered explicitly from 0 to 3.
    /// </summary>
    internal enum ExportMode
    {
        Default = 0,
        Append = 1,
        Replace = 2,
        Skip = 3
    }
}
