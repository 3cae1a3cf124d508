namespace App.Recovery
{
    using System;
    using System.Collections;

    /// <summary>
    /// The data of a found file, read through its runs: runs holds the runs that the scanner
    /// gives for the record, clusters the clusters they cover in file order (null when there are
    /// no runs, as for data kept in the record itself). Cluster 0 stands for a sparse cluster.
    /// </summary>
    internal class RunList
    {
        public ArrayList clusters;
        public ArrayList runs;
        private ScanBase scanner;
        private long fileSize;
        private int clusterSize;

        public RunList(ScanBase.FileRecord record, ScanBase scanner)
        {
            int status = 0;
            this.scanner = scanner;
            this.fileSize = (long) record.size;
            this.runs = scanner.GetRunList(record.runOffset, (uint) record.size, ref status, 0);
            if (this.runs.Count > 0)
            {
                this.clusters = new ArrayList();
                foreach (ScanBase.ClusterRange run in this.runs)
                {
                    for (int i = 0; i < run.clusterCount; i++)
                    {
                        this.clusters.Add(run.startCluster == 0 ? 0u : (uint) (run.startCluster + i));
                    }
                }
            }
        }

        /// <summary>
        /// The data kept in the record itself.
        /// </summary>
        public byte[] ReadResident(ScanBase.FileRecord record)
        {
            return this.scanner.ReadBytesAt(record.runOffset, (uint) record.size);
        }

        /// <summary>
        /// Up to length bytes of the file from fileOffset, cut at the file's end; null when a cluster
        /// cannot be read or the offset is past the end.
        /// </summary>
        public byte[] Read(long fileOffset, int length)
        {
            length = (int) Math.Min(length, this.fileSize - fileOffset);
            if (length <= 0 || this.clusters == null)
            {
                return null;
            }
            if (this.clusterSize == 0)
            {
                byte[] first = this.scanner.ReadClusterData((uint) this.clusters[0]);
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
                if (index >= this.clusters.Count)
                {
                    return null;
                }
                uint cluster = (uint) this.clusters[index];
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
