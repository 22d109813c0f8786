/* Stand-in for Zenvitor.LibMirrorWrapper.dll, the Android USB/ADB mirror engine: keeps the app's
   callbacks; a test or a tester plugs devices in and plays them through the zv_mirror_* functions.
   Input sent to a device is kept for it, in order, and read back through zv_mirror_received. */
#include <stdio.h>
#include "zvstub.h"

typedef struct
{
    wchar16 DeviceID[36], DeviceModel[36], DeviceManufacturer[36], DeviceAdbName[36], DeviceAdbName2[36];
    int State;
    wchar16 DeviceIP[20];
    int DevicePort, DeviceState;
    wchar16 DeviceHardID[100];
} NativeDeviceInfo;

typedef struct
{
    void (*device_list)(NativeDeviceInfo *ndi, int change);
    void *screen_status, *screen_rotation;
    void (*progress)(double progress, const wchar16 *id);
    void *mouse_point, *first_install, *adb_app_name, *clipboard, *window_handle;
    void (*win_size)(const wchar16 *id, int w, int h);
    void (*connect_status)(const wchar16 *id, int status);
    void (*mirror_data)(const wchar16 *id, const void *data, int size, int flag);
    void (*android_info)(const wchar16 *id, const wchar16 *package, int power);
} callbacks;

/* A plugged device: what it reports, and where its control socket answers once started. */
typedef struct { int used; NativeDeviceInfo info; wchar16 ip[20]; int port; } device;

enum { NO_ERROR = 0, NET_FAIL = 5, DEVICE_NO_FOUND = 10 };

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static callbacks cb;
static device devices[16];
static int fail_next;

/* One input call a device received: its device ID ("" for the driver install) and the call as
   text, the function's name and then its values. The newest 256 calls are kept. */
typedef struct { wchar16 id[100], text[200]; } received_call;
static received_call received[256];
static int received_count;

/* Finds a device by ID, or by IP for one without an ID; call under mu. */
static device *find(const wchar16 *id)
{
    for (int i = 0; id && id[0] && i < 16; i++)
        if (devices[i].used && (u16eq(devices[i].info.DeviceID, id) || u16eq(devices[i].ip, id)))
            return &devices[i];
    return NULL;
}

static callbacks current(void)
{
    pthread_mutex_lock(&mu);
    callbacks c = cb;
    pthread_mutex_unlock(&mu);
    return c;
}

typedef struct { NativeDeviceInfo info; int change, a, b, size, result; const void *data; const wchar16 *text; } job;

static void *device_list_job(void *arg)
{
    job *j = arg;
    callbacks c = current();
    if (c.device_list)
        c.device_list(&j->info, j->change);
    return NULL;
}

static void *progress_job(void *arg)
{
    job *j = arg;
    callbacks c = current();
    if (c.progress) {
        c.progress(0.5, j->info.DeviceID);
        if (j->result == NO_ERROR || j->result == NET_FAIL)
            c.progress(1.0, j->info.DeviceID);
    }
    return NULL;
}

static void *status_job(void *arg)
{
    job *j = arg;
    callbacks c = current();
    if (c.connect_status)
        c.connect_status(j->info.DeviceID, j->a);
    return NULL;
}

static void *size_job(void *arg)
{
    job *j = arg;
    callbacks c = current();
    if (c.win_size)
        c.win_size(j->info.DeviceID, j->a, j->b);
    return NULL;
}

static void *info_job(void *arg)
{
    job *j = arg;
    callbacks c = current();
    if (c.android_info)
        c.android_info(j->info.DeviceID, j->text, j->a);
    return NULL;
}

static void *data_job(void *arg)
{
    job *j = arg;
    callbacks c = current();
    if (c.mirror_data)
        c.mirror_data(j->info.DeviceID, j->data, j->size, 1);
    return NULL;
}

/* Test and tester entry points. */

/* A device appears over USB; once control starts, its control socket is at ip:port. state is
   what GetDeviceStateEx reports (0 ready, else a MirrorDllOutput code). Returns 0 when the device
   table is full. */
int zv_mirror_add(const wchar16 *serial, const wchar16 *model, const wchar16 *ip, int port, int state)
{
    job j = { .change = 1 };
    pthread_mutex_lock(&mu);
    device *d = find(serial);
    for (int i = 0; !d && i < 16; i++)
        if (!devices[i].used)
            d = &devices[i];
    if (d) {
        memset(d, 0, sizeof *d);
        d->used = 1;
        u16cpy(d->info.DeviceID, serial, 36);
        u16cpy(d->info.DeviceModel, model, 36);
        u16cpy(d->info.DeviceHardID, serial, 100);
        d->info.DeviceState = state;
        u16cpy(d->ip, ip, 20);
        d->port = port;
        j.info = d->info;
    }
    pthread_mutex_unlock(&mu);
    if (d)
        zv_run(device_list_job, &j);
    return d != NULL;
}

/* The device is unplugged; returns 0 when it was not there. */
int zv_mirror_remove(const wchar16 *serial)
{
    job j = { .change = 2 };
    pthread_mutex_lock(&mu);
    device *d = find(serial);
    if (d) {
        j.info = d->info;
        d->used = 0;
    }
    pthread_mutex_unlock(&mu);
    if (d)
        zv_run(device_list_job, &j);
    return d != NULL;
}

/* The next StartDeviceControlEx fails with code. */
void zv_mirror_fail_next(int code)
{
    pthread_mutex_lock(&mu);
    fail_next = code;
    pthread_mutex_unlock(&mu);
}

/* The device's mirror connection reports status (1 or 3: closed). */
void zv_mirror_status(const wchar16 *serial, int status)
{
    job j = { .a = status };
    u16cpy(j.info.DeviceID, serial, 36);
    zv_run(status_job, &j);
}

/* The device's screen becomes w x h. */
void zv_mirror_size(const wchar16 *serial, int w, int h)
{
    job j = { .a = w, .b = h };
    u16cpy(j.info.DeviceID, serial, 36);
    zv_run(size_job, &j);
}

/* The device reports its foreground app and whether its screen is on. */
void zv_mirror_app(const wchar16 *serial, const wchar16 *package, int power)
{
    job j = { .a = power, .text = package };
    u16cpy(j.info.DeviceID, serial, 36);
    zv_run(info_job, &j);
}

/* The device sends size bytes of directly collected H.264. */
void zv_mirror_frame(const wchar16 *serial, const void *data, int size)
{
    job j = { .data = data, .size = size };
    u16cpy(j.info.DeviceID, serial, 36);
    zv_run(data_job, &j);
}

/* Engine API. */

void InitControlEx(const wchar16 *log, const wchar16 *ip, int mode, const wchar16 *app_path,
                   void *device_list, void *screen_status, void *screen_rotation, void *progress,
                   void *mouse_point, void *first_install, void *adb_app_name, void *clipboard,
                   void *window_handle, void *win_size, void *connect_status, void *mirror_data,
                   void *android_info)
{
    callbacks c = { device_list, screen_status, screen_rotation, progress, mouse_point,
                    first_install, adb_app_name, clipboard, window_handle, win_size,
                    connect_status, mirror_data, android_info };
    pthread_mutex_lock(&mu);
    cb = c;
    pthread_mutex_unlock(&mu);
}

void UnInitControlEx(void)
{
    pthread_mutex_lock(&mu);
    memset(&cb, 0, sizeof cb);
    memset(devices, 0, sizeof devices);
    pthread_mutex_unlock(&mu);
}

/* Fills the device's IP and port and reports progress. Without the phone app started its web
   socket cannot answer, so success comes back as NET_FAIL, which the app's direct mode takes. */
int StartDeviceControlEx(NativeDeviceInfo *ndi, int usb, int start_app)
{
    job j = { .info = *ndi };
    if (!j.info.DeviceID[0])
        u16cpy(j.info.DeviceID, ndi->DeviceIP, 20);
    pthread_mutex_lock(&mu);
    device *d = find(ndi->DeviceID[0] ? ndi->DeviceID : ndi->DeviceIP);
    j.result = d ? fail_next : DEVICE_NO_FOUND;
    fail_next = 0;
    if (d && j.result == NO_ERROR) {
        u16cpy(ndi->DeviceIP, d->ip, 20);
        ndi->DevicePort = d->port;
        if (!start_app)
            j.result = NET_FAIL;
    }
    pthread_mutex_unlock(&mu);
    if (d)
        zv_run(progress_job, &j);
    return j.result;
}

int GetDeviceStateEx(NativeDeviceInfo *ndi)
{
    pthread_mutex_lock(&mu);
    device *d = find(ndi->DeviceID);
    int state = d ? d->info.DeviceState : DEVICE_NO_FOUND;
    if (d)
        ndi->DeviceState = state;
    pthread_mutex_unlock(&mu);
    return state;
}

/* Known devices answer 0, others DEVICE_NO_FOUND. */
static int known(const wchar16 *id)
{
    pthread_mutex_lock(&mu);
    int r = find(id) ? NO_ERROR : DEVICE_NO_FOUND;
    pthread_mutex_unlock(&mu);
    return r;
}

int StopDeviceControlEx(const wchar16 *id) { return known(id); }
int StartAndroidVideo(const wchar16 *id, int usb, const wchar16 *ip) { return known(id); }
int StopAndroidVideo(const wchar16 *id) { return known(id); }
int WXStopAndroidControl(const wchar16 *id) { return known(id); }

/* Encoder settings for the phone: nothing receives them here. */
int SetRateMode(const wchar16 *id, int mode) { return known(id); }
int SetFrameInterval(const wchar16 *id, int interval) { return known(id); }
int SetDisplaySize(const wchar16 *id, int size) { return known(id); }
int SetFrameABitRate(const wchar16 *id, int rate, int bit_rate) { return known(id); }
int SendVideoArges(const wchar16 *id) { return known(id); }

/* Keeps a call for device id: its name, n ints and, when text is not NULL, that text. */
static void keep(const wchar16 *id, const char *name, const int *v, int n, const wchar16 *text)
{
    received_call call = { { 0 } };
    char line[120];
    int at = snprintf(line, sizeof line, "%s", name);
    for (int i = 0; i < n; i++)
        at += snprintf(line + at, sizeof line - at, " %d", v[i]);
    u16cpy(call.id, id, 100);
    for (at = 0; line[at]; at++)
        call.text[at] = (unsigned char)line[at];
    if (text) {
        call.text[at++] = ' ';
        u16cpy(call.text + at, text, 200 - at);
    }
    pthread_mutex_lock(&mu);
    received[received_count++ % 256] = call;
    pthread_mutex_unlock(&mu);
}

/* Writes the calls device id received, oldest first, one line each, into buf of size units;
   "" reads the driver installs. Returns how many calls there were. */
int zv_mirror_received(const wchar16 *id, wchar16 *buf, int size)
{
    int count = 0, at = 0;
    pthread_mutex_lock(&mu);
    for (int k = received_count > 256 ? received_count - 256 : 0; k < received_count; k++) {
        received_call *call = &received[k % 256];
        if (!u16eq(call->id, id))
            continue;
        for (int i = 0; call->text[i] && at + 2 < size; i++)
            buf[at++] = call->text[i];
        if (at + 2 < size)
            buf[at++] = '\n';
        count++;
    }
    pthread_mutex_unlock(&mu);
    if (size > 0)
        buf[at] = 0;
    return count;
}

typedef struct { int X, Y; } PointStruct;

void InstallUsbDriverEx(const wchar16 *hard_id) { keep(NULL, "InstallUsbDriverEx", NULL, 0, hard_id); }

void SendTouchEventEx(const wchar16 *id, int x, int y, int window_x, int window_y, int type)
{
    int v[] = { x, y, window_x, window_y, type };
    keep(id, "SendTouchEventEx", v, 5, NULL);
}

void SendKeybdEventEx(const wchar16 *id, int type, int value, int press_type)
{
    int v[] = { type, value, press_type };
    keep(id, "SendKeybdEventEx", v, 3, NULL);
}

void SendScreenEventEx(const wchar16 *id, int model) { keep(id, "SendScreenEventEx", &model, 1, NULL); }
void StartMirrorKeybdEx(const wchar16 *id) { keep(id, "StartMirrorKeybdEx", NULL, 0, NULL); }
void StopMirrorKeybdEx(const wchar16 *id) { keep(id, "StopMirrorKeybdEx", NULL, 0, NULL); }
void InputMirrorKeybdStringEx(const wchar16 *id, const wchar16 *s) { keep(id, "InputMirrorKeybdStringEx", NULL, 0, s); }
void InputMirrorKeybdCharEx(const wchar16 *id, int c) { keep(id, "InputMirrorKeybdCharEx", &c, 1, NULL); }
void SendTouchEventAimPointModeEx(const wchar16 *id, int type) { keep(id, "SendTouchEventAimPointModeEx", &type, 1, NULL); }
void StartGameEx(const wchar16 *id, int on) { keep(id, "StartGameEx", &on, 1, NULL); }

void SetRockerCircleValueEx(const wchar16 *id, PointStruct center, int radius)
{
    int v[] = { center.X, center.Y, radius };
    keep(id, "SetRockerCircleValueEx", v, 3, NULL);
}

void SetRockerDriectionValueEx(const wchar16 *id, int direction, int key)
{
    int v[] = { direction, key };
    keep(id, "SetRockerDriectionValueEx", v, 2, NULL);
}

void SetKeybdValueEx(const wchar16 *id, int key, PointStruct p)
{
    int v[] = { key, p.X, p.Y };
    keep(id, "SetKeybdValueEx", v, 3, NULL);
}

void SetAimPointEx(const wchar16 *id, int key, PointStruct p)
{
    int v[] = { key, p.X, p.Y };
    keep(id, "SetAimPointEx", v, 3, NULL);
}

void SetLeftClickShotEx(const wchar16 *id, PointStruct p)
{
    int v[] = { p.X, p.Y };
    keep(id, "SetLeftClickShotEx", v, 2, NULL);
}

void SetWindowSizeEx(const wchar16 *id, int w, int h)
{
    int v[] = { w, h };
    keep(id, "SetWindowSizeEx", v, 2, NULL);
}

void SendRightClickEventEx(const wchar16 *id, int press_type) { keep(id, "SendRightClickEventEx", &press_type, 1, NULL); }

void SetFPointsEx(const wchar16 *id, PointStruct p)
{
    int v[] = { p.X, p.Y };
    keep(id, "SetFPointsEx", v, 2, NULL);
}
