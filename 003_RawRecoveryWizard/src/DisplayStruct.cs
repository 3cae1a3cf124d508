/*
 * Bundles the rows for a list view with their file count and size text.
 */
using System.Collections.Generic;

namespace RawRecoveryWizard
{
    public class DisplayStruct
    {
        public List<FileSystemItem> nodeStructObj;
        public FilesnSizeStruct filenSizeStructObj;
    }
}
