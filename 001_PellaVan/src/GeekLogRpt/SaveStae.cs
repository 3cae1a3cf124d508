namespace GeekLogRpt
{
    /// <summary>
    /// The report of the running job, State.RptData, which the engine fills and ZalrenixReport
    /// saves and loads.
    /// </summary>
    public class SaveStae
    {
        public static SaveStae State = new SaveStae();

        public ReportData RptData = new ReportData();
    }
}
