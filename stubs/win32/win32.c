/*
 * Stand-in for the Windows display (user32.dll and gdi32.dll): the seven functions that
 * Studio.Windows.WinAPI imports, done on the X display (Xvfb here) through Xlib and libgdiplus.
 * Studio.Windows.dll.config maps user32.dll and gdi32.dll to this library under Mono.
 * Under Mono an HDC is a libgdiplus GpGraphics pointer, and a window handle an X window.
 * Windows Forms draws through its own X connection and does not flush it after painting, where
 * GDI would have drawn before BitBlt reads the screen; BitBlt syncs that connection first (found
 * through Mono's embedding API) so that a copy shows what the program has drawn.
 * CreateDC starts GDI+ itself when nothing in the process has started it yet (the first try
 * fails then), as the display's device context on Windows does not wait for GDI+.
 */
#include <stdlib.h>
#include <string.h>
#include <dlfcn.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

typedef void GpGraphics;
typedef void GpImage;
typedef int GpStatus;
typedef struct { unsigned int version; void *debug_event_callback; int suppress_background_thread, suppress_external_codecs; } GdiplusStartupInput;
#define PixelFormat32bppRGB 0x00022009

GpStatus GdiplusStartup(unsigned long *token, const GdiplusStartupInput *input, void *output);
GpStatus GdipCreateFromXDrawable_linux(Drawable drawable, Display *display, GpGraphics **graphics);
GpStatus GdipCreateFromHDC(void *hdc, GpGraphics **graphics);
GpStatus GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, GpImage **bitmap);
GpStatus GdipDrawImageRectI(GpGraphics *graphics, GpImage *image, int x, int y, int width, int height);
GpStatus GdipDeleteGraphics(GpGraphics *graphics);
GpStatus GdipDisposeImage(GpImage *image);

typedef struct { int left, top, right, bottom; } RECT;

static Display *display;
static GpGraphics *screen;
static int failed;

static int on_error(Display *d, XErrorEvent *e) { failed = 1; return 0; }

static Display *open_display(void)
{
    if (!display) {
        display = XOpenDisplay(NULL);
        if (display) XSetErrorHandler(on_error);
    }
    return display;
}

/* Sends and waits out what Windows Forms has drawn on its own connection (XplatUIX11.DisplayHandle). */
static void sync_windows(void)
{
    void *(*image_loaded)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
    void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
    void *(*field_from_name)(void *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_get_field_from_name");
    void *(*domain_get)(void) = dlsym(RTLD_DEFAULT, "mono_domain_get");
    void *(*class_vtable)(void *, void *) = dlsym(RTLD_DEFAULT, "mono_class_vtable");
    void (*static_value)(void *, void *, void *) = dlsym(RTLD_DEFAULT, "mono_field_static_get_value");
    Display *forms = NULL;
    void *image, *klass, *field, *vtable;
    if (image_loaded && class_from_name && field_from_name && domain_get && class_vtable && static_value
        && (image = image_loaded("System.Windows.Forms"))
        && (klass = class_from_name(image, "System.Windows.Forms", "XplatUIX11"))
        && (field = field_from_name(klass, "DisplayHandle"))
        && (vtable = class_vtable(domain_get(), klass)))
        static_value(vtable, field, &forms);
    if (forms) XSync(forms, False);
    XSync(display, False);
}

/* The screen's device context: a graphics on the root window, made once until DeleteDC. */
void *CreateDC(const char *driver, const char *device, const char *output, void *init)
{
    static const GdiplusStartupInput input = { 1, NULL, 0, 0 };
    unsigned long token;
    if (!open_display()) return NULL;
    if (!screen && GdipCreateFromXDrawable_linux(DefaultRootWindow(display), display, &screen) != 0
        && (GdiplusStartup(&token, &input, NULL) != 0
            || GdipCreateFromXDrawable_linux(DefaultRootWindow(display), display, &screen) != 0))
        screen = NULL;
    return screen;
}

/* Deletes the screen's device context; the next CreateDC makes it anew. */
int DeleteDC(void *dc)
{
    if (!dc || dc != screen) return 0;
    GdipDeleteGraphics(screen);
    screen = NULL;
    return 1;
}

/* Copies a block of the screen into the destination HDC; what lies off the screen stays black. */
int BitBlt(void *dest, int x, int y, int width, int height, void *source, int sx, int sy, unsigned int rop)
{
    if (!open_display() || width <= 0 || height <= 0) return 0;
    int screen_width = DisplayWidth(display, DefaultScreen(display));
    int screen_height = DisplayHeight(display, DefaultScreen(display));
    unsigned int *pixels = malloc((size_t)width * height * 4);
    if (!pixels) return 0;
    for (size_t i = 0; i < (size_t)width * height; i++) pixels[i] = 0xff000000u;
    int left = sx < 0 ? 0 : sx, top = sy < 0 ? 0 : sy;
    int right = sx + width > screen_width ? screen_width : sx + width;
    int bottom = sy + height > screen_height ? screen_height : sy + height;
    sync_windows();
    if (right > left && bottom > top) {
        XImage *image = XGetImage(display, DefaultRootWindow(display), left, top,
                                  right - left, bottom - top, AllPlanes, ZPixmap);
        if (image) {
            for (int row = top; row < bottom; row++)
                for (int column = left; column < right; column++)
                    pixels[(row - sy) * width + (column - sx)] =
                        (unsigned int)XGetPixel(image, column - left, row - top) | 0xff000000u;
            XDestroyImage(image);
        }
    }
    GpImage *bitmap = NULL;
    GpGraphics *graphics = NULL;
    int ok = GdipCreateBitmapFromScan0(width, height, width * 4, PixelFormat32bppRGB, (unsigned char *)pixels, &bitmap) == 0
          && GdipCreateFromHDC(dest, &graphics) == 0
          && GdipDrawImageRectI(graphics, bitmap, x, y, width, height) == 0;
    if (graphics) GdipDeleteGraphics(graphics);
    if (bitmap) GdipDisposeImage(bitmap);
    free(pixels);
    return ok;
}

void *GetDesktopWindow(void)
{
    return open_display() ? (void *)DefaultRootWindow(display) : NULL;
}

void *GetForegroundWindow(void)
{
    Window focus = None;
    int revert;
    if (open_display()) XGetInputFocus(display, &focus, &revert);
    return (void *)focus;
}

/* Raises the window and gives it the input focus. */
int SetForegroundWindow(void *window)
{
    if (!open_display() || !window) return 0;
    failed = 0;
    XRaiseWindow(display, (Window)window);
    XSetInputFocus(display, (Window)window, RevertToParent, CurrentTime);
    XSync(display, False);
    return !failed;
}

/* The window's rectangle in screen coordinates. */
int GetWindowRect(void *window, RECT *rect)
{
    XWindowAttributes attributes;
    Window child;
    int x, y;
    memset(rect, 0, sizeof *rect);
    if (!open_display()) return 0;
    failed = 0;
    if (!XGetWindowAttributes(display, (Window)window, &attributes)
        || !XTranslateCoordinates(display, (Window)window, DefaultRootWindow(display), 0, 0, &x, &y, &child)
        || failed)
        return 0;
    rect->left = x;
    rect->top = y;
    rect->right = x + attributes.width;
    rect->bottom = y + attributes.height;
    return 1;
}
