/*
 * The enums of a clone job. The wizard and the engine name some values differently; such names
 * are one value here. In CurrentCloningAction the wizard's Image*, NormalCoping, Local/Remote and
 * PartitionToDrive names are the engine's File*, ...ToFile and DriveToPartition actions: an image
 * restored to a partition is FileToPartition, a partition image restored to a drive FileToFile, a
 * drive image restored to a drive FileToDrive, a drive or partition saved as an image DriveToFile
 * or PartitionToFile. The wizard's clone modes are the engine's directions and types. The values
 * are stored in image files, reports and the registry, so they must not change.
 */
namespace GeekInitiate
{
    public enum CurrentCloningAction
    {
        None = 0,
        DriveToDrive = 1,
        PartitionToPartition = 2,
        DriveToPartition = 3,
        PartitionToDrive = DriveToPartition,
        DriveToFile = 4,
        DriveToImage = DriveToFile,
        LocalAsImageWrite = DriveToFile,
        PartitionToFile = 5,
        PartitionToImage = PartitionToFile,
        RemoteAsImageWrite = PartitionToFile,
        FileToDrive = 6,
        ImageToImage = FileToDrive,
        NormalCoping = FileToDrive,
        FileToPartition = 7,
        ImageToPartition = FileToPartition,
        FiletPartition = FileToPartition,
        FileToFile = 8,
        ImageToDrive = FileToFile,
        FileDrive = FileToFile,
        FileImageFileBackup = 9,
        PartitionImageFileBackup = 10,
        LocalToLocal = 11,
        LocalToRamote = 12
    }

    /// <summary>
    /// Direction of a pass. The wizard's modes are directions: CMMode and PhysicalAndLogical go
    /// forward, CommandLine backward.
    /// </summary>
    public enum CMode
    {
        Forward = 0,
        Backward = 1,
        CMMode = Forward,
        PhysicalAndLogical = Forward,
        CommandLine = Backward
    }

    /// <summary>
    /// How failing areas are handled. Nomal and Repair jump over bad areas and clone them later;
    /// Clone and ByPass do not jump. The wizard's Neverwipe, CompleteType and Normal are Nomal, its
    /// Simple is Clone.
    /// </summary>
    public enum CType
    {
        Nomal = 0,
        Clone = 1,
        ByPass = 2,
        Repair = 3,
        Neverwipe = Nomal,
        CompleteType = Nomal,
        Normal = Nomal,
        Simple = Clone
    }

    public enum CurrentCloningType { Nomal = 0, Resume = 1, Reclone = Resume }

    public enum CurrentCloningMode { OneMbSector, OnGbJumpArea, NormalSectorByBy }

    public enum CloningCycle { FirstCycleClone, JumpInProgress, HeadTail }

    public enum CurrentSectorRange { Nomal, Changed }

    public enum PowerOption
    {
        DoNoting = 0,
        ShutDown = 1,
        Restart = 2,
        ReStart = Restart,
        LogOff = 3,
        StandBy = 4,
        Hibernate = 5,
        SystemLockup = 6,
        LockComputer = SystemLockup,
        CloseApplication = 7
    }

    public enum LicenseType { None, Registered, FullLicense }
}
