/* Stand-in for the two user32 calls that the dialogs make to let the user drag a borderless
 * window (ReleaseCapture, then SendMessage WM_NCLBUTTONDOWN). There is no Windows message queue
 * here: both only answer as Windows does when nothing is to be done. Built into libuser32.so by
 * stubs/Stubs.targets. */
#include <stdint.h>

int ReleaseCapture(void) { return 1; }

int SendMessage(void *window, int message, int wParam, int lParam) { return 0; }
