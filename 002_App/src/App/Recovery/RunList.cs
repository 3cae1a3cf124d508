namespace App.Recovery
{
    using System;
    using System.Collections;

    /// <summary>
    /// The data of a found file, read through its runs: arrayList_1 holds the runs that the scanner
    /// gives for the record, arrayList_0 the clusters they cover in file order (null when there are
    /// no runs, as for data kept in the record itself). Cluster 0 stands for a sparse cluster.
    /// </summary>
    internal class RunList
    {
        public ArrayList arrayList_0;
        public ArrayList arrayList_1;
        private ScanBase scanner;
        private long fileSize;
        private int clusterSize;

        public RunList(ScanBase.FileRecord record, ScanBase scanner)
        {
            int status = 0;
            this.scanner = scanner;
            this.fileSize = (long) record.size;
            this.arrayList_1 = scanner.GetRunList(record.runOffset, (uint) record.size, ref status, 0);
            if (this.arrayList_1.Count > 0)
            {
                this.arrayList_0 = new ArrayList();
                foreach (ScanBase.ClusterRange run in this.arrayList_1)
                {
                    for (int i = 0; i < run.clusterCount; i++)
                    {
                        this.arrayList_0.Add(run.startCluster == 0 ? 0u : (uint) (run.startCluster + i));
                    }
                }
            }
        }

        /// <summary>
        /// The data kept in the record itself.
        /// </summary>
        public byte[] method_1(ScanBase.FileRecord record)
        {
            return this.scanner.ReadBytesAt(record.runOffset, (uint) record.size);
        }

        /// <summary>
        /// Up to length bytes of the file from fileOffset, cut at the file's end; null when a cluster
        /// cannot be read or the offset is past the end.
        /// </summary>
        public byte[] method_0(long fileOffset, int length)
        {
            length = (int) Math.Min((long) length, this.fileSize - fileOffset);
            if (length <= 0 || this.arrayList_0 == null)
            {
                return null;
            }
            if (this.clusterSize == 0)
            {
                byte[] first = this.scanner.ReadClusterData((uint) this.arrayList_0[0]);
                if (first == null)
                {
                    return null;
                }
                this.clusterSize = first.Length;
            }
            byte[] result = new byte[length];
            for (int done = 0; done < length; )
            {
                long position = fileOffset + done;
                int index = (int) (position / this.clusterSize);
                if (index >= this.arrayList_0.Count)
                {
                    return null;
                }
                uint cluster = (uint) this.arrayList_0[index];
                byte[] data = this.scanner.ReadClusterData(cluster);
                if (data == null)
                {
                    return null;
                }
                if (cluster == 0)
                {
                    Array.Clear(data, 0, data.Length);
                }
                int from = (int) (position % this.clusterSize);
                int count = Math.Min(this.clusterSize - from, length - done);
                Buffer.BlockCopy(data, from, result, done, count);
                done += count;
            }
            return result;
        }
    }
}
