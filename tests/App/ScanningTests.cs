using System.Collections.Generic;
using App.Imaging;
using Scanning;
using Xunit;

namespace Tests.App
{
    public class ScanningTests
    {
        /// <summary>
        /// A list whose items' data cannot be opened (no scan behind it): each item is counted, and
        /// the progress of a drive's list reaches 100.
        /// </summary>
        [Fact]
        public void EveryItemIsCountedAndProgressReachesAHundred()
        {
            bool drive = frmBrowser.IsDriveSelected;
            frmBrowser.IsDriveSelected = true;
            ProgressTracker tracker = new ProgressTracker(0, null, new List<RecoveredItem> { new RecoveredItem(), new RecoveredItem() });
            tracker.Run();
            int progress = tracker.GetProgress();
            frmBrowser.IsDriveSelected = drive;
            Assert.Equal(new[] { 2, 100 }, new[] { tracker.Processed, progress });
        }
    }
}
