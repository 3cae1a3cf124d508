/* Stand-in for the Windows calls that 001_PellaVan makes beyond the disks: suspending at the end
 * of a clone (powrprof SetSuspendState) and the shutdown privilege that the power actions need
 * (GetCurrentProcess, advapi32 OpenProcessToken, LookupPrivilegeValue, AdjustTokenPrivileges).
 * Nothing is suspended: the action only writes a line to stderr, and the privilege calls succeed
 * without doing anything. It is not Windows and no part of the product. Built into
 * libkernel32.so by stubs/Stubs.targets, which maps advapi32 and powrprof to it. */
#include <stdint.h>
#include <stdio.h>

void *GetCurrentProcess(void) { return (void *)(intptr_t)-1; }

int OpenProcessToken(void *process, uint32_t access, void **token)
{
    if (token) *token = (void *)(intptr_t)-1;
    return 1;
}

int LookupPrivilegeValue(const char *system, const char *name, int64_t *luid)
{
    if (luid) *luid = 19; /* SE_SHUTDOWN_PRIVILEGE */
    return 1;
}

int AdjustTokenPrivileges(void *token, int disableAll, void *newState, uint32_t length, void *previous, uint32_t *returned)
{
    return 1;
}

int SetSuspendState(int hibernate, int force, int disableWakeEvent)
{
    fprintf(stderr, "[stub] SetSuspendState: %s\n", hibernate ? "hibernate" : "stand by");
    return 1;
}
