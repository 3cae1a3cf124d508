/*
 * Plain record passed from FileList.ToEntryList to ProgressTracker, one per file to load.
 */
namespace Scanning
{
  class RecoveredItem
  {
    public object Source;
    public string Path;
    public string Name;
    public string Extension;
    public ulong Size;
  }
}
