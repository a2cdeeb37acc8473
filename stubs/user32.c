/* Stand-in for user32.dll (and USER32.DLL) of Windows, built as libuser32.so on X11.
 * Only the calls the program declares (Classes/DllHook.cs, Controls/LayerScreenControl.cs):
 * SetProcessDPIAware, GetAsyncKeyState, EnumDisplayDevices, GetCursorPos, GetWindowLong,
 * SetWindowLong, GetAncestor, GetClassName. Mono marshals their strings as UTF-8 char*, bool as a
 * 4-byte int. With no X display every call answers "nothing there" instead of failing. */
#include <stdio.h>
#include <sys/time.h>
#include <X11/keysym.h>
#include "x11win.h"

static int dpi_aware;

/* BOOL SetProcessDPIAware(void): X has no DPI scaling of old programs, so it only records it. */
int SetProcessDPIAware(void)
{
    dpi_aware = 1;
    return 1;
}

/* Windows virtual-key code -> the X keysyms of that key (generic Shift/Control/Alt: both sides). */
static int vk_keysyms(int vk, KeySym *s)
{
    static const struct { int vk; KeySym a, b; } map[] = {
        { 0x08, XK_BackSpace, 0 }, { 0x09, XK_Tab, XK_ISO_Left_Tab }, { 0x0C, XK_Clear, XK_KP_Begin },
        { 0x0D, XK_Return, XK_KP_Enter }, { 0x10, XK_Shift_L, XK_Shift_R }, { 0x11, XK_Control_L, XK_Control_R },
        { 0x12, XK_Alt_L, XK_Alt_R }, { 0x13, XK_Pause, 0 }, { 0x14, XK_Caps_Lock, 0 }, { 0x1B, XK_Escape, 0 },
        { 0x20, XK_space, 0 }, { 0x21, XK_Prior, 0 }, { 0x22, XK_Next, 0 }, { 0x23, XK_End, 0 },
        { 0x24, XK_Home, 0 }, { 0x25, XK_Left, 0 }, { 0x26, XK_Up, 0 }, { 0x27, XK_Right, 0 },
        { 0x28, XK_Down, 0 }, { 0x2C, XK_Print, 0 }, { 0x2D, XK_Insert, 0 }, { 0x2E, XK_Delete, 0 },
        { 0x5B, XK_Super_L, 0 }, { 0x5C, XK_Super_R, 0 }, { 0x5D, XK_Menu, 0 },
        { 0x6A, XK_KP_Multiply, 0 }, { 0x6B, XK_KP_Add, 0 }, { 0x6C, XK_KP_Separator, 0 },
        { 0x6D, XK_KP_Subtract, 0 }, { 0x6E, XK_KP_Decimal, XK_KP_Delete }, { 0x6F, XK_KP_Divide, 0 },
        { 0x90, XK_Num_Lock, 0 }, { 0x91, XK_Scroll_Lock, 0 }, { 0xA0, XK_Shift_L, 0 }, { 0xA1, XK_Shift_R, 0 },
        { 0xA2, XK_Control_L, 0 }, { 0xA3, XK_Control_R, 0 }, { 0xA4, XK_Alt_L, 0 }, { 0xA5, XK_Alt_R, 0 },
        { 0xAD, 0x1008FF12, 0 }, { 0xAE, 0x1008FF11, 0 }, { 0xAF, 0x1008FF13, 0 }, { 0xB0, 0x1008FF17, 0 },
        { 0xB1, 0x1008FF16, 0 }, { 0xB2, 0x1008FF15, 0 }, { 0xB3, 0x1008FF14, 0 },
        { 0xBA, XK_semicolon, XK_colon }, { 0xBB, XK_equal, XK_plus }, { 0xBC, XK_comma, XK_less },
        { 0xBD, XK_minus, XK_underscore }, { 0xBE, XK_period, XK_greater }, { 0xBF, XK_slash, XK_question },
        { 0xC0, XK_grave, XK_asciitilde }, { 0xDB, XK_bracketleft, XK_braceleft },
        { 0xDC, XK_backslash, XK_bar }, { 0xDD, XK_bracketright, XK_braceright },
        { 0xDE, XK_apostrophe, XK_quotedbl },
    };
    static const KeySym keypad[10] = { XK_KP_Insert, XK_KP_End, XK_KP_Down, XK_KP_Next, XK_KP_Left,
                                       XK_KP_Begin, XK_KP_Right, XK_KP_Home, XK_KP_Up, XK_KP_Prior };
    unsigned i;
    if (vk >= '0' && vk <= '9') { s[0] = XK_0 + (vk - '0'); return 1; }
    if (vk >= 'A' && vk <= 'Z') { s[0] = XK_a + (vk - 'A'); s[1] = XK_A + (vk - 'A'); return 2; }
    if (vk >= 0x60 && vk <= 0x69) { s[0] = XK_KP_0 + (vk - 0x60); s[1] = keypad[vk - 0x60]; return 2; }
    if (vk >= 0x70 && vk <= 0x87) { s[0] = XK_F1 + (vk - 0x70); return 1; }
    for (i = 0; i < sizeof map / sizeof map[0]; i++)
        if (map[i].vk == vk) {
            s[0] = map[i].a;
            s[1] = map[i].b;
            return map[i].b ? 2 : 1;
        }
    return 0;
}

/* One snapshot of the keyboard and pointer buttons, reused for a few milliseconds because the
 * program polls every registered key (or all 255 codes) in a tight loop. */
static KeySym pressed[256];
static int npressed;
static unsigned int button_mask;
static long long snap_time = -1000;

static long long now_ms(void)
{
    struct timeval tv;
    gettimeofday(&tv, NULL);
    return (long long)tv.tv_sec * 1000 + tv.tv_usec / 1000;
}

static void take_snapshot(void)
{
    char keys[32];
    int kc, min, max, per, j;
    Window r, c;
    int rx, ry, wx, wy;
    long long t = now_ms();
    if (t - snap_time < 5 && t >= snap_time)
        return;
    snap_time = t;
    npressed = 0;
    XQueryKeymap(xw_dpy, keys);
    XDisplayKeycodes(xw_dpy, &min, &max);
    for (kc = min; kc <= max; kc++) {
        KeySym *syms;
        if (!(keys[kc >> 3] & (1 << (kc & 7))))
            continue;
        /* read the mapping now: xdotool may have just mapped a spare keycode for its key */
        syms = XGetKeyboardMapping(xw_dpy, (KeyCode)kc, 1, &per);
        for (j = 0; syms && j < per && npressed < 256; j++)
            if (syms[j] != NoSymbol)
                pressed[npressed++] = syms[j];
        if (syms)
            XFree(syms);
    }
    button_mask = 0;
    if (XQueryPointer(xw_dpy, DefaultRootWindow(xw_dpy), &r, &c, &rx, &ry, &wx, &wy, &button_mask) == False)
        button_mask = 0;
}

/* SHORT GetAsyncKeyState(int vKey): bit 0x8000 set while the key is down. */
short GetAsyncKeyState(int vk)
{
    KeySym want[2];
    int n = vk_keysyms(vk, want), i, j, down = 0;
    if (!xw_lock_display())
        return 0;
    take_snapshot();
    if (vk == 0x01) down = (button_mask & Button1Mask) != 0;
    else if (vk == 0x02) down = (button_mask & Button3Mask) != 0;
    else if (vk == 0x04) down = (button_mask & Button2Mask) != 0;
    for (i = 0; i < npressed && !down; i++)
        for (j = 0; j < n; j++)
            if (pressed[i] == want[j])
                down = 1;
    xw_unlock();
    return down ? (short)0x8000 : 0;
}

/* DISPLAY_DEVICE as DllHook.cs lays it out (ANSI strings: 32, 128, 128, 128 bytes). */
typedef struct {
    int cb;
    char DeviceName[32];
    char DeviceString[128];
    int StateFlags;
    char DeviceID[128];
    char DeviceKey[128];
} DISPLAY_DEVICE;

/* BOOL EnumDisplayDevices(LPCSTR lpDevice, DWORD iDevNum, DISPLAY_DEVICE *dd, DWORD dwFlags):
 * with no device name the adapters (one per X screen), with a device name its monitor. */
int EnumDisplayDevices(const char *device, unsigned int num, DISPLAY_DEVICE *dd, unsigned int flags)
{
    Display *d;
    int ok = 0;
    if (!dd || dd->cb < (int)sizeof(DISPLAY_DEVICE))
        return 0;
    if (!(d = xw_lock_display()))
        return 0;
    if (!device || !*device) {
        if ((int)num < ScreenCount(d)) {
            memset((char *)dd + sizeof(int), 0, sizeof *dd - sizeof(int));
            snprintf(dd->DeviceName, sizeof dd->DeviceName, "\\\\.\\DISPLAY%u", num + 1);
            snprintf(dd->DeviceString, sizeof dd->DeviceString, "%s (X display %s)", ServerVendor(d), DisplayString(d));
            dd->StateFlags = 0x1 | (num == (unsigned)DefaultScreen(d) ? 0x4 : 0);
            snprintf(dd->DeviceID, sizeof dd->DeviceID, "X11\\SCREEN_%u", num);
            ok = 1;
        }
    } else if (num == 0) {
        int s = DefaultScreen(d);
        memset((char *)dd + sizeof(int), 0, sizeof *dd - sizeof(int));
        snprintf(dd->DeviceName, sizeof dd->DeviceName, "%.20s\\Monitor0", device);
        snprintf(dd->DeviceString, sizeof dd->DeviceString, "X Screen %d (%s)", s, DisplayString(d));
        dd->StateFlags = 0x1;
        snprintf(dd->DeviceID, sizeof dd->DeviceID, "MONITOR\\X11\\%d", s);
        ok = 1;
    }
    xw_unlock();
    return ok;
}

typedef struct { int x, y; } POINT;

/* BOOL GetCursorPos(POINT *) */
int GetCursorPos(POINT *p)
{
    Window r, c;
    int rx = 0, ry = 0, wx, wy, ok;
    unsigned int mask;
    if (!p)
        return 0;
    p->x = p->y = 0;
    if (!xw_lock_display())
        return 0;
    ok = XQueryPointer(xw_dpy, DefaultRootWindow(xw_dpy), &r, &c, &rx, &ry, &wx, &wy, &mask) == True;
    xw_unlock();
    p->x = rx;
    p->y = ry;
    return ok;
}

/* The window longs are kept on the X window itself as properties, so that the renderer
 * stand-in sees a window made click-through (GWL_EXSTYLE with WS_EX_TRANSPARENT). */
static Atom long_atom(int index)
{
    char name[64];
    if (index == -20)
        return XInternAtom(xw_dpy, "_PELTARIX_WIN32_EXSTYLE", False);
    snprintf(name, sizeof name, "_PELTARIX_WIN32_LONG_%d", index);
    return XInternAtom(xw_dpy, name, False);
}

static long get_long(Window w, int index)
{
    Atom type;
    int format;
    unsigned long n, after;
    unsigned char *data = NULL;
    long v = 0;
    if (XGetWindowProperty(xw_dpy, w, long_atom(index), 0, 1, False, XA_CARDINAL, &type, &format, &n, &after, &data) == Success
        && data && n == 1 && format == 32)
        v = *(long *)data;
    if (data)
        XFree(data);
    return v;
}

/* LONG GetWindowLong(HWND, int) */
int GetWindowLong(void *hwnd, int index)
{
    long v;
    if (!hwnd || !xw_lock_display())
        return 0;
    xw_trap();
    v = get_long((Window)hwnd, index);
    if (xw_untrap())
        v = 0;
    xw_unlock();
    return (int)v;
}

/* LONG SetWindowLong(HWND, int, LONG): returns the previous value. */
int SetWindowLong(void *hwnd, int index, int value)
{
    long old, v = (unsigned int)value;
    if (!hwnd || !xw_lock_display())
        return 0;
    xw_trap();
    old = get_long((Window)hwnd, index);
    XChangeProperty(xw_dpy, (Window)hwnd, long_atom(index), XA_CARDINAL, 32, PropModeReplace, (unsigned char *)&v, 1);
    if (xw_untrap())
        old = 0;
    xw_unlock();
    return (int)old;
}

/* HWND GetAncestor(HWND, UINT gaFlags): 1 = parent, 2 = root, 3 = root owner (as root here). */
void *GetAncestor(void *hwnd, unsigned int flags)
{
    Window w = (Window)hwnd, res = 0, root, parent, *kids = NULL;
    unsigned int n;
    if (!w || !xw_lock_display())
        return NULL;
    xw_trap();
    if (flags == 1) {
        if (XQueryTree(xw_dpy, w, &root, &parent, &kids, &n))
            res = parent;
        if (kids)
            XFree(kids);
    } else if (flags == 2 || flags == 3)
        res = xw_toplevel(w);
    if (xw_untrap())
        res = 0;
    xw_unlock();
    return (void *)res;
}

/* int GetClassName(HWND, LPSTR, int nMaxCount): the WM_CLASS class of the window's client. */
int GetClassName(void *hwnd, char *buf, int max)
{
    int len = 0;
    if (buf && max > 0)
        buf[0] = 0;
    if (!hwnd || !buf || max <= 0 || !xw_lock_display())
        return 0;
    xw_trap();
    len = xw_class((Window)hwnd, buf, max);
    if (xw_untrap()) {
        len = 0;
        buf[0] = 0;
    }
    xw_unlock();
    return len;
}
