/*
 * One row of results: LoadResults fills file entries, and TreeDisplayManager builds folder entries
 * that set only extension and type.
 */
namespace RawRecoveryWizard
{
    public class FileSystemItem
    {
        public int index;
        public string fileName;
        public string type;
        public string extension;
        public long starting_sector;
        public long ending_sector;
        public long file_size;
    }
}
