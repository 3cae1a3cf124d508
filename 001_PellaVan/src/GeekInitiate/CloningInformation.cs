using System.Collections;

namespace GeekInitiate
{
    /// <summary>
    /// The records of the running job: skipped areas (GetJumpInformation), bad sectors
    /// (GetBadSectorInformation) and log lines (SaveLongReportVal). Reports save and restore them.
    /// </summary>
    public static class CloningInformation
    {
        public static ArrayList JumpInfo = new ArrayList();
        public static ArrayList BadSectorInfo = new ArrayList();
        public static ArrayList LogInfo = new ArrayList();

        public static void Reset()
        {
            JumpInfo = new ArrayList();
            BadSectorInfo = new ArrayList();
            LogInfo = new ArrayList();
        }
    }
}
