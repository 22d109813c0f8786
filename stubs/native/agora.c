/* Stand-in for WXAgora.dll, the cloud gateway socket and the Agora channel: keeps the app's
   callbacks and carries no video; a test or a tester plays the gateway and the remote user
   through the zv_agora_* functions and reads what the app sent with zv_agora_sent. */
#include <stdio.h>
#include "zvstub.h"

typedef struct
{
    const wchar16 *app_id, *channel, *token;
    uint32_t uid;
    int endian_type, resolution, frame_rate, video_type;
    const wchar16 *device;
    void *hwnd_capture;
    const wchar16 *log_path;
    void *sink;
    void (*on_event)(void *sink, int code);
    void *(*get_display_window)(void *sink, uint32_t uid, int w, int h);
    void (*video_size_changed)(uint32_t uid, int w, int h, int rotate);
    void (*user_offline)(uint32_t uid, int reason);
} WXAgoraParam;

typedef struct
{
    void (*on_response)(const char *message);
    void (*on_status)(int status, const char *message);
} ws_client;

enum { INIT_SUCCESS = 0, WS_OPEN = 1, WS_CLOSED = 3 };

typedef struct { WXAgoraParam agora; ws_client ws; int code, a, b, c; const char *text; } job;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static WXAgoraParam *channel;
static ws_client *client;
static char sent[4096];
static int has_sent;

/* A job with copies of the current channel's and socket's callbacks; call under mu. */
static job snapshot(void)
{
    job j = { 0 };
    if (channel)
        j.agora = *channel;
    if (client)
        j.ws = *client;
    return j;
}

static void *event_job(void *arg)
{
    job *j = arg;
    if (j->agora.on_event)
        j->agora.on_event(j->agora.sink, j->code);
    return NULL;
}

static void *status_job(void *arg)
{
    job *j = arg;
    if (j->ws.on_status)
        j->ws.on_status(j->code, j->code == WS_OPEN ? "open" : "closed");
    return NULL;
}

static void *posted(void *arg)
{
    job *j = arg;
    if (j->code == INIT_SUCCESS)
        event_job(j);
    else
        status_job(j);
    free(j);
    return NULL;
}

static void post(int code)
{
    job *j = malloc(sizeof *j);
    pthread_mutex_lock(&mu);
    *j = snapshot();
    pthread_mutex_unlock(&mu);
    j->code = code;
    zv_post(posted, j);
}

static void *response_job(void *arg)
{
    job *j = arg;
    if (j->ws.on_response)
        j->ws.on_response(j->text);
    return NULL;
}

static void *video_job(void *arg)
{
    job *j = arg;
    if (j->agora.get_display_window)
        j->agora.get_display_window(j->agora.sink, j->code, j->a, j->b);
    if (j->agora.video_size_changed)
        j->agora.video_size_changed(j->code, j->a, j->b, j->c);
    return NULL;
}

static void *offline_job(void *arg)
{
    job *j = arg;
    if (j->agora.user_offline)
        j->agora.user_offline(j->code, j->a);
    return NULL;
}

static job locked_snapshot(void)
{
    pthread_mutex_lock(&mu);
    job j = snapshot();
    pthread_mutex_unlock(&mu);
    return j;
}

/* Test and tester entry points. */

/* The gateway sends message (JSON, or "PONG"). */
void zv_agora_gateway(const char *message)
{
    job j = locked_snapshot();
    j.text = message;
    zv_run(response_job, &j);
}

/* The gateway closes the socket. */
void zv_agora_gateway_close(void)
{
    job j = locked_snapshot();
    j.code = WS_CLOSED;
    zv_run(status_job, &j);
}

/* Copies the last message the app sent to the gateway into buf; returns its length, or -1. */
int zv_agora_sent(char *buf, int size)
{
    pthread_mutex_lock(&mu);
    int n = has_sent ? snprintf(buf, size, "%s", sent) : -1;
    pthread_mutex_unlock(&mu);
    return n;
}

/* The channel reports event code (1: network broken). */
void zv_agora_event(int code)
{
    job j = locked_snapshot();
    j.code = code;
    zv_run(event_job, &j);
}

/* Remote user uid's video arrives at w x h, turned by rotate degrees. */
void zv_agora_video(uint32_t uid, int w, int h, int rotate)
{
    job j = locked_snapshot();
    j.code = uid;
    j.a = w;
    j.b = h;
    j.c = rotate;
    zv_run(video_job, &j);
}

/* Remote user uid leaves for reason (0 quit, 1 dropped). */
void zv_agora_offline(uint32_t uid, int reason)
{
    job j = locked_snapshot();
    j.code = uid;
    j.a = reason;
    zv_run(offline_job, &j);
}

/* Engine API: Agora. */

void *WXAgoraInit(const wchar16 *log)
{
    static int sdk;
    return &sdk;
}

void *WXAgoraUninit(void)
{
    return NULL;
}

void *WXAgoraCreate(const WXAgoraParam *param)
{
    WXAgoraParam *p = malloc(sizeof *p);
    *p = *param;
    p->app_id = p->channel = p->token = p->device = p->log_path = NULL;
    pthread_mutex_lock(&mu);
    channel = p;
    pthread_mutex_unlock(&mu);
    return p;
}

void WXAgoraDestroy(WXAgoraParam *p)
{
    pthread_mutex_lock(&mu);
    if (channel == p)
        channel = NULL;
    pthread_mutex_unlock(&mu);
    free(p);
}

/* Joining succeeds; the SDK says so from its own thread. */
int WXAgoraJoinChannel(WXAgoraParam *p)
{
    post(INIT_SUCCESS);
    return 0;
}

int WXAgoraLeaveChannel(WXAgoraParam *p)
{
    return 0;
}

/* Render settings of a renderer this stand-in does not have. */
void WXAgoraSetVideoRenderMode(int mode) {}
void WXAgoraSetVideoRenderRotate(int rotate) {}

/* Engine API: gateway socket. */

ws_client *WXWSClientCreate(void)
{
    ws_client *c = calloc(1, sizeof *c);
    pthread_mutex_lock(&mu);
    client = c;
    pthread_mutex_unlock(&mu);
    return c;
}

void WXWSClientDestroy(ws_client *c)
{
    pthread_mutex_lock(&mu);
    if (client == c)
        client = NULL;
    pthread_mutex_unlock(&mu);
    free(c);
}

/* The gateway's address and the sign-in: the stand-in's test plays the gateway in-process. */
int WXWSClientInit(ws_client *c, const char *host, int port, const char *uri)
{
    return 0;
}

int WXWSClientUninit(ws_client *c)
{
    return 0;
}

int WXWSClientResetAuth(ws_client *c, const char *auth)
{
    return 0;
}

void WXWSClientRegOnResponseMessage(ws_client *c, void *on_response)
{
    pthread_mutex_lock(&mu);
    c->on_response = on_response;
    pthread_mutex_unlock(&mu);
}

void WXWSClientRegOnStatusCallback(ws_client *c, void *on_status)
{
    pthread_mutex_lock(&mu);
    c->on_status = on_status;
    pthread_mutex_unlock(&mu);
}

/* The socket opens; the library says so from its own thread. */
int WXWSClientStartWork(ws_client *c)
{
    post(WS_OPEN);
    return 0;
}

int WXWSClientStopWork(ws_client *c)
{
    return 0;
}

int WXWSClientSendMessage(ws_client *c, const char *message)
{
    pthread_mutex_lock(&mu);
    snprintf(sent, sizeof sent, "%s", message);
    has_sent = 1;
    pthread_mutex_unlock(&mu);
    return 0;
}
