namespace FileSystemStructs
{
    /// <summary>
    /// A connection to the program that serves the drives of another machine.
    /// </summary>
    internal class RemoteSession
    {
    }
}
