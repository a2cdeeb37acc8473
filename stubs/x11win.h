/* Shared X11 helpers for the native stand-ins (user32.c stands in for user32.dll, SolnoVo.c for
 * the renderer SolnoVo.dll): a lazily opened display of their own, X errors trapped while they
 * look at windows of other clients, and the top-level window / class / title lookups that the
 * Windows calls GetAncestor, GetClassName and WindowFromPoint give on Windows.
 * A window handle (HWND) here is an X window id, as Mono's Control.Handle is under X11. */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>

/* each stand-in uses only some of these */
#pragma GCC diagnostic ignored "-Wunused-function"

static Display *xw_dpy;
static int xw_tried;
static pthread_mutex_t xw_lock = PTHREAD_MUTEX_INITIALIZER;

/* Takes the lock and returns the display, opening it from $DISPLAY on first use; NULL when there
 * is none (the lock is then released). Every caller ends with xw_unlock(). */
static Display *xw_lock_display(void)
{
    pthread_mutex_lock(&xw_lock);
    if (!xw_dpy && !xw_tried) {
        xw_tried = 1;
        if (getenv("DISPLAY"))
            xw_dpy = XOpenDisplay(NULL);
    }
    if (!xw_dpy)
        pthread_mutex_unlock(&xw_lock);
    return xw_dpy;
}

static void xw_unlock(void)
{
    pthread_mutex_unlock(&xw_lock);
}

/* Errors on our own connection (a window that went away meanwhile) are swallowed; errors of any
 * other connection in the process (Mono's) go on to the handler that was there before. */
static XErrorHandler xw_prev_handler;
static int xw_error;

static int xw_on_error(Display *d, XErrorEvent *e)
{
    if (d == xw_dpy) {
        xw_error = e->error_code;
        return 0;
    }
    return xw_prev_handler ? xw_prev_handler(d, e) : 0;
}

static void xw_trap(void)
{
    xw_error = 0;
    xw_prev_handler = XSetErrorHandler(xw_on_error);
}

/* Returns the error code seen since xw_trap (0 = none). */
static int xw_untrap(void)
{
    XSync(xw_dpy, False);
    XSetErrorHandler(xw_prev_handler);
    return xw_error;
}

static int xw_has_prop(Window w, const char *name)
{
    Atom a = XInternAtom(xw_dpy, name, True), type = None;
    int format;
    unsigned long n, after;
    unsigned char *data = NULL;
    if (a == None)
        return 0;
    if (XGetWindowProperty(xw_dpy, w, a, 0, 0, False, AnyPropertyType, &type, &format, &n, &after, &data) != Success)
        return 0;
    if (data)
        XFree(data);
    return type != None;
}

/* The application's own window inside a top-level one: itself when it has WM_CLASS, else the
 * first descendant (two levels down at most) that has it: a window manager's frame holds it. */
static Window xw_client(Window w, int depth)
{
    Window root, parent, *kids = NULL, found = 0;
    unsigned int n, i;
    if (xw_has_prop(w, "WM_CLASS") || depth >= 2)
        return w;
    if (!XQueryTree(xw_dpy, w, &root, &parent, &kids, &n))
        return w;
    for (i = n; i-- > 0 && !found;) {
        Window c = xw_client(kids[i], depth + 1);
        if (xw_has_prop(c, "WM_CLASS"))
            found = c;
    }
    if (kids)
        XFree(kids);
    return found ? found : w;
}

/* The child of the root window that holds w (GetAncestor with GA_ROOT); 0 for none. */
static Window xw_toplevel(Window w)
{
    Window root, parent, *kids = NULL;
    unsigned int n;
    while (w) {
        if (!XQueryTree(xw_dpy, w, &root, &parent, &kids, &n))
            return 0;
        if (kids)
            XFree(kids);
        if (w == root)
            return 0;
        if (parent == root)
            return w;
        w = parent;
    }
    return 0;
}

/* Copies the class part of WM_CLASS of w's client window into buf (size n); returns its length. */
static int xw_class(Window w, char *buf, int n)
{
    XClassHint hint = { NULL, NULL };
    int len = 0;
    if (n <= 0)
        return 0;
    buf[0] = 0;
    if (XGetClassHint(xw_dpy, xw_client(w, 0), &hint) && hint.res_class) {
        len = (int)strlen(hint.res_class);
        if (len > n - 1)
            len = n - 1;
        memcpy(buf, hint.res_class, len);
        buf[len] = 0;
    }
    if (hint.res_name)
        XFree(hint.res_name);
    if (hint.res_class)
        XFree(hint.res_class);
    return len;
}

/* Copies the title (_NET_WM_NAME, else WM_NAME) of w's client window into buf; returns its length. */
static int xw_title(Window w, char *buf, int n)
{
    Window c = xw_client(w, 0);
    Atom net = XInternAtom(xw_dpy, "_NET_WM_NAME", False), type;
    int format, len = 0;
    unsigned long count, after;
    unsigned char *data = NULL;
    char *name = NULL;
    if (n <= 0)
        return 0;
    buf[0] = 0;
    if (XGetWindowProperty(xw_dpy, c, net, 0, 1024, False, AnyPropertyType, &type, &format, &count, &after, &data) == Success
        && data && format == 8 && count > 0)
        name = (char *)data;
    else {
        if (data)
            XFree(data);
        data = NULL;
        if (XFetchName(xw_dpy, c, &name) == 0)
            name = NULL;
    }
    if (name) {
        len = (int)strlen(name);
        if (len > n - 1)
            len = n - 1;
        memcpy(buf, name, len);
        buf[len] = 0;
        XFree(name);
    }
    return len;
}

/* Extended window style kept on the window itself (see user32.c SetWindowLong); 0 if unset. */
static long xw_exstyle(Window w)
{
    Atom a = XInternAtom(xw_dpy, "_PELTARIX_WIN32_EXSTYLE", True), type;
    int format;
    unsigned long n, after;
    unsigned char *data = NULL;
    long v = 0;
    if (a != None && XGetWindowProperty(xw_dpy, w, a, 0, 1, False, XA_CARDINAL, &type, &format, &n, &after, &data) == Success
        && data && n == 1 && format == 32)
        v = *(long *)data;
    if (data)
        XFree(data);
    return v;
}

/* Whether the top-level window, or a window inside it under the point down to the application's
 * window (Mono's form handle is the child of its top-level), is styled click-through
 * (WS_EX_TRANSPARENT). */
static int xw_click_through(Window top, int x, int y)
{
    Window w = top, child;
    int depth, dx, dy;
    for (depth = 0; w && depth <= 2; depth++) {
        if (xw_exstyle(w) & 0x20)
            return 1;
        if (!XTranslateCoordinates(xw_dpy, DefaultRootWindow(xw_dpy), w, x, y, &dx, &dy, &child))
            break;
        w = child;
    }
    return 0;
}

/* Like WindowFromPoint: the topmost viewable top-level window under the screen point (x, y),
 * skipping click-through ones as Windows does. 0 for none. */
static Window xw_toplevel_at(int x, int y)
{
    Window root = DefaultRootWindow(xw_dpy), r, p, *kids = NULL, hit = 0;
    unsigned int n, i;
    if (!XQueryTree(xw_dpy, root, &r, &p, &kids, &n))
        return 0;
    for (i = n; i-- > 0 && !hit;) { /* the list runs bottom to top */
        XWindowAttributes a;
        if (!XGetWindowAttributes(xw_dpy, kids[i], &a) || a.map_state != IsViewable || a.class != InputOutput)
            continue;
        if (x < a.x || y < a.y || x >= a.x + a.width + 2 * a.border_width || y >= a.y + a.height + 2 * a.border_width)
            continue;
        if (xw_click_through(kids[i], x, y))
            continue;
        hit = kids[i];
    }
    if (kids)
        XFree(kids);
    return hit;
}

/* Screen rectangle of window w (right/bottom one past the last pixel, as a Windows RECT). */
static int xw_rect(Window w, int *l, int *t, int *r, int *b)
{
    XWindowAttributes a;
    Window child;
    int x, y;
    if (!XGetWindowAttributes(xw_dpy, w, &a))
        return 0;
    if (!XTranslateCoordinates(xw_dpy, w, a.root, 0, 0, &x, &y, &child))
        return 0;
    *l = x;
    *t = y;
    *r = x + a.width;
    *b = y + a.height;
    return 1;
}
