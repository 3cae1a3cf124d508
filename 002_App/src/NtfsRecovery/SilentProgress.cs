namespace NtfsRecovery
{
    using App.Recovery;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Keeps a scan's records in memory, in the scanner's record list, by the index they were
    /// processed under.
    /// </summary>
    internal class SilentProgress : EntryProcessor
    {
        public SilentProgress(ScanBase scanner) : base(scanner)
        {
        }

        /// <summary>
        /// The records whose parent is parentId, leaving out a record that is its own parent (the
        /// NTFS root); with unique set, names that repeat get a suffix.
        /// </summary>
        public override ArrayList FindEntries(uint parentId, bool unique)
        {
            SortedList named = new SortedList();
            ArrayList entries = new ArrayList();
            List<int> children;
            if (this.Scanner.childrenByParent.TryGetValue(parentId, out children))
            {
                foreach (int index in children)
                {
                    ScanBase.FileRecord record = new ScanBase.FileRecord();
                    this.Read(ref record, index);
                    if (record.recordId == parentId)
                    {
                        continue;
                    }
                    if (unique)
                    {
                        this.AddUnique(ref named, ref record);
                    }
                    else
                    {
                        entries.Add(record);
                    }
                }
            }
            if (unique)
            {
                entries.AddRange(named.Values);
            }
            this.Total = entries.Count;
            return entries;
        }

        public override void Replace(ref ScanBase.FileRecord record, int index)
        {
            this.Scanner.records[index] = record;
        }

        public override void Append(ref ScanBase.FileRecord record, int index)
        {
            this.Scanner.records.Add(record);
        }

        public override void Read(ref ScanBase.FileRecord record, int index)
        {
            record = this.Scanner.records[index];
        }
    }
}
