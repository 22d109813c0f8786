/* Stand-in for the user32 calls the app makes: answers as a window manager with nothing to do.
   Hot keys are kept in a table, so a clash is refused as on Windows. */
#include <errno.h>
#include <pthread.h>
#include <string.h>

enum { ERROR_HOTKEY_ALREADY_REGISTERED = 1409, ERROR_HOTKEY_NOT_REGISTERED = 1419 };

typedef struct { void *hwnd; int id, used; unsigned mods, vk; } hotkey;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static hotkey hotkeys[64];

/* Fails when another window or id holds the same keys. */
int RegisterHotKey(void *hwnd, int id, unsigned mods, unsigned vk)
{
    hotkey *slot = NULL;
    int r = 1;
    pthread_mutex_lock(&mu);
    for (int i = 0; i < 64; i++) {
        hotkey *h = &hotkeys[i];
        if (h->used && h->hwnd == hwnd && h->id == id)
            slot = h;
        else if (h->used && h->mods == mods && h->vk == vk)
            r = 0;
        else if (!h->used && !slot)
            slot = h;
    }
    if (r && slot)
        *slot = (hotkey){ hwnd, id, 1, mods, vk };
    pthread_mutex_unlock(&mu);
    errno = r ? 0 : ERROR_HOTKEY_ALREADY_REGISTERED;
    return r;
}

int UnregisterHotKey(void *hwnd, int id)
{
    int r = 0;
    pthread_mutex_lock(&mu);
    for (int i = 0; i < 64; i++)
        if (hotkeys[i].used && hotkeys[i].hwnd == hwnd && hotkeys[i].id == id)
            hotkeys[i].used = 0, r = 1;
    pthread_mutex_unlock(&mu);
    errno = r ? 0 : ERROR_HOTKEY_NOT_REGISTERED;
    return r;
}

static unsigned char keys[256];

/* A test holds a key down (high bit) or lets it go. */
void zv_user32_key(int vk, int down)
{
    pthread_mutex_lock(&mu);
    keys[vk & 0xff] = down ? 0x80 : 0;
    pthread_mutex_unlock(&mu);
}

/* The keys held down through zv_user32_key; no toggle key is on. */
int GetKeyboardState(unsigned char *state)
{
    pthread_mutex_lock(&mu);
    memcpy(state, keys, 256);
    pthread_mutex_unlock(&mu);
    return 1;
}

/* There is no screen to draw on, so no device context. */
void *GetDC(void *hwnd) { return NULL; }
void *GetWindowDC(void *hwnd) { return NULL; }
int ReleaseDC(void *hwnd, void *hdc) { return hdc != NULL; }

int ShowWindow(void *hwnd, int cmd) { return 0; }
int SetWindowTextW(void *hwnd, const void *text) { return 1; }
int HideCaret(void *hwnd) { return 1; }
long SendMessage(void *hwnd, int msg, long wparam, long lparam) { return 0; }
long SendMessageW(void *hwnd, int msg, long wparam, long lparam) { return 0; }
int UpdateLayeredWindow(void) { return 1; }
