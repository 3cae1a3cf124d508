namespace NtfsRecovery
{
    using App.Recovery;
    using FileModes;
    using FileSystemStructs;

    /// <summary>
    /// Reads the sectors of a drive of another machine through a RemoteSession.
    /// </summary>
    internal class RemoteDiskSource : DiskReader2
    {
        public RemoteDiskSource(string key, RemoteSession session, string device) : base(key, session, device)
        {
        }

        public RemoteDiskSource(string key, RemoteSession session, string device, DiskImage.ImageHeader header) : base(key, session, device, header)
        {
        }
    }
}
