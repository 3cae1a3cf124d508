using System;

namespace GeekInitiate
{
    /// <summary>
    /// Direction and type of a pass. A structure: copies of it are changed without touching the
    /// original.
    /// </summary>
    [Serializable]
    public struct CloneType
    {
        public CMode CurrentMode;
        public CType CurrentType;
    }
}
