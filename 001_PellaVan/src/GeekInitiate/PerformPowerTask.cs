using System;
using System.Runtime.InteropServices;

namespace GeekInitiate
{
    /// <summary>
    /// Carries out the power action chosen for the end of a clone. Shut down, restart and log off
    /// go through ExitWindowsEx, which needs the shutdown privilege to be enabled first; stand by
    /// and hibernate through SetSuspendState; lock through LockWorkStation. DoNoting and
    /// CloseApplication do nothing here.
    /// </summary>
    public static class PerformPowerTask
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TokenPrivileges
        {
            public int Count;
            public long Luid;
            public int Attributes;
        }

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetCurrentProcess();
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr processHandle, int desiredAccess, ref IntPtr tokenHandle);
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LookupPrivilegeValue(string systemName, string name, ref long luid);
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool AdjustTokenPrivileges(IntPtr tokenHandle, bool disableAll, ref TokenPrivileges newState, int length, IntPtr previousState, IntPtr returnLength);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ExitWindowsEx(uint flags, uint reason);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool LockWorkStation();
        [DllImport("powrprof.dll", SetLastError = true)]
        private static extern bool SetSuspendState(bool hibernate, bool forceCritical, bool disableWakeEvent);

        private const int TokenAdjustPrivileges = 0x20;
        private const int TokenQuery = 0x8;
        private const int SePrivilegeEnabled = 2;
        private const uint EwxLogOff = 0;
        private const uint EwxShutDown = 1;
        private const uint EwxReboot = 2;
        private const uint EwxForce = 4;

        public static void RunPowerTaskNow(PowerOption option)
        {
            switch (option)
            {
                case PowerOption.ShutDown:
                    EnableShutdownPrivilege();
                    ExitWindowsEx(EwxShutDown | EwxForce, 0);
                    break;
                case PowerOption.Restart:
                    EnableShutdownPrivilege();
                    ExitWindowsEx(EwxReboot | EwxForce, 0);
                    break;
                case PowerOption.LogOff:
                    ExitWindowsEx(EwxLogOff | EwxForce, 0);
                    break;
                case PowerOption.StandBy:
                    SetSuspendState(false, false, false);
                    break;
                case PowerOption.Hibernate:
                    SetSuspendState(true, false, false);
                    break;
                case PowerOption.SystemLockup:
                    LockWorkStation();
                    break;
            }
        }

        private static void EnableShutdownPrivilege()
        {
            IntPtr token = IntPtr.Zero;
            TokenPrivileges privileges = new TokenPrivileges();
            OpenProcessToken(GetCurrentProcess(), TokenAdjustPrivileges | TokenQuery, ref token);
            privileges.Count = 1;
            privileges.Attributes = SePrivilegeEnabled;
            LookupPrivilegeValue(null, "SeShutdownPrivilege", ref privileges.Luid);
            AdjustTokenPrivileges(token, false, ref privileges, 0, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
