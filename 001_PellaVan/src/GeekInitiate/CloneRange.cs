using System;

namespace GeekInitiate
{
    /// <summary>
    /// A source or destination range. Ending is a sector count from Starting, not an end sector;
    /// Current is the block in progress, SectorClone the sectors copied, ZeroFill where zero-filling
    /// began.
    /// </summary>
    [Serializable]
    public struct CloneRange
    {
        public long Starting;
        public long Ending;
        public long Current;
        public long SectorClone;
        public long ZeroFill;
    }
}
