/* Stand-in for the gdi32 calls the app makes: memory device contexts that hold the selected
   object. Under Mono a bitmap handle is a GDI+ image, so deleting one disposes that image. */
#include <dlfcn.h>
#include <stdlib.h>

typedef struct { void *selected; } dc;

void *CreateCompatibleDC(void *hdc)
{
    return calloc(1, sizeof(dc));
}

void *SelectObject(dc *d, void *object)
{
    void *old = d ? d->selected : NULL;
    if (d)
        d->selected = object;
    return old;
}

int DeleteDC(dc *d)
{
    free(d);
    return d != NULL;
}

int DeleteObject(void *object)
{
    void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY | RTLD_NOLOAD);
    int (*dispose)(void *) = gdiplus ? (int (*)(void *))dlsym(gdiplus, "GdipDisposeImage") : NULL;
    int r = object && dispose && dispose(object) == 0;
    if (gdiplus)
        dlclose(gdiplus);
    return r;
}
