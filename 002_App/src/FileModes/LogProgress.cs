namespace FileModes
{
    using App.Recovery;
    using NtfsRecovery;

    /// <summary>
    /// Keeps a scan's records in a store file in the folder logPath instead of in memory.
    /// </summary>
    internal class LogProgress : SilentProgress
    {
        private TempStore store;

        public LogProgress(ScanBase scanner, string logPath) : base(scanner)
        {
            this.store = new TempStore(logPath);
        }

        public override void Replace(ref ScanBase.FileRecord record, int index)
        {
            this.store.Write(record, index);
        }

        public override void Append(ref ScanBase.FileRecord record, int index)
        {
            this.store.Write(record, index);
        }

        public override void Read(ref ScanBase.FileRecord record, int index)
        {
            this.store.Read(ref record, index);
        }
    }
}
