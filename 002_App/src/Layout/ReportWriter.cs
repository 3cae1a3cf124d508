/*
 * Writes the report in one pass over a StreamWriter. It takes drive details from PhysicalDrive,
 * the two header values from DiskImage and the entries from the static frmBrowser.FoundFiles list.
 * Every field is joined with the same separator character, and no field is quoted or escaped. The
 * writer is closed in a finally block, so a failure part way through still releases the file and
 * keeps the lines written so far.
 */
using System.IO;
using App.Imaging;
using App.Recovery;
using Carving;
using FileModes;
using Recovery.PhysicalMedia;

namespace Layout
{
    /// <summary>
    /// Writes a plain-text report: drive model, drive serial, two image header values, the run
    /// settings, then one line per entry in frmBrowser.FoundFiles.
    /// </summary>
    internal class ReportWriter
    {
        /// <summary>
        /// A '?' inside any written value cannot be told apart from a separator once a line is
        /// split back into fields.
        /// </summary>
        private char separator = '?';

        public ReportWriter()
        {
        }

        public void WriteReport(string drive, string imagePath, string targetPath, bool option, string reportPath)
        {
            // StreamWriter(path) creates the file or overwrites an existing one. It is opened
            // before the try block, so if opening fails there is nothing to close.
            StreamWriter writer = new StreamWriter(reportPath);
            try
            {
                string driveModel = PhysicalDrive.GetModel(drive);
                writer.WriteLine(driveModel);
                string driveSerial = PhysicalDrive.GetSerialNumber(drive);
                writer.WriteLine(driveSerial);
                DiskImage.ImageHeader header = DiskImage.GetHeader(imagePath, drive);
                // Written as "firstSector:sectorCount", in that order.
                writer.WriteLine(string.Concat(header.firstSector, ":", header.sectorCount));
                // The settings line: drive "X", image "img.bin", target "out" and true give
                // "X?img.bin?out?True", because Concat renders the bool as True or False.
                writer.WriteLine(string.Concat(new object[]
                {
                    drive,
                    separator,
                    imagePath,
                    separator,
                    targetPath,
                    separator,
                    option
                }));
                // Count is read again on each pass, and entries are written in list order, one
                // line each.
                for (int index = 0; index < frmBrowser.FoundFiles.Count; index++)
                {
                    CarvedFile file = frmBrowser.FoundFiles[index];
                    string line = null;
                    // An entry with no source item gets six fields. An entry with one gets the
                    // same six plus thirteen record fields, 19 fields and 18 separators in all, so
                    // the two shapes differ by field count.
                    if (file.SourceItem == null)
                    {
                        line = string.Concat(new object[]
                        {
                            file.IsChecked.ToString(),
                            separator,
                            file.Extension,
                            separator,
                            file.FileName,
                            separator,
                            file.SizeText,
                            separator,
                            file.StartOffset,
                            separator,
                            file.EndOffset
                        });
                    }
                    else if (file.SourceItem != null)
                    {
                        // This cast assumes Source always holds a ScanBase.FileRecord. Any other
                        // type throws InvalidCastException and stops the report.
                        ScanBase.FileRecord record = (ScanBase.FileRecord)file.SourceItem.Source;
                        line = string.Concat(new object[]
                        {
                            file.IsChecked.ToString(),
                            separator,
                            file.Extension,
                            separator,
                            file.FileName,
                            separator,
                            file.SizeText,
                            separator,
                            file.StartOffset,
                            separator,
                            file.EndOffset,
                            separator,
                            record.fileName,
                            separator,
                            record.itemType,
                            separator,
                            record.recordFlags,
                            separator,
                            record.created,
                            separator,
                            record.accessed,
                            separator,
                            record.modified,
                            separator,
                            record.attributes,
                            separator,
                            record.recordId,
                            separator,
                            record.parentId,
                            separator,
                            record.size,
                            separator,
                            record.hasStream,
                            separator,
                            record.runOffset,
                            separator,
                            record.isResident
                        });
                    }
                    writer.WriteLine(line);
                }
                writer.Flush();
            }
            finally
            {
                writer.Close();
            }
        }
    }
}
