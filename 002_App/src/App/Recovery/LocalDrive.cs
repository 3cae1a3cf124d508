namespace App.Recovery
{
    /// <summary>
    /// The local physical drive that PhysicalDrive.GetLocalDrive hands to a LocalDiskSource.
    /// </summary>
    internal class LocalDrive
    {
    }
}
