/*
 * Stand-in for the Windows user32.dll functions that AutoClick imports, for running under Mono
 * on Linux (Mono loads it as libuser32.so for DllImport("user32.dll")). It injects nothing into
 * the X server: each mouse or key event the program injects is written as one line to standard
 * error, in the order the program sends them. VkKeyScanW maps characters to virtual keys as a
 * US keyboard layout does. The low-level mouse hook follows the X pointer.
 */
#include <limits.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <unistd.h>
#include <X11/Xlib.h>

#define MOUSEEVENTF_MOVE 0x0001
#define MOUSEEVENTF_LEFTDOWN 0x0002
#define MOUSEEVENTF_LEFTUP 0x0004
#define KEYEVENTF_KEYUP 0x0002

void mouse_event(unsigned int flags, int dx, int dy, unsigned int data, void *extra)
{
    if (flags & MOUSEEVENTF_MOVE)
        fprintf(stderr, "user32: mouse move %d,%d\n", dx, dy);
    if (flags & MOUSEEVENTF_LEFTDOWN)
        fprintf(stderr, "user32: mouse left down\n");
    if (flags & MOUSEEVENTF_LEFTUP)
        fprintf(stderr, "user32: mouse left up\n");
}

void keybd_event(unsigned char vk, unsigned char scan, unsigned int flags, void *extra)
{
    fprintf(stderr, "user32: key 0x%02X %s\n", vk, (flags & KEYEVENTF_KEYUP) ? "up" : "down");
}

/* The low byte is the virtual key, the high byte the shift state (1 = Shift); -1 for none. */
short VkKeyScanW(unsigned short ch)
{
    static const char shifted_digits[] = ")!@#$%^&*(";
    static const char plain_oem[] = ";=,-./`[\\]'";
    static const char shifted_oem[] = ":+<_>?~{|}\"";
    static const unsigned char oem_keys[] = { 0xBA, 0xBB, 0xBC, 0xBD, 0xBE, 0xBF, 0xC0, 0xDB, 0xDC, 0xDD, 0xDE };
    int i;

    if (ch >= 'a' && ch <= 'z')
        return ch - 'a' + 'A';
    if (ch >= 'A' && ch <= 'Z')
        return 0x100 | ch;
    if ((ch >= '0' && ch <= '9') || ch == ' ')
        return ch;
    if (ch == '\t')
        return 0x09;
    if (ch == '\r' || ch == '\n')
        return 0x0D;
    if (ch == '\b')
        return 0x08;
    for (i = 0; i < 10; i++)
        if (ch == (unsigned char)shifted_digits[i])
            return 0x100 | ('0' + i);
    for (i = 0; i < 11; i++)
    {
        if (ch == (unsigned char)plain_oem[i])
            return oem_keys[i];
        if (ch == (unsigned char)shifted_oem[i])
            return 0x100 | oem_keys[i];
    }
    return -1;
}

/*
 * The low-level mouse hook (WH_MOUSE_LL): a thread of its own follows the X pointer and calls
 * the hook procedure with WM_MOUSEMOVE and the new position each time it has moved. One hook at
 * a time.
 */
#define WH_MOUSE_LL 14
#define HC_ACTION 0
#define WM_MOUSEMOVE 0x0200

typedef struct
{
    int x, y;
    unsigned int mouseData, flags, time;
    uintptr_t dwExtraInfo;
} MSLLHOOKSTRUCT;

typedef intptr_t (*HOOKPROC)(int code, uintptr_t wParam, intptr_t lParam);

static HOOKPROC hook_proc;
static volatile int hook_running;
static pthread_t hook_thread;

static void *follow_pointer(void *unused)
{
    Display *display = XOpenDisplay(NULL);
    int last_x = INT_MIN, last_y = INT_MIN;

    while (display && hook_running)
    {
        Window root, child;
        int x, y, win_x, win_y;
        unsigned int mask;

        if (XQueryPointer(display, DefaultRootWindow(display), &root, &child, &x, &y, &win_x, &win_y, &mask)
            && (x != last_x || y != last_y))
        {
            MSLLHOOKSTRUCT info = { x, y, 0, 0, 0, 0 };
            last_x = x;
            last_y = y;
            hook_proc(HC_ACTION, WM_MOUSEMOVE, (intptr_t)&info);
        }
        usleep(20000);
    }
    if (display)
        XCloseDisplay(display);
    return NULL;
}

void *SetWindowsHookExW(int id, HOOKPROC proc, void *module, unsigned int thread)
{
    if (id != WH_MOUSE_LL || hook_running)
        return NULL;
    hook_proc = proc;
    hook_running = 1;
    if (pthread_create(&hook_thread, NULL, follow_pointer, NULL) != 0)
    {
        hook_running = 0;
        return NULL;
    }
    return &hook_proc;
}

int UnhookWindowsHookEx(void *hook)
{
    if (hook != &hook_proc || !hook_running)
        return 0;
    hook_running = 0;
    pthread_join(hook_thread, NULL);
    return 1;
}

intptr_t CallNextHookEx(void *hook, int code, uintptr_t wParam, intptr_t lParam)
{
    return 0;
}

/* X windows have no system menu: the editor's extra item is accepted and never chosen. */
void *GetSystemMenu(void *window, int revert)
{
    static int menu;
    return &menu;
}

int AppendMenuW(void *menu, unsigned int flags, uintptr_t id, const unsigned short *text)
{
    return 1;
}
