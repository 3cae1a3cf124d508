namespace App.Imaging
{
    internal enum ScanState
    {
        Idle = 0,
        Scanning = 1,
        Paused = 2,
        Completed = 3,
        Failed = 4,
        Cancelled = 5
    }

    /// <summary>
    /// The byte order is blue, green, red, alpha. The field order must match the data being read.
    /// </summary>
    internal struct Rgba32
    {
        public byte Blue;
        public byte Green;
        public byte Red;
        public byte Alpha;
    }
}
