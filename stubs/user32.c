/* Stand-in for Windows' user32, which this machine lacks: only the four functions that
 * frmScriTra (hotkeys) and RichTextBoxEx (linked scrolling) call. It does nothing and claims
 * nothing: no hotkey is registered, no scroll position is known, no message is sent.
 * Built as libuser32.so beside ScriTra.exe, where Mono looks for "user32.dll". */
#include <stdint.h>

int RegisterHotKey(void *hWnd, int id, unsigned int fsModifiers, unsigned int vk)
{
    return 0;
}

int UnregisterHotKey(void *hWnd, int id)
{
    return 0;
}

int GetScrollPos(void *hWnd, int nBar)
{
    return 0;
}

intptr_t SendMessage(void *hWnd, unsigned int Msg, intptr_t wParam, intptr_t lParam)
{
    return 0;
}
