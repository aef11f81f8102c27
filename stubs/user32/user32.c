/*
 * Stand-in for the Windows user32.dll functions that AutoClick imports, for running under Mono
 * on Linux (Mono loads it as libuser32.so for DllImport("user32.dll")). It injects nothing into
 * the X server: each mouse or key event the program injects is written as one line to standard
 * error, in the order the program sends them. VkKeyScanW maps characters to virtual keys as a
 * US keyboard layout does.
 */
#include <stdio.h>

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
