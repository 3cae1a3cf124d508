/*
 * Streams one scanned file's contents through a RunList built from its FileRecord and the owning
 * ScanBase. It keeps a byte offset that each ReadRun call advances by the requested length. A
 * record with no clusters and no runs is treated as resident and returned whole.
 */
namespace App.Recovery
{
    using FileSystemStructs;

    internal class FileRunReader
    {
        private ScanBase.FileRecord record;
        private ScanBase scanner;
        private RunList runList;
        private int state = 0;
        private uint chunkSectors = 0x2000;
        private int bufferBytes;
        private int sectorSize = 0x200;
        private long offset = 0L;
        private long fileSize;

        public FileRunReader(object scanner, object record)
        {
            this.scanner = (ScanBase) scanner;
            this.record = (ScanBase.FileRecord) record;
            this.fileSize = (long) this.record.size;
            this.runList = new RunList(this.record, this.scanner);
            this.bufferBytes = (int) (this.chunkSectors * this.sectorSize);
        }

        /// <summary>
        /// Status becomes -1 for a zero length and 0 when RunList.Read returns null. The resident
        /// path returns before the offset moves and leaves status untouched, as does a read that
        /// yields data.
        /// </summary>
        public byte[] ReadRun(uint length, ref int status)
        {
            if (length == 0)
            {
                status = -1;
                return null;
            }
            if ((this.runList.clusters == null) && (this.runList.runs.Count == 0))
            {
                return this.runList.ReadResident(this.record);
            }
            byte[] buffer = this.runList.Read(this.offset, (int) length);
            // The offset advances by the requested length even when the read returns null, so the
            // next call moves past that span.
            this.offset += length;
            if (buffer == null)
            {
                status = 0;
                return buffer;
            }
            return buffer;
        }

        public long GetFileSize()
        {
            return (long) this.record.size;
        }
    }
}
