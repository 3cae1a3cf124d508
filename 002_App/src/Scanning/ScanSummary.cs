/*
 * Totals the count and size of every CarvedFile in frmBrowser.FoundFiles, once for checked
 * files and once for all files. The figures are computed only in the constructor, so an instance
 * is a snapshot; files added later need a new ScanSummary.
 */
using App.Imaging2;
using Carving;
using App.Imaging;
using Layout;

namespace Scanning
{
    internal class ScanSummary
    {
        private string checkedSize = null;
        private string totalSize = null;
        private int checkedCount = 0;
        private int totalCount = 0;

        public ScanSummary()
        {
            this.Calculate();
        }
        public string CheckedSize()
        {
            return this.checkedSize;
        }
        public int CheckedCount()
        {
            return this.checkedCount;
        }
        public string TotalSize()
        {
            return this.totalSize;
        }

        public int TotalCount()
        {
            return this.totalCount;
        }
        private void Calculate()
        {
            this.checkedCount = 0;
            this.totalCount = 0;

            // checkedBytes sums only checked files and totalBytes sums all files. Sizes are parsed back from each
            // file's SizeText and reformatted at the end. Example: checked sizes 2 and 3 plus an
            // unchecked 5 give a checked 5 over 2 files and a total of 10 over 3 files.
            double checkedBytes = 0.0d;
            double totalBytes = 0.0d;

            for (int index = 0; index < frmBrowser.FoundFiles.Count; ++index)
            {
                CarvedFile carvedFile = frmBrowser.FoundFiles[index];
                if (carvedFile.IsChecked)
                {
                    double size = SizeConverter.ParseSize(carvedFile.SizeText);
                    checkedBytes += size;
                    totalBytes += size;
                    ++this.checkedCount;
                    ++this.totalCount;
                }
                else if (!carvedFile.IsChecked)
                {
                    double size = SizeConverter.ParseSize(carvedFile.SizeText);
                    totalBytes += size;
                    ++this.totalCount;
                }
            }
            this.checkedSize = SizeConverter.FormatSize(checkedBytes);
            this.totalSize = SizeConverter.FormatSize(totalBytes);
        }
    }
}
