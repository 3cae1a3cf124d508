using System.Windows.Forms;

namespace GeekDeleg
{
    /// <summary>
    /// Sets a progress bar's range and value from any thread. Sector numbers can pass the int
    /// range of a ProgressBar, so both are divided by one scale, chosen when the range is set so
    /// that the maximum fits; a value outside the range is held at its nearer end. A null bar is
    /// skipped.
    /// </summary>
    public static class ProgerssBarDelegate
    {
        private delegate void RangeCallback(ProgressBar bar, long maximum, long minimum);
        private delegate void ProgressCallback(ProgressBar bar, long value);

        private static long _scale = 1;

        public static void AssigneMaximumToProgerssBar(ProgressBar bar, long maximum, long minimum)
        {
            if (bar == null)
                return;
            if (bar.InvokeRequired)
            {
                bar.Invoke(new RangeCallback(AssigneMaximumToProgerssBar), bar, maximum, minimum);
                return;
            }
            _scale = maximum / int.MaxValue + 1;
            bar.Minimum = 0;
            bar.Maximum = (int)(maximum / _scale);
            bar.Minimum = (int)(minimum / _scale);
            bar.Value = bar.Minimum;
        }

        public static void Progress(ProgressBar bar, long value)
        {
            if (bar == null)
                return;
            if (bar.InvokeRequired)
            {
                bar.Invoke(new ProgressCallback(Progress), bar, value);
                return;
            }
            long scaled = value / _scale;
            if (scaled < bar.Minimum)
                scaled = bar.Minimum;
            if (scaled > bar.Maximum)
                scaled = bar.Maximum;
            bar.Value = (int)scaled;
        }
    }
}
