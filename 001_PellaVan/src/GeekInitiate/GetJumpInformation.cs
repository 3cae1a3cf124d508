using System;

namespace GeekInitiate
{
    /// <summary>
    /// A skipped area, to be cloned later in CurrentCloneType's direction.
    /// </summary>
    [Serializable]
    public struct GetJumpInformation
    {
        public long SourceSatringSector;
        public long SourceEndingSector;
        public long DestinationSatringSector;
        public long DestinationEndingSector;
        public long TotalNumberOfSectorClone;
        public CloneType CurrentCloneType;
        public CloningCycle CurrentCloneCycle;
        public bool IsComplete;
        public bool IsZeroFilled;
    }
}
