/*
 * Declares a three-step operation state and a ten-value error code, which runs from None at 0 to
 * Unknown at 9.
 */
namespace DataRecoveryClient
{
    internal enum OperationState
    {
        Pending = 0,
        Running = 1,
        Done = 2
    }

    internal enum ErrorCode
    {
        None = 0,
        NotFound = 1,
        AccessDenied = 2,
        Corrupt = 3,
        ReadError = 4,
        WriteError = 5,
        Timeout = 6,
        Cancelled = 7,
        DiskFull = 8,
        Unknown = 9
    }
}
