/*
 * Holds one scanned file as FileList stores it: the raw record, plus its path, type and size
 * copied out of that record, and a display name supplied separately.
 */
using GallaLor.FileHeaders;
using App.Recovery;

namespace Scanning
{
    class FoundFile
    {
        public ulong Size;
        public string Path;
        public ScanBase.FileRecord Record;
        public string Name;
        public string Extension;
        public FoundFile(ScanBase.FileRecord record, string name)
        {
            this.Record = record;
            this.Path = record.fileName;
            this.Extension = record.itemType;
            this.Size = record.size;
            this.Name = name;
        } 
    }
}
