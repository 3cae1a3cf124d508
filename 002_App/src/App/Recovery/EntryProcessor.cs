using System;
using System.Collections;
using FileModes;

namespace App.Recovery
{
    internal class EntryProcessor
	{
        protected ScanBase Scanner;
        protected int Total;

        #region Setup & Init Routines
        public EntryProcessor(ScanBase scanner)
		{
			Scanner = scanner;
			scanner.SetProgress(this);
		}
        #endregion
        #region Little Helpers: stuff
        public int GetTotal()
        {
            return this.Total;
        }
        #endregion
        #region Virtual, Abstract and Interface Routines
        public virtual ArrayList FindEntries(uint parentId, bool unique)
        {
            return null;
        }

        public virtual void Replace(ref ScanBase.FileRecord record, int index)
		{
		}

        public virtual void Append(ref ScanBase.FileRecord record, int index)
		{
		}

        public virtual void Read(ref ScanBase.FileRecord record, int index)
		{
		}
        #endregion
        #region Protected Methods
        protected int AddUnique(ref SortedList entries, ref ScanBase.FileRecord record)
        {
            // Each file on the volume must have a unique FileName & Extension.  
            // Having reconstructed a directory's content list, we need to ensure each filename on every volume is unique.
            // If it is not, then the newly created filename will be appended with a unique string;
            // [0], [1], etc.

            // validate unique filename

            string key = record.fileName.ToLower();
            if (!entries.Contains(key))
                entries.Add(key, record);				// add to list!
            else
            {
                if (((ScanBase.FileRecord)entries[key]).recordId == record.recordId)
                    return 0;             // this file is already listed - skip it
                int suffix = 0;
                string candidate;
                do
                {
                    candidate = record.fileName + " [" + suffix++ + "]";
                }
                while (entries.Contains(candidate.ToLower()));
                record.fileName = candidate;
                entries.Add(candidate.ToLower(), record);
            }
            return 0;
        }

        /// <summary>
        /// Removes duplicate File List entries
        /// </summary>
        /// <param name="entries">Input ArrayList</param>
        /// <returns>Clean ArrayList</returns>
        protected ArrayList DeduplicateByUid(ref ArrayList entries)
        {
            SortedList seen = new SortedList();
            ArrayList unique = new ArrayList();
            for (int i = 0; i < entries.Count; i++)
            {
                ScanBase.FileRecord record = (ScanBase.FileRecord)entries[i];
                System.Diagnostics.Debug.Print(record.ToString());
                if (!seen.Contains(record.recordId))
                {
                    seen.Add(record.recordId, i);
                    unique.Add(record);                     
                }
            }
            return unique;
        }

        #endregion

        #region Sub Classes
        internal class EntryComparer : IComparer
        {
            int IComparer.Compare(object x, object y)
            {
                ScanBase.FileRecord leftFile = (ScanBase.FileRecord)x;
                ScanBase.FileRecord rightFile = (ScanBase.FileRecord)y;

                int resultSort = 0;

                resultSort = leftFile.recordId.CompareTo(rightFile.recordId);

                if (resultSort == 0)
                    resultSort = leftFile.modified.CompareTo(rightFile.modified);

                return resultSort;
            }
        }
        #endregion
    }
}
