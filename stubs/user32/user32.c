/*
 * Stand-in for the Windows library user32.dll, built as libuser32.so so that the
 * program runs under Mono. It holds only the entry points that Common.winHelper
 * calls. There is no Win32 window manager here: each call does nothing and
 * answers as a call that changed nothing would.
 */
#include <stdint.h>

int ReleaseCapture(void) { return 1; }

intptr_t SendMessage(void *hwnd, int msg, intptr_t wparam, void *lparam) { return 0; }

int ShowWindowAsync(void *hwnd, int cmd) { return 0; }

int SetForegroundWindow(void *hwnd) { return 0; }

static int style;

int GetWindowLong(void *hwnd, int index) { return style; }

int SetWindowLong(void *hwnd, int index, int value)
{
    int old = style;
    style = value;
    return old;
}
