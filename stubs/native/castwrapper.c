/* Stand-in for Zenvitor.LibAirplayWrapper.dll, and built with ZV_CHROMECAST for
   Zenvitor.LibChromecastWrapper.dll: keeps the app's callbacks and renders nothing; a test or a
   tester plays the phone through zv_cast_connect, zv_cast_size and zv_cast_disconnect. */
#include "zvstub.h"

typedef struct { int eWindowStatus, iScreenW, iScreenH, iIPad; } WindowShowStruct;
typedef struct { int iConnectType, eConnectStatus; wchar16 wszDevName[256]; const wchar16 *pIP; } ConnectStatusStruct;

typedef struct
{
    void (*window)(WindowShowStruct *wss, uint64_t id);
    int (*connect)(ConnectStatusStruct *css, uint64_t id);
    int (*max_dev)(void);
    int (*parent)(uint64_t id);
} callbacks;

/* A phone's session: connected over the cast protocol, or only a picture size from frames. */
typedef struct { uint64_t id; int used, connected, w, h; wchar16 name[256], ip[64]; } session;

typedef struct { uint64_t id; int w, h, ipad, result; wchar16 name[256], ip[64]; } job;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static callbacks cb;
static session sessions[8];

/* Finds the session of id, or with create takes a free one; call under mu. */
static session *find(uint64_t id, int create)
{
    session *free_one = NULL;
    for (int i = 0; i < 8; i++) {
        if (sessions[i].used && sessions[i].id == id)
            return &sessions[i];
        if (!sessions[i].used && !free_one)
            free_one = &sessions[i];
    }
    if (create && free_one) {
        memset(free_one, 0, sizeof *free_one);
        free_one->used = 1;
        free_one->id = id;
    }
    return create ? free_one : NULL;
}

static callbacks current(void)
{
    pthread_mutex_lock(&mu);
    callbacks c = cb;
    pthread_mutex_unlock(&mu);
    return c;
}

static void *connect_job(void *arg)
{
    job *j = arg;
    callbacks c = current();
    /* The app answers how many more phones may connect; the engine turns a phone away at 0. */
    if (!c.connect || (c.max_dev && c.max_dev() <= 0))
        return NULL;
    ConnectStatusStruct css = { 1, 2 };
    u16cpy(css.wszDevName, j->name, 256);
    css.pIP = j->ip;
    j->result = c.connect(&css, j->id);
    if (j->result) {
        pthread_mutex_lock(&mu);
        session *s = find(j->id, 1);
        if (s) {
            s->connected = 1;
            u16cpy(s->name, j->name, 256);
            u16cpy(s->ip, j->ip, 64);
        }
        pthread_mutex_unlock(&mu);
        if (c.parent)
            c.parent(j->id);
    }
    return NULL;
}

static void *size_job(void *arg)
{
    job *j = arg;
    callbacks c = current();
    pthread_mutex_lock(&mu);
    session *s = find(j->id, 0);
    if (s && s->connected) {
        s->w = j->w;
        s->h = j->h;
        j->result = 1;
    }
    pthread_mutex_unlock(&mu);
    WindowShowStruct wss = { j->w > j->h ? 0 : 1, j->w, j->h, j->ipad };
    if (j->result && c.window)
        c.window(&wss, j->id);
    return NULL;
}

static void *disconnect_job(void *arg)
{
    job *j = arg;
    callbacks c = current();
    pthread_mutex_lock(&mu);
    session *s = find(j->id, 0);
    if (s && s->connected) {
        u16cpy(j->name, s->name, 256);
        u16cpy(j->ip, s->ip, 64);
        s->used = 0;
        j->result = 1;
    }
    pthread_mutex_unlock(&mu);
    ConnectStatusStruct css = { 1, 3 };
    u16cpy(css.wszDevName, j->name, 256);
    css.pIP = j->ip;
    if (j->result && c.connect)
        c.connect(&css, j->id);
    return NULL;
}

static void *posted_disconnect_job(void *arg)
{
    disconnect_job(arg);
    free(arg);
    return NULL;
}

/* The app drops a session: the engine reports it disconnected from its own thread. */
static void post_disconnect(uint64_t id)
{
    job *j = calloc(1, sizeof *j);
    j->id = id;
    zv_post(posted_disconnect_job, j);
}

/* Test and tester entry points. */

/* A phone named name at ip starts mirroring as session id; returns what the app answered
   (1 accepted, 0 refused). */
int zv_cast_connect(uint64_t id, const wchar16 *name, const wchar16 *ip)
{
    job j = { id };
    u16cpy(j.name, name, 256);
    u16cpy(j.ip, ip, 64);
    zv_run(connect_job, &j);
    return j.result;
}

/* The phone's picture becomes w x h; returns 1 when the session was connected. */
int zv_cast_size(uint64_t id, int w, int h, int ipad)
{
    job j = { id, w, h, ipad };
    zv_run(size_job, &j);
    return j.result;
}

/* The phone stops mirroring; returns 1 when the session was connected. */
int zv_cast_disconnect(uint64_t id)
{
    job j = { id };
    zv_run(disconnect_job, &j);
    return j.result;
}

/* Engine API. */

#ifndef ZV_CHROMECAST
int StartAirplayEx(const wchar16 *app, const wchar16 *log, const wchar16 *ver, int port,
                   void *window, void *bmp, void *connect, void *pixel, void *frame,
                   void *need_convert, void *parent, void *max_dev, void *exist)
{
    pthread_mutex_lock(&mu);
    cb.window = window;
    cb.connect = connect;
    cb.parent = parent;
    cb.max_dev = max_dev;
    pthread_mutex_unlock(&mu);
    return 0;
}

void DisconnectAirplayEx(uint64_t id)
{
    post_disconnect(id);
}

void SetWXAirplaySetShow(int j420) {}
#else
int StartAirplayEx(const wchar16 *app, const wchar16 *log, void *window, void *bmp, void *connect,
                   void *pixel, void *frame, void *allow_black, void *parent, void *exist)
{
    pthread_mutex_lock(&mu);
    cb.window = window;
    cb.connect = connect;
    cb.parent = parent;
    pthread_mutex_unlock(&mu);
    return 0;
}

void DisconnectAirplayEx(void)
{
    pthread_mutex_lock(&mu);
    for (int i = 0; i < 8; i++)
        if (sessions[i].used && sessions[i].connected)
            post_disconnect(sessions[i].id);
    pthread_mutex_unlock(&mu);
}

/* Frames are not drawn; their SPS gives the session's picture size. */
void UpdateSDLWindowEx(const uint8_t *frame, int size, uint64_t id)
{
    int w, h;
    if (!zv_h264_size(frame, size, &w, &h))
        return;
    pthread_mutex_lock(&mu);
    session *s = find(id, 1);
    if (s) {
        s->w = w;
        s->h = h;
    }
    pthread_mutex_unlock(&mu);
}

void QuitSDLContextEx(uint64_t id)
{
    pthread_mutex_lock(&mu);
    session *s = find(id, 0);
    if (s && !s->connected)
        s->used = 0;
    pthread_mutex_unlock(&mu);
}
#endif

void StopAirplayEx(void)
{
    pthread_mutex_lock(&mu);
    memset(&cb, 0, sizeof cb);
    memset(sessions, 0, sizeof sessions);
    pthread_mutex_unlock(&mu);
}

void DisconnectAirplayMirrorEx(uint64_t id)
{
    post_disconnect(id);
}

int GetRecordWidthEx(uint64_t id)
{
    pthread_mutex_lock(&mu);
    session *s = find(id, 0);
    int w = s ? s->w : 0;
    pthread_mutex_unlock(&mu);
    return w;
}

int GetRecordHeightEx(uint64_t id)
{
    pthread_mutex_lock(&mu);
    session *s = find(id, 0);
    int h = s ? s->h : 0;
    pthread_mutex_unlock(&mu);
    return h;
}

/* Renderer settings and locks of a renderer this stand-in does not have. */
void LockSDLEx(void) {}
void UnLockSDLEx(void) {}
void SetDisplayModeEx(int mode) {}
void SetDisplayHighFPSEx(int high) {}
void SetDisplayRotateEx(int rotate) {}
void SetRecordingEx(int status, uint64_t id) {}
