/*
 * A file count plus the size text that Results_File_Info formats through GB_MB_KB_String.
 */
namespace RawRecoveryWizard
{
    public struct FilesnSizeStruct
    {
        public int totalFiles;
        public string totalSize;
    }
}
