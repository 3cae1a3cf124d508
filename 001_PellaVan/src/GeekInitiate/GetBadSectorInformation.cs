using System;

namespace GeekInitiate
{
    /// <summary>
    /// A sector that could not be read; IsComplete once a retry copied it.
    /// </summary>
    [Serializable]
    public struct GetBadSectorInformation
    {
        public long SourceSectorNumber;
        public long DestinationSectorNumber;
        public bool IsComplete;
    }
}
