using System;

namespace GeekInitiate
{
    /// <summary>
    /// One line of the clone log, as shown in the log list.
    /// </summary>
    [Serializable]
    public struct SaveLongReportVal
    {
        public string soruceSectorNumber;
        public string destinationSectorNumber;
        public string dislayMessage;
        public string currentCloningMode;
    }
}
