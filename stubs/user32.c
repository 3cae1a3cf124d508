/* Stand-in for the user32 calls that the code makes: the two that let the user drag a borderless
 * window (ReleaseCapture, then SendMessage WM_NCLBUTTONDOWN), which answer as Windows does when
 * nothing is to be done, as there is no Windows message queue here; and the power actions at the
 * end of a clone (ExitWindowsEx, LockWorkStation), which shut down, restart, log off or lock
 * nothing and only write a line to stderr. Built into libuser32.so by stubs/Stubs.targets. */
#include <stdint.h>
#include <stdio.h>

int ReleaseCapture(void) { return 1; }

int SendMessage(void *window, int message, int wParam, int lParam) { return 0; }

int ExitWindowsEx(uint32_t flags, uint32_t reason)
{
    const char *what = (flags & 0x2) ? "restart" : (flags & 0x1) ? "shut down" : (flags & 0x8) ? "power off" : "log off";
    fprintf(stderr, "[stub] ExitWindowsEx: %s (flags 0x%x)\n", what, flags);
    return 1;
}

int LockWorkStation(void)
{
    fprintf(stderr, "[stub] LockWorkStation: lock\n");
    return 1;
}
