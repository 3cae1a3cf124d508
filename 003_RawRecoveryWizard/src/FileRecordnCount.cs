/*
 * Pairs one FileSystemItem with an integer count; it is plain data with no logic.
 */
namespace RawRecoveryWizard
{
    public struct FileRecordnCount
    {
        public FileSystemItem obj;
        public int count;
    }
}
