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
        [System.Runtime.CompilerServices.SpecialName]
        public string RecognizedSize()
        {
            return this.recognizedSize;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public int RecognizedCount()
        {
            return this.recognizedCount;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string TotalSize()
        {
            return this.totalSize;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int TotalCount()
        {
            return this.totalCount;
        }
        private void Calculate()
        {
            this.recognizedCount = 0;
            this.totalCount = 0;

            // num4 sums only valid files and num1 sums all files. Sizes are parsed back from each
            // file's SizeText and reformatted at the end. Example: valid sizes 2 and 3 plus an
            // invalid 5 give a recognized 5 over 2 files and a total of 10 over 3 files.
            double num4 = 0.0d;
            double num1 = 0.0d;

            for (int index = 0; index < frmBrowser.FoundFiles.Count; ++index)
            {
                CarvedFile carvedFile = frmBrowser.FoundFiles[index];
                if (carvedFile.IsValid)
                {
                    double num2 = SizeConverter.ParseSize(carvedFile.SizeText);
                    num4 += num2;
                    num1 += num2;
                    ++this.recognizedCount;
                    ++this.totalCount;
                }
                else if (!carvedFile.IsValid)
                {
                    double num2 = SizeConverter.ParseSize(carvedFile.SizeText);
                    num1 += num2;
                    ++this.totalCount;
                }
            }
            this.recognizedSize = SizeConverter.FormatSize(num4);
            this.totalSize = SizeConverter.FormatSize(num1);
        }
    }
}
