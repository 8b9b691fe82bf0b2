/*
 * Stands in for user32/gdi32 as far as CaptureHelper calls them: GetDesktopWindow, GetWindowDC,
 * ReleaseDC, CreateCompatibleDC, CreateCompatibleBitmap, SelectObject, BitBlt, DeleteDC and
 * DeleteObject. A window device context stands for the X root window of the default display, so
 * BitBlt copies a screen rectangle into the bitmap selected into a memory device context. A bitmap
 * handle is a libgdiplus bitmap over a buffer kept here, which is what Mono's Image.FromHbitmap
 * takes as HBITMAP. Mapped by <dllmap> in the exes' .config files.
 */
#include <stdlib.h>
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

/* The libgdiplus functions used (it ships no headers). */
extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
extern int GdipDisposeImage(void *image);
typedef struct { unsigned int version; void *debug_callback; int suppress_thread; int suppress_codecs; } StartupInput;
extern int GdiplusStartup(unsigned long *token, const StartupInput *input, void *output);

#define PIXEL_FORMAT_32BPP_ARGB 0x0026200A
#define GDIPLUS_NOT_INITIALIZED 18

/* The one window there is: the root window of the default display. */
#define DESKTOP_WINDOW ((void *) 1)

typedef struct {
    int window;      /* a window's device context, else a memory one */
    void *selected;  /* the bitmap selected into a memory device context */
} DC;

/* A bitmap handed out, with the pixels it lies over. */
typedef struct Bitmap {
    void *image;
    unsigned int *pixels;
    int width, height;
    struct Bitmap *next;
} Bitmap;

static Bitmap *bitmaps;

static Bitmap *find_bitmap(void *image)
{
    Bitmap *b;
    for (b = bitmaps; b != NULL; b = b->next)
        if (b->image == image)
            return b;
    return NULL;
}

void *GetDesktopWindow(void)
{
    return DESKTOP_WINDOW;
}

void *GetWindowDC(void *hwnd)
{
    DC *dc = calloc(1, sizeof(DC));
    dc->window = 1;
    return dc;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    free(hdc);
    return 1;
}

void *CreateCompatibleDC(void *hdc)
{
    return calloc(1, sizeof(DC));
}

int DeleteDC(void *hdc)
{
    free(hdc);
    return 1;
}

void *CreateCompatibleBitmap(void *hdc, int width, int height)
{
    Bitmap *b;
    void *image = NULL;
    unsigned int *pixels;
    int status;

    if (width <= 0 || height <= 0)
        return NULL;
    pixels = calloc((size_t) width * height, 4);
    status = GdipCreateBitmapFromScan0(width, height, width * 4, PIXEL_FORMAT_32BPP_ARGB, pixels, &image);
    if (status == GDIPLUS_NOT_INITIALIZED) {
        StartupInput input = { 1, NULL, 0, 0 };
        unsigned long token;
        GdiplusStartup(&token, &input, NULL);
        status = GdipCreateBitmapFromScan0(width, height, width * 4, PIXEL_FORMAT_32BPP_ARGB, pixels, &image);
    }
    if (status != 0) {
        free(pixels);
        return NULL;
    }
    b = malloc(sizeof(Bitmap));
    b->image = image;
    b->pixels = pixels;
    b->width = width;
    b->height = height;
    b->next = bitmaps;
    bitmaps = b;
    return image;
}

int DeleteObject(void *object)
{
    Bitmap **p;
    for (p = &bitmaps; *p != NULL; p = &(*p)->next) {
        if ((*p)->image == object) {
            Bitmap *b = *p;
            *p = b->next;
            GdipDisposeImage(b->image);
            free(b->pixels);
            free(b);
            return 1;
        }
    }
    return 0;
}

void *SelectObject(void *hdc, void *object)
{
    DC *dc = hdc;
    void *old = dc->selected;
    dc->selected = object;
    return old;
}

/* The shift that brings the top bit of a colour mask to bit 7. */
static int mask_shift(unsigned long mask)
{
    int top = -1;
    while (mask) {
        top++;
        mask >>= 1;
    }
    return top - 7;
}

static unsigned int channel(unsigned long pixel, unsigned long mask, int shift)
{
    pixel &= mask;
    return (unsigned int) (shift >= 0 ? pixel >> shift : pixel << -shift) & 0xFF;
}

/* Copies the w by h rectangle at (sx, sy) of the screen to (x, y) of the destination's bitmap. */
int BitBlt(void *hdcDest, int x, int y, int w, int h, void *hdcSrc, int sx, int sy, int rop)
{
    DC *dest = hdcDest, *src = hdcSrc;
    Bitmap *b;
    Display *display;
    XWindowAttributes root;
    XImage *image;
    int i, j, rs, gs, bs;

    if (!src->window || dest->window || (b = find_bitmap(dest->selected)) == NULL)
        return 0;
    if ((display = XOpenDisplay(NULL)) == NULL)
        return 0;
    XGetWindowAttributes(display, DefaultRootWindow(display), &root);

    /* Only the part that lies both on the screen and on the bitmap is copied. */
    if (sx < 0) { x -= sx; w += sx; sx = 0; }
    if (sy < 0) { y -= sy; h += sy; sy = 0; }
    if (x < 0) { sx -= x; w += x; x = 0; }
    if (y < 0) { sy -= y; h += y; y = 0; }
    if (sx + w > root.width) w = root.width - sx;
    if (sy + h > root.height) h = root.height - sy;
    if (x + w > b->width) w = b->width - x;
    if (y + h > b->height) h = b->height - y;
    if (w <= 0 || h <= 0) {
        XCloseDisplay(display);
        return 1;
    }

    image = XGetImage(display, DefaultRootWindow(display), sx, sy, w, h, AllPlanes, ZPixmap);
    if (image == NULL) {
        XCloseDisplay(display);
        return 0;
    }
    rs = mask_shift(image->red_mask);
    gs = mask_shift(image->green_mask);
    bs = mask_shift(image->blue_mask);
    for (j = 0; j < h; j++) {
        unsigned int *row = b->pixels + (size_t) (y + j) * b->width + x;
        for (i = 0; i < w; i++) {
            unsigned long pixel = XGetPixel(image, i, j);
            row[i] = 0xFF000000u
                | channel(pixel, image->red_mask, rs) << 16
                | channel(pixel, image->green_mask, gs) << 8
                | channel(pixel, image->blue_mask, bs);
        }
    }
    XDestroyImage(image);
    XCloseDisplay(display);
    return 1;
}
