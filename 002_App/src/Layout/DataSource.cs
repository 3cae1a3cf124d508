/*
 * Reads raw bytes through one of two back ends, a FileStream or a FileRunReader, chosen by the
 * private sourceKind field. Length, ReadBytes and Close each branch on that field. The constructor
 * selects the run reader and builds it from its two arguments.
 */
using System.IO;
using App.Recovery;

namespace Layout
{
    internal class DataSource
    {
        private FileStream fileStream;
        private FileRunReader runReader;
        private DataSource.SourceKind sourceKind;

        public DataSource(object source, object parameters)
        {
            sourceKind = DataSource.SourceKind.DiskReader;
            runReader = new FileRunReader(source, parameters);
        }

        /// <summary>
        /// Kinds other than the two handled here report a length of 0.
        /// </summary>
        public long Length()
        {
            if (sourceKind == DataSource.SourceKind.FileStream)
            {
                return fileStream.Length;
            }
            if (sourceKind == DataSource.SourceKind.DiskReader)
            {
                return runReader.GetFileSize();
            }
            return 0L;
        }

        public byte[] ReadBytes(int count)
        {
            byte[] buffer;
            // FileStream.Read may return fewer than count bytes, and its return value is ignored
            // here, so any unfilled tail of the array stays zero.
            if (sourceKind == DataSource.SourceKind.FileStream)
            {
                buffer = new byte[count];
                fileStream.Read(buffer, 0, count);
                return buffer;
            }
            if (sourceKind == DataSource.SourceKind.DiskReader)
            {
                // The array returned is the one ReadRun produces. The bytesRead count it reports
                // is not passed on, so callers see only the array.
                int bytesRead = 0;
                buffer = new byte[count];
                buffer = runReader.ReadRun((uint)count, ref bytesRead);
                return buffer;
            }
            // The reserved kinds yield null.
            return null;
        }

        /// <summary>
        /// Disposes the stream when one exists and drops the run reader reference without calling
        /// anything on the reader.
        /// </summary>
        public void Close()
        {
            if (fileStream != null)
            {
                fileStream.Dispose();
            }
            if (runReader != null)
            {
                runReader = null;
            }
        }

        /// <summary>
        /// Stored in one byte; Reserved2 and Reserved3 fall through to the default results, a
        /// length of 0 and null data.
        /// </summary>
        private enum SourceKind : byte
        {
            FileStream = 0,
            DiskReader = 1,
            Reserved2 = 2,
            Reserved3 = 3
        }
    }
}
