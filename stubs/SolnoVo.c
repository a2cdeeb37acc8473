/* Stand-in for the native renderer SolnoVo.dll (Classes/DllHook.cs), built as libSolnoVo.so.
 * It keeps the scene the program builds (canvases, each with its layer list, index 0 = top),
 * the editor state (edit canvas, selection, preview mouse) and geometry against the output size
 * given to RendererStart; it draws nothing. It lists stand-in devices, finds windows under a
 * point on the X display, and relays the encoder's MPEG-TS from the FIFO "\.pipemidpipeIN" to
 * "\.pipemidpipeOUT" in the working directory (the names ffmpeg gets from Mono for
 * \\.\pipe\midpipeIN / OUT). Marshalling as Mono does it: CharSet.Auto strings and StringBuilders
 * are UTF-8 char*, LPWStr strings UTF-16, bool a 4-byte int. A log goes to ./SolnoVolog.txt. */
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <signal.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>
#include "x11win.h"

enum { SUCCESS = 1, FAILED = 0, FILE_NOT_FOUND = -3 };
enum { L_SCREEN, L_IMAGE, L_TEXT, L_NOWPLAYING, L_DSHOW };
static const char *type_names[] = { "screen", "image", "text", "now playing", "directshow" };

typedef struct {
    int type;
    int x, y, w, h;
    int natural_w, natural_h; /* what LayerResetSize goes back to */
    int visible, locked;
    float alpha;
    char source[512];         /* window class, file, text or device, for the log */
} Layer;

typedef struct {
    Layer **layers;
    int count;
} Canvas;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Canvas **canvases;
static int ncanvases;
static Canvas *edit_canvas, *output_canvas;
static int out_w = 1280, out_h = 720, out_fps = 30, show_stats;
static int preview_w, preview_h;
static int selected = -1;
static int mouse_x = -13370, mouse_y = -13370, mouse_left, mouse_right;
static int dragging, grab_dx, grab_dy;
static int ignore_aspect, snapping = 1, allow_resizing = 1, edit_preview = 1; /* as the Viewport menu starts */
static char log_path[4096];

/* ---- log ---- */

static void logf_(const char *fmt, ...)
{
    FILE *f;
    va_list ap;
    time_t t;
    char stamp[32];
    if (!log_path[0] || !(f = fopen(log_path, "a")))
        return;
    t = time(NULL);
    strftime(stamp, sizeof stamp, "%H:%M:%S", localtime(&t));
    fprintf(f, "[%s] ", stamp);
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}

/* UTF-16 (LPWStr) -> UTF-8 */
static void utf8(const uint16_t *s, char *out, size_t n)
{
    size_t o = 0;
    out[0] = 0;
    if (!s || n < 5)
        return;
    while (*s && o + 4 < n) {
        uint32_t c = *s++;
        if (c >= 0xD800 && c < 0xDC00 && *s >= 0xDC00 && *s < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*s++ - 0xDC00);
        if (c < 0x80)
            out[o++] = (char)c;
        else if (c < 0x800) {
            out[o++] = (char)(0xC0 | c >> 6);
            out[o++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[o++] = (char)(0xE0 | c >> 12);
            out[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[o++] = (char)(0xF0 | c >> 18);
            out[o++] = (char)(0x80 | ((c >> 12) & 0x3F));
            out[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[o] = 0;
}

/* ---- renderer ---- */

static void free_canvas(Canvas *c)
{
    int i;
    for (i = 0; i < c->count; i++)
        free(c->layers[i]);
    free(c->layers);
    free(c);
}

static void clear_scene(void)
{
    int i;
    for (i = 0; i < ncanvases; i++)
        free_canvas(canvases[i]);
    free(canvases);
    canvases = NULL;
    ncanvases = 0;
    edit_canvas = output_canvas = NULL;
    selected = -1;
    dragging = 0;
}

int RendererStart(void *handle, int width, int height, int framerate, const char *adapter)
{
    FILE *f;
    pthread_mutex_lock(&lock);
    clear_scene();
    out_w = width > 0 ? width : 1280;
    out_h = height > 0 ? height : 720;
    out_fps = framerate > 0 ? framerate : 30;
    if (getcwd(log_path, sizeof log_path - 16))
        strcat(log_path, "/SolnoVolog.txt");
    else
        strcpy(log_path, "SolnoVolog.txt");
    if ((f = fopen(log_path, "w")))
        fclose(f);
    logf_("SolnoVo renderer stand-in started: output %dx%d @ %d fps, adapter \"%s\", window 0x%lx",
          out_w, out_h, out_fps, adapter && *adapter ? adapter : "(default)", (unsigned long)(uintptr_t)handle);
    pthread_mutex_unlock(&lock);
    return 0;
}

void RendererStop(void)
{
    pthread_mutex_lock(&lock);
    logf_("renderer stopped (%d canvases)", ncanvases);
    clear_scene();
    pthread_mutex_unlock(&lock);
}

void RendererShowStats(int enabled)
{
    pthread_mutex_lock(&lock);
    show_stats = enabled != 0;
    logf_("renderer statistics %s", show_stats ? "on" : "off");
    pthread_mutex_unlock(&lock);
}

/* '\n'-joined list into a StringBuilder buffer; returns the number of entries */
static int put_list(char *out, const char *const *items, int n)
{
    int i;
    if (!out)
        return 0;
    out[0] = 0;
    for (i = 0; i < n; i++) {
        if (i)
            strcat(out, "\n");
        strcat(out, items[i]);
    }
    return n;
}

int GetGPUAdapterNames(char *names)
{
    char adapter[256] = "Software Adapter";
    const char *list[1] = { adapter };
    Display *d = xw_lock_display();
    if (d) {
        snprintf(adapter, sizeof adapter, "%s (X display %s)", ServerVendor(d), DisplayString(d));
        xw_unlock();
    }
    return put_list(names, list, 1);
}

/* ---- canvases ---- */

int AddCanvas(int index)
{
    Canvas *c = calloc(1, sizeof *c);
    pthread_mutex_lock(&lock);
    if (index < 0 || index > ncanvases)
        index = ncanvases;
    canvases = realloc(canvases, (ncanvases + 1) * sizeof *canvases);
    memmove(canvases + index + 1, canvases + index, (ncanvases - index) * sizeof *canvases);
    canvases[index] = c;
    ncanvases++;
    if (!edit_canvas)
        edit_canvas = c;
    if (!output_canvas)
        output_canvas = c;
    logf_("canvas added at %d (%d canvases)", index, ncanvases);
    pthread_mutex_unlock(&lock);
    return 1;
}

int RemoveCanvas(int index)
{
    Canvas *c;
    pthread_mutex_lock(&lock);
    if (index < 0 || index >= ncanvases) {
        pthread_mutex_unlock(&lock);
        return 0;
    }
    c = canvases[index];
    memmove(canvases + index, canvases + index + 1, (ncanvases - index - 1) * sizeof *canvases);
    ncanvases--;
    /* an edit or output canvas that goes falls back to its neighbour */
    if (edit_canvas == c) {
        edit_canvas = ncanvases ? canvases[index < ncanvases ? index : ncanvases - 1] : NULL;
        selected = -1;
        dragging = 0;
    }
    if (output_canvas == c)
        output_canvas = ncanvases ? canvases[index < ncanvases ? index : ncanvases - 1] : NULL;
    free_canvas(c);
    logf_("canvas %d removed (%d canvases)", index, ncanvases);
    pthread_mutex_unlock(&lock);
    return 1;
}

int SetEditCanvas(int index)
{
    int ok = 0;
    pthread_mutex_lock(&lock);
    if (index >= 0 && index < ncanvases) {
        if (edit_canvas != canvases[index]) {
            edit_canvas = canvases[index];
            selected = -1;
            dragging = 0;
        }
        ok = 1;
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

int SetOutputCanvas(int index)
{
    int ok = 0;
    pthread_mutex_lock(&lock);
    if (index >= 0 && index < ncanvases) {
        output_canvas = canvases[index];
        logf_("output canvas %d", index);
        ok = 1;
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

/* shiftAll: the entry moves from i1 to i2 and the ones between shift by one; else i1 and i2 swap */
static int move_entry(void **list, int n, int i1, int i2, int shift_all)
{
    void *p;
    if (i1 < 0 || i2 < 0 || i1 >= n || i2 >= n)
        return 0;
    p = list[i1];
    if (!shift_all) {
        list[i1] = list[i2];
        list[i2] = p;
    } else if (i1 < i2) {
        memmove(list + i1, list + i1 + 1, (i2 - i1) * sizeof *list);
        list[i2] = p;
    } else if (i1 > i2) {
        memmove(list + i2 + 1, list + i2, (i1 - i2) * sizeof *list);
        list[i2] = p;
    }
    return 1;
}

int SwapCanvas(int index1, int index2, int shiftAll)
{
    int ok;
    pthread_mutex_lock(&lock);
    ok = move_entry((void **)canvases, ncanvases, index1, index2, shiftAll);
    if (ok)
        logf_("canvas %d %s %d", index1, shiftAll ? "moved to" : "swapped with", index2);
    pthread_mutex_unlock(&lock);
    return ok;
}

/* ---- layers (all on the edit canvas) ---- */

static Layer *layer_at(int index)
{
    if (!edit_canvas || index < 0 || index >= edit_canvas->count)
        return NULL;
    return edit_canvas->layers[index];
}

/* Add*: a new layer at index on the edit canvas; with no size given it gets the source's own
 * size (nw x nh), else a quarter of the output */
static int add_layer(int index, int type, int x, int y, int w, int h, int nw, int nh, const uint16_t *source)
{
    Canvas *c;
    Layer *l;
    pthread_mutex_lock(&lock);
    if (!(c = edit_canvas)) {
        pthread_mutex_unlock(&lock);
        return FAILED;
    }
    l = calloc(1, sizeof *l);
    l->type = type;
    l->natural_w = nw > 0 && nh > 0 ? nw : out_w / 2;
    l->natural_h = nw > 0 && nh > 0 ? nh : out_h / 2;
    l->x = x;
    l->y = y;
    l->w = w > 0 && h > 0 ? w : l->natural_w;
    l->h = w > 0 && h > 0 ? h : l->natural_h;
    l->visible = 1;
    l->alpha = 1.0f;
    utf8(source, l->source, sizeof l->source);
    if (index < 0 || index > c->count)
        index = c->count;
    c->layers = realloc(c->layers, (c->count + 1) * sizeof *c->layers);
    memmove(c->layers + index + 1, c->layers + index, (c->count - index) * sizeof *c->layers);
    c->layers[index] = l;
    c->count++;
    if (selected >= index)
        selected++;
    logf_("%s layer added at %d: %dx%d at (%d, %d), source \"%s\"", type_names[type], index, l->w, l->h, l->x, l->y, l->source);
    pthread_mutex_unlock(&lock);
    return SUCCESS;
}

/* Edit*: new settings for the layer at index; its place and size stay */
static int edit_layer(int index, int type, int nw, int nh, const uint16_t *source)
{
    Layer *l;
    int r = FAILED;
    pthread_mutex_lock(&lock);
    if ((l = layer_at(index))) {
        l->type = type;
        if (nw > 0 && nh > 0) {
            l->natural_w = nw;
            l->natural_h = nh;
        }
        utf8(source, l->source, sizeof l->source);
        logf_("%s layer %d edited, source \"%s\"", type_names[type], index, l->source);
        r = SUCCESS;
    }
    pthread_mutex_unlock(&lock);
    return r;
}

/* size of the capture: the region, or for window capture (type 3) the top-level window with
 * that WM_CLASS class */
static void capture_size(int capType, int left, int top, int right, int bottom, const uint16_t *window, int *w, int *h)
{
    Window root, parent, *kids = NULL;
    unsigned int n, i;
    char cls[256], buf[256];
    *w = right - left;
    *h = bottom - top;
    if (capType != 3)
        return;
    *w = *h = 0;
    utf8(window, cls, sizeof cls);
    if (!*cls || !xw_lock_display())
        return;
    xw_trap();
    if (XQueryTree(xw_dpy, DefaultRootWindow(xw_dpy), &root, &parent, &kids, &n))
        for (i = n; i-- > 0 && !*w;) {
            int l, t, r, b;
            if (xw_class(kids[i], buf, sizeof buf) && !strcmp(buf, cls) && xw_rect(xw_client(kids[i], 0), &l, &t, &r, &b)) {
                *w = r - l;
                *h = b - t;
            }
        }
    if (kids)
        XFree(kids);
    xw_untrap();
    xw_unlock();
}

int AddLayerScreen(int index, int x, int y, int width, int height, int capType, int monitorNum,
                   int screenLeft, int screenTop, int screenRight, int screenBottom, const uint16_t *windowName,
                   int captureCursor, int captureClient, int captureLayered)
{
    int w, h;
    capture_size(capType, screenLeft, screenTop, screenRight, screenBottom, windowName, &w, &h);
    return add_layer(index, L_SCREEN, x, y, width, height, w, h, windowName);
}

int EditLayerScreen(int index, int capType, int monitorNum, int screenLeft, int screenTop, int screenRight,
                    int screenBottom, const uint16_t *windowName, int captureCursor, int captureClient, int captureLayered)
{
    int w, h;
    capture_size(capType, screenLeft, screenTop, screenRight, screenBottom, windowName, &w, &h);
    return edit_layer(index, L_SCREEN, w, h, windowName);
}

/* a local file must exist now; a remote one is still being fetched */
static int image_missing(const uint16_t *filename, int remote)
{
    char file[4096];
    utf8(filename, file, sizeof file);
    return !remote && access(file, R_OK) != 0;
}

int AddLayerImage(int index, int x, int y, int width, int height, const uint16_t *filename, int ignoreAlpha,
                  int reloadInterval, int remoteFile)
{
    if (image_missing(filename, remoteFile))
        return FILE_NOT_FOUND;
    return add_layer(index, L_IMAGE, x, y, width, height, 0, 0, filename);
}

int EditLayerImage(int index, const uint16_t *filename, int ignoreAlpha, int reloadTime, int remoteFile)
{
    if (image_missing(filename, remoteFile))
        return FILE_NOT_FOUND;
    return edit_layer(index, L_IMAGE, 0, 0, filename);
}

/* a text box clipped to clipX x clipY has that size */
int AddLayerText(int index, int x, int y, int width, int height, int scrollMode, float scrollSpeed,
                 int scrollHoldTime, const uint16_t *text, const uint16_t *fontName, unsigned int fontColor,
                 float outlineSize, unsigned int outlineColor, int bold, int italic, int fit2Text, int clipX,
                 int clipY, int reloadInterval)
{
    return add_layer(index, L_TEXT, x, y, width, height, clipX, clipY, text);
}

int EditLayerText(int index, int scrollMode, float scrollSpeed, int scrollHoldTime, const uint16_t *text,
                  const uint16_t *fontName, unsigned int fontColor, float outlineSize, unsigned int outlineColor,
                  int bold, int italic, int fit2Text, int clipX, int clipY, int reloadInterval)
{
    return edit_layer(index, L_TEXT, clipX, clipY, text);
}

/* mediaPlayerType: 0 = "Default Player", the only entry of LayerTextNowPlayingControl's list */
int AddLayerTextNowPlaying(int index, int x, int y, int width, int height, int scrollMode, float scrollSpeed,
                           int scrollHoldTime, int mediaPlayerType, const uint16_t *fontName, unsigned int fontColor,
                           float outlineSize, unsigned int outlineColor, int bold, int italic, int fit2Text,
                           int clipX, int clipY, const uint16_t *formatting)
{
    return add_layer(index, L_NOWPLAYING, x, y, width, height, clipX, clipY, formatting);
}

int EditLayerTextNowPlaying(int index, int scrollMode, float scrollSpeed, int scrollHoldTime, int mediaPlayerType,
                            const uint16_t *fontName, unsigned int fontColor, float outlineSize,
                            unsigned int outlineColor, int bold, int italic, int fit2Text, int clipX, int clipY,
                            const uint16_t *formatting)
{
    return edit_layer(index, L_NOWPLAYING, clipX, clipY, formatting);
}

int AddLayerDirectShow(int index, int x, int y, int width, int height, const uint16_t *deviceName,
                       int captureWidth, int captureHeight, int framerate, const uint16_t *colorSpace,
                       int flipHorizontal, int flipVertical)
{
    return add_layer(index, L_DSHOW, x, y, width, height, captureWidth, captureHeight, deviceName);
}

int EditLayerDirectShow(int index, const uint16_t *deviceName, int captureWidth, int captureHeight, int framerate,
                        const uint16_t *colorSpace, int flipHorizontal, int flipVertical)
{
    return edit_layer(index, L_DSHOW, captureWidth, captureHeight, deviceName);
}

int RemoveLayer(int index)
{
    Canvas *c;
    int ok = 0;
    pthread_mutex_lock(&lock);
    c = edit_canvas;
    if (layer_at(index)) {
        free(c->layers[index]);
        memmove(c->layers + index, c->layers + index + 1, (c->count - index - 1) * sizeof *c->layers);
        c->count--;
        if (selected == index) {
            selected = -1;
            dragging = 0;
        } else if (selected > index)
            selected--;
        logf_("layer %d removed (%d layers)", index, c->count);
        ok = 1;
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

int SwapLayer(int index1, int index2, int shiftAll)
{
    int ok = 0, i;
    Layer *sel;
    pthread_mutex_lock(&lock);
    if (edit_canvas) {
        sel = layer_at(selected);
        ok = move_entry((void **)edit_canvas->layers, edit_canvas->count, index1, index2, shiftAll);
        /* the selection stays on the same layer */
        for (i = 0; sel && i < edit_canvas->count; i++)
            if (edit_canvas->layers[i] == sel)
                selected = i;
        if (ok)
            logf_("layer %d %s %d", index1, shiftAll ? "moved to" : "swapped with", index2);
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

void GetLayerOptions(int index, int *x, int *y, int *width, int *height, int *visible, int *locked, float *alpha)
{
    Layer *l;
    pthread_mutex_lock(&lock);
    l = layer_at(index);
    *x = l ? l->x : 0;
    *y = l ? l->y : 0;
    *width = l ? l->w : 0;
    *height = l ? l->h : 0;
    *visible = l ? l->visible : 0;
    *locked = l ? l->locked : 0;
    *alpha = l ? l->alpha : 0.0f;
    pthread_mutex_unlock(&lock);
}

void SetLayerOptions(int index, int x, int y, int width, int height, int visible, int locked, float alpha)
{
    Layer *l;
    pthread_mutex_lock(&lock);
    if ((l = layer_at(index))) {
        l->x = x;
        l->y = y;
        l->w = width;
        l->h = height;
        l->visible = visible != 0;
        l->locked = locked != 0;
        l->alpha = alpha < 0 ? 0 : alpha > 1 ? 1 : alpha;
    }
    pthread_mutex_unlock(&lock);
}

void SetLayerVisibility(int index, int visible)
{
    Layer *l;
    pthread_mutex_lock(&lock);
    if ((l = layer_at(index)))
        l->visible = visible != 0;
    pthread_mutex_unlock(&lock);
}

void SetLayerLocked(int index, int locked)
{
    Layer *l;
    pthread_mutex_lock(&lock);
    if ((l = layer_at(index))) {
        l->locked = locked != 0;
        if (l->locked && index == selected)
            dragging = 0;
    }
    pthread_mutex_unlock(&lock);
}

void SetLayerTransparency(int index, float alpha)
{
    Layer *l;
    pthread_mutex_lock(&lock);
    if ((l = layer_at(index)))
        l->alpha = alpha < 0 ? 0 : alpha > 1 ? 1 : alpha;
    pthread_mutex_unlock(&lock);
}

void SelectLayer(int index)
{
    pthread_mutex_lock(&lock);
    selected = layer_at(index) ? index : -1;
    dragging = 0;
    pthread_mutex_unlock(&lock);
}

int GetSelectedLayer(void)
{
    int s;
    pthread_mutex_lock(&lock);
    s = selected;
    pthread_mutex_unlock(&lock);
    return s;
}

void LayerResetSize(int index)
{
    Layer *l;
    pthread_mutex_lock(&lock);
    if ((l = layer_at(index))) {
        l->w = l->natural_w;
        l->h = l->natural_h;
    }
    pthread_mutex_unlock(&lock);
}

void LayerMoveToCenter(int index)
{
    Layer *l;
    pthread_mutex_lock(&lock);
    if ((l = layer_at(index))) {
        l->x = (out_w - l->w) / 2;
        l->y = (out_h - l->h) / 2;
    }
    pthread_mutex_unlock(&lock);
}

/* the largest size of the layer's aspect that fits the output, centred */
void LayerFitToCanvas(int index)
{
    Layer *l;
    pthread_mutex_lock(&lock);
    if ((l = layer_at(index))) {
        if (l->w <= 0 || l->h <= 0 || (long)out_w * l->h <= (long)out_h * l->w) {
            l->h = l->w > 0 && l->h > 0 ? (int)((double)out_w * l->h / l->w + 0.5) : out_h;
            l->w = out_w;
        } else {
            l->w = (int)((double)out_h * l->w / l->h + 0.5);
            l->h = out_h;
        }
        l->x = (out_w - l->w) / 2;
        l->y = (out_h - l->h) / 2;
    }
    pthread_mutex_unlock(&lock);
}

/* ---- preview mouse (positions in output pixels) ---- */

static int over(Layer *l, int x, int y)
{
    return l && l->visible && x >= l->x && y >= l->y && x < l->x + l->w && y < l->y + l->h;
}

/* topmost visible layer under the point, -1 for none */
static int layer_under(int x, int y)
{
    int i;
    for (i = 0; edit_canvas && i < edit_canvas->count; i++)
        if (over(edit_canvas->layers[i], x, y))
            return i;
    return -1;
}

static void mouse_move(int x, int y)
{
    Layer *l = layer_at(selected);
    mouse_x = x;
    mouse_y = y;
    if (!dragging || !l)
        return;
    l->x = x - grab_dx;
    l->y = y - grab_dy;
    if (snapping) { /* edges within 10 output pixels snap to the output's edges */
        if (abs(l->x) < 10) l->x = 0;
        if (abs(l->y) < 10) l->y = 0;
        if (abs(l->x + l->w - out_w) < 10) l->x = out_w - l->w;
        if (abs(l->y + l->h - out_h) < 10) l->y = out_h - l->h;
    }
}

static void mouse_left_button(int down)
{
    Layer *l;
    if (down && !mouse_left) {
        selected = layer_under(mouse_x, mouse_y);
        l = layer_at(selected);
        dragging = l && !l->locked;
        if (l) {
            grab_dx = mouse_x - l->x;
            grab_dy = mouse_y - l->y;
        }
    } else if (!down)
        dragging = 0;
    mouse_left = down != 0;
}

void SetMousePosition(int x, int y)
{
    pthread_mutex_lock(&lock);
    mouse_move(x, y);
    pthread_mutex_unlock(&lock);
}

void SetMouseLeft(int state)
{
    pthread_mutex_lock(&lock);
    mouse_left_button(state);
    pthread_mutex_unlock(&lock);
}

void SetMouseRight(int state)
{
    pthread_mutex_lock(&lock);
    mouse_right = state != 0;
    pthread_mutex_unlock(&lock);
}

void SetMouseStates(int x, int y, int leftButton, int rightButton)
{
    pthread_mutex_lock(&lock);
    mouse_move(x, y);
    mouse_left_button(leftButton);
    mouse_right = rightButton != 0;
    pthread_mutex_unlock(&lock);
}

int GetHoveredLayer(void)
{
    int i;
    pthread_mutex_lock(&lock);
    i = layer_under(mouse_x, mouse_y);
    pthread_mutex_unlock(&lock);
    return i;
}

/* 0 = nothing, 1 = move (over the selected layer, which can be dragged) */
int GetEditorMouseState(void)
{
    Layer *l;
    int s;
    pthread_mutex_lock(&lock);
    l = layer_at(selected);
    s = over(l, mouse_x, mouse_y) && !l->locked ? 1 : 0;
    pthread_mutex_unlock(&lock);
    return s;
}

void SetPreviewSize(int width, int height)
{
    pthread_mutex_lock(&lock);
    preview_w = width;
    preview_h = height;
    pthread_mutex_unlock(&lock);
}

void SetEditIgnoreAspectRatio(int v) { pthread_mutex_lock(&lock); ignore_aspect = v != 0; pthread_mutex_unlock(&lock); }
void SetEditSnapping(int v) { pthread_mutex_lock(&lock); snapping = v != 0; pthread_mutex_unlock(&lock); }
void SetEditAllowResizing(int v) { pthread_mutex_lock(&lock); allow_resizing = v != 0; pthread_mutex_unlock(&lock); }
void SetEditPreview(int v) { pthread_mutex_lock(&lock); edit_preview = v != 0; pthread_mutex_unlock(&lock); }

/* ---- windows ---- */

int GetWindowRectFromPoint(int fullwindow, int x, int y, int *left, int *top, int *right, int *bottom,
                           char *name, char *classname)
{
    Window w;
    int ok = 0;
    *left = *top = *right = *bottom = 0;
    if (name)
        name[0] = 0;
    if (classname)
        classname[0] = 0;
    if (!xw_lock_display())
        return 0;
    xw_trap();
    if ((w = xw_toplevel_at(x, y))) {
        ok = xw_rect(fullwindow ? w : xw_client(w, 0), left, top, right, bottom);
        if (name)
            xw_title(w, name, 256);
        if (classname)
            xw_class(w, classname, 256);
    }
    if (xw_untrap())
        ok = 0;
    xw_unlock();
    return ok;
}

/* ---- stand-in capture devices ---- */

#define CAMERA "Stand-in Camera"

int GetDirectShowVideoDeviceNames(char *names)
{
    static const char *const list[] = { "SolnoVo", CAMERA };
    return put_list(names, list, 2);
}

int GetDirectShowDeviceResolutions(const uint16_t *deviceName, char *names)
{
    char dev[512];
    utf8(deviceName, dev, sizeof dev);
    if (!names)
        return 0;
    names[0] = 0;
    if (!strcmp(dev, CAMERA)) {
        static const char *const modes[] = {
            "1280 x 720 (RGB32) @ 30fps", "1280 x 720 (YUY2) @ 30fps", "640 x 480 (RGB32) @ 60fps",
            "640 x 480 (RGB32) @ 30fps", "640 x 480 (YUY2) @ 30fps", "320 x 240 (RGB32) @ 30fps",
        };
        put_list(names, modes, 6);
        return 1;
    }
    if (!strcmp(dev, "SolnoVo")) { /* the renderer's own output */
        pthread_mutex_lock(&lock);
        sprintf(names, "%d x %d (RGB32) @ %dfps", out_w, out_h, out_fps);
        pthread_mutex_unlock(&lock);
        return 1;
    }
    return 0;
}

/* whether the device has a settings dialog; showDevice asks to open it (there is none to show) */
int GetDirectShowVideoDeviceConfig(const uint16_t *deviceName, int showDevice)
{
    char dev[512];
    utf8(deviceName, dev, sizeof dev);
    if (strcmp(dev, CAMERA))
        return 0;
    if (showDevice) {
        pthread_mutex_lock(&lock);
        logf_("settings of \"%s\" asked for", dev);
        pthread_mutex_unlock(&lock);
    }
    return 1;
}

int GetDirectShowAudioDeviceNames(char *names)
{
    static const char *const list[] = { "DirectSound Capture Device", "PeltaRix Microphone Device" };
    return put_list(names, list, 2);
}

int GetAudioCaptureEndpoints(char *names)
{
    static const char *const list[] = { "Microphone (Stand-in Audio)" };
    return put_list(names, list, 1);
}

/* ---- pipe relay: \.pipemidpipeIN -> memory queue -> \.pipemidpipeOUT ---- */

#define PIPE_IN "\\.pipemidpipeIN"
#define PIPE_OUT "\\.pipemidpipeOUT"

typedef struct Chunk {
    struct Chunk *next;
    size_t len, off;
    char data[];
} Chunk;

static pthread_mutex_t pipe_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t pipe_thread;
static int pipe_running, pipe_stop, pipe_kill, pipe_throttle;
static char pipe_in[4096], pipe_out[4096];

static void make_fifo(const char *path)
{
    struct stat st;
    if (lstat(path, &st) == 0 && S_ISFIFO(st.st_mode))
        return;
    unlink(path);
    mkfifo(path, 0666);
}

/* wakes whatever sits in a blocking open of either FIFO: a reader of OUT gets end of file,
 * a writer of IN finds no reader */
static void release_fifos(void)
{
    int fd;
    if ((fd = open(pipe_out, O_WRONLY | O_NONBLOCK)) >= 0)
        close(fd);
    if ((fd = open(pipe_in, O_RDONLY | O_NONBLOCK)) >= 0)
        close(fd);
}

static void *relay(void *arg)
{
    Chunk *head = NULL, *tail = NULL, *c;
    int in, out = -1, in_eof = 0, stop, kill_;
    size_t queued = 0, total = 0;
    sigset_t all;
    sigfillset(&all);
    pthread_sigmask(SIG_BLOCK, &all, NULL); /* a closed reader gives EPIPE here, not SIGPIPE */
    in = open(pipe_in, O_RDONLY | O_NONBLOCK);
    for (;;) {
        struct pollfd p[2];
        int np = 0, i_in = -1, i_out = -1;
        pthread_mutex_lock(&pipe_lock);
        stop = pipe_stop;
        kill_ = pipe_kill;
        pthread_mutex_unlock(&pipe_lock);
        if (kill_ || in < 0)
            break;
        if (out < 0 && (out = open(pipe_out, O_WRONLY | O_NONBLOCK)) < 0 && errno != ENXIO)
            break;
        if (in_eof && (out >= 0 ? !head : stop))
            break; /* all delivered, or stopped with nobody reading */
        if (!in_eof) {
            p[np].fd = in;
            p[np].events = POLLIN;
            i_in = np++;
        }
        if (out >= 0 && head) {
            p[np].fd = out;
            p[np].events = POLLOUT;
            i_out = np++;
        }
        if (poll(p, np, 50) < 0 && errno != EINTR)
            break;
        if (i_in >= 0 && p[i_in].revents) {
            char buf[65536];
            ssize_t n = read(in, buf, sizeof buf);
            if (n > 0) {
                c = malloc(sizeof *c + n);
                c->next = NULL;
                c->len = n;
                c->off = 0;
                memcpy(c->data, buf, n);
                if (tail)
                    tail->next = c;
                else
                    head = c;
                tail = c;
                queued += n;
                total += n;
            } else if (n == 0 || (errno != EAGAIN && errno != EINTR))
                in_eof = 1; /* the encoder closed its end */
        }
        if (i_out >= 0 && p[i_out].revents) {
            ssize_t n = write(out, head->data + head->off, head->len - head->off);
            if (n > 0) {
                head->off += n;
                queued -= n;
                if (head->off == head->len) {
                    c = head;
                    head = head->next;
                    if (!head)
                        tail = NULL;
                    free(c);
                }
            } else if (n < 0 && errno != EAGAIN && errno != EINTR)
                break; /* the streamer went away */
        }
    }
    pthread_mutex_lock(&lock);
    logf_("pipe relay ended: %zu bytes in, %zu bytes left undelivered%s", total, queued, kill_ ? " (killed)" : "");
    pthread_mutex_unlock(&lock);
    while (head) {
        c = head;
        head = head->next;
        free(c);
    }
    if (in >= 0)
        close(in);
    if (out >= 0)
        close(out);
    release_fifos();
    pthread_mutex_lock(&pipe_lock);
    pipe_running = 0;
    pthread_mutex_unlock(&pipe_lock);
    return NULL;
}

/* ends a relay still running from an earlier session */
static void pipe_end(void)
{
    int had;
    pthread_mutex_lock(&pipe_lock);
    had = pipe_thread != 0;
    pipe_kill = 1;
    pthread_mutex_unlock(&pipe_lock);
    if (had) {
        pthread_join(pipe_thread, NULL);
        pipe_thread = 0;
    }
}

/* w x h is the size of the renderer's DirectShow output "SolnoVo" that the encoder reads; it is
 * left in ./SolnoVo.size for the DirectShow stand-in (stubs/ffmpeg) */
void PipeStart(int w, int h)
{
    char cwd[4000];
    FILE *f;
    pipe_end();
    if ((f = fopen("SolnoVo.size", "w"))) {
        fprintf(f, "%dx%d\n", w, h);
        fclose(f);
    }
    if (!getcwd(cwd, sizeof cwd))
        strcpy(cwd, ".");
    snprintf(pipe_in, sizeof pipe_in, "%s/%s", cwd, PIPE_IN);
    snprintf(pipe_out, sizeof pipe_out, "%s/%s", cwd, PIPE_OUT);
    make_fifo(pipe_in);
    make_fifo(pipe_out);
    pthread_mutex_lock(&pipe_lock);
    pipe_stop = pipe_kill = pipe_throttle = 0;
    pipe_running = 1;
    if (pthread_create(&pipe_thread, NULL, relay, NULL) != 0) {
        pipe_thread = 0;
        pipe_running = 0;
    }
    pthread_mutex_unlock(&pipe_lock);
    pthread_mutex_lock(&lock);
    logf_("pipe relay started for %dx%d: %s -> %s", w, h, pipe_in, pipe_out);
    pthread_mutex_unlock(&lock);
}

/* lets the relay hand on what the encoder still writes, then end */
void PipeStop(void)
{
    pthread_mutex_lock(&pipe_lock);
    pipe_stop = 1;
    pthread_mutex_unlock(&pipe_lock);
}

/* drops the queue and ends the relay now */
void PipeKill(void)
{
    pipe_end();
}

void PipeThrottle(int value)
{
    int changed;
    pthread_mutex_lock(&pipe_lock);
    changed = pipe_throttle != (value != 0);
    pipe_throttle = value != 0;
    pthread_mutex_unlock(&pipe_lock);
    if (changed) {
        pthread_mutex_lock(&lock);
        logf_("pipe throttle %s", value ? "on" : "off");
        pthread_mutex_unlock(&lock);
    }
}
