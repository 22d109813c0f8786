/* Stand-in for the Apple USB screen engine, AusLib.dll: keeps the app's callbacks and shows no
   picture; a test or a tester plays the iPhone through the zv_aus_* functions. */
#include "zvstub.h"

typedef struct { int iScreenW, iScreenH; } WindowStatus;

typedef struct
{
    int (*get_hwnd)(uint64_t id);
    int (*report_msg)(int code);
    int (*wnd_state)(WindowStatus *status);
    void *decode_mode, *display_mode, *render_mode, *rotate_angle, *record_status;
} UsbScreenMsg;

typedef struct { int code, w, h, result; } job;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static UsbScreenMsg cb;
static int trusted, driver_installed;

static UsbScreenMsg current(void)
{
    pthread_mutex_lock(&mu);
    UsbScreenMsg c = cb;
    pthread_mutex_unlock(&mu);
    return c;
}

static void *msg_job(void *arg)
{
    job *j = arg;
    UsbScreenMsg c = current();
    if (c.report_msg)
        j->result = c.report_msg(j->code);
    return NULL;
}

static void *size_job(void *arg)
{
    job *j = arg;
    UsbScreenMsg c = current();
    WindowStatus ws = { j->w, j->h };
    if (c.get_hwnd)
        c.get_hwnd(0);
    if (c.wnd_state)
        j->result = c.wnd_state(&ws);
    return NULL;
}

/* Test and tester entry points. */

/* Whether the plugged iPhone trusts this PC and whether the Apple driver is installed. */
void zv_aus_device(int trust, int driver)
{
    pthread_mutex_lock(&mu);
    trusted = trust;
    driver_installed = driver;
    pthread_mutex_unlock(&mu);
}

/* The engine reports state code; returns the app's answer. */
int zv_aus_msg(int code)
{
    job j = { code };
    zv_run(msg_job, &j);
    return j.result;
}

/* The iPhone's picture becomes w x h; returns the app's answer (its view rotation). */
int zv_aus_size(int w, int h)
{
    job j = { 0, w, h };
    zv_run(size_job, &j);
    return j.result;
}

/* Engine API. */

int initUsbScreen(UsbScreenMsg msg)
{
    pthread_mutex_lock(&mu);
    cb = msg;
    pthread_mutex_unlock(&mu);
    return 0;
}

void setLog(const wchar16 *path) {}

int startUsbScreen(void)
{
    return 0;
}

void destroyUsbScreen(void)
{
    pthread_mutex_lock(&mu);
    memset(&cb, 0, sizeof cb);
    pthread_mutex_unlock(&mu);
}

int getDevTrustState(void)
{
    pthread_mutex_lock(&mu);
    int t = trusted;
    pthread_mutex_unlock(&mu);
    return t;
}

int getDriverState(void)
{
    pthread_mutex_lock(&mu);
    int d = driver_installed;
    pthread_mutex_unlock(&mu);
    return d;
}
