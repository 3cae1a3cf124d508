namespace App.Recovery
{
    /// <summary>
    /// The local physical drive that PhysicalDrive.smethod_1 hands to a LocalDiskSource.
    /// </summary>
    internal class LocalDrive
    {
    }
}
