/* Stand-in for the Windows user32 entry points the code calls. Mono's Windows Forms has no native
 * window manager messages to send, so dragging a borderless form by its title is not done. */
#include <stdint.h>

int ReleaseCapture(void) { return 1; }
intptr_t SendMessage(void *hwnd, int wMsg, intptr_t wParam, intptr_t lParam) { return 0; }
