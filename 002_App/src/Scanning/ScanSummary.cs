/*
 * Totals the count and size of every CarvedFile in frmBrowser.FoundFiles, once for valid (recognized)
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
        private string recognizedSize = null;
        private string totalSize = null;
        private int recognizedCount = 0;
        private int totalCount = 0;

        public ScanSummary()
        {
            this.Calculate();
        }
        public string RecognizedSize()
        {
            return this.recognizedSize;
        }
        public int RecognizedCount()
        {
            return this.recognizedCount;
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
            this.recognizedCount = 0;
            this.totalCount = 0;

            // recognizedBytes sums only valid files and totalBytes sums all files. Sizes are parsed back from each
            // file's SizeText and reformatted at the end. Example: valid sizes 2 and 3 plus an
            // invalid 5 give a recognized 5 over 2 files and a total of 10 over 3 files.
            double recognizedBytes = 0.0d;
            double totalBytes = 0.0d;

            for (int index = 0; index < frmBrowser.FoundFiles.Count; ++index)
            {
                CarvedFile carvedFile = frmBrowser.FoundFiles[index];
                if (carvedFile.IsChecked)
                {
                    double size = SizeConverter.ParseSize(carvedFile.SizeText);
                    recognizedBytes += size;
                    totalBytes += size;
                    ++this.recognizedCount;
                    ++this.totalCount;
                }
                else if (!carvedFile.IsChecked)
                {
                    double size = SizeConverter.ParseSize(carvedFile.SizeText);
                    totalBytes += size;
                    ++this.totalCount;
                }
            }
            this.recognizedSize = SizeConverter.FormatSize(recognizedBytes);
            this.totalSize = SizeConverter.FormatSize(totalBytes);
        }
    }
}
