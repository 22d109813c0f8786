/* Stand-in for the remote (VNC) engine, RemoteLib.dll: keeps the app's callbacks and serves no
   screen; a test or a tester plays the phone through the zv_remote_* functions. */
#include "zvstub.h"

typedef struct { const wchar16 *json; } json_struct;

typedef struct
{
    void (*connect_status)(json_struct device);
    void (*draw_status)(int status);
    void (*draw_data)(json_struct point);
    void (*draw_back)(int back);
    void (*draw_restore)(int restore);
    int (*audio_state)(void);
    int (*auth_state)(const wchar16 *name);
    const wchar16 *log_path;
} CallBackFunStruct;

typedef struct { int kind, value, result; const wchar16 *name, *json; } job;

enum { CONNECT, DISCONNECT, DRAW_STATUS, DRAW, UNDO, REDO };

static const wchar16 empty_json[] = { '{', '}', 0 };
static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static CallBackFunStruct cb;
static int connected;

static void *phone_job(void *arg)
{
    job *j = arg;
    pthread_mutex_lock(&mu);
    CallBackFunStruct c = cb;
    pthread_mutex_unlock(&mu);
    json_struct js = { j->json };
    switch (j->kind) {
    case CONNECT:
        /* The engine lets the phone in only when the app allows it (the app may ask the user). */
        j->result = c.auth_state ? c.auth_state(j->name) : 1;
        if (j->result == 1 && c.connect_status) {
            pthread_mutex_lock(&mu);
            connected = 1;
            pthread_mutex_unlock(&mu);
            c.connect_status(js);
            if (c.audio_state)
                c.audio_state();
        }
        break;
    case DISCONNECT:
        js.json = empty_json;
        if (c.connect_status)
            c.connect_status(js);
        break;
    case DRAW_STATUS:
        if (c.draw_status)
            c.draw_status(j->value);
        break;
    case DRAW:
        if (c.draw_data)
            c.draw_data(js);
        break;
    case UNDO:
        if (c.draw_back)
            c.draw_back(1);
        break;
    case REDO:
        if (c.draw_restore)
            c.draw_restore(1);
        break;
    }
    return NULL;
}

static void *posted_phone_job(void *arg)
{
    phone_job(arg);
    free(arg);
    return NULL;
}

static int phone(int kind, int value, const wchar16 *name, const wchar16 *json)
{
    job j = { kind, value, 0, name, json };
    zv_run(phone_job, &j);
    return j.result;
}

/* Test and tester entry points. */

/* A phone named name asks to connect; once the app allows it (returns 1), device is its info as
   JSON (NAME, DEVICETYPE, ...). Returns the app's answer. */
int zv_remote_connect(const wchar16 *name, const wchar16 *device)
{
    return phone(CONNECT, 0, name, device);
}

void zv_remote_disconnect(void)
{
    pthread_mutex_lock(&mu);
    connected = 0;
    pthread_mutex_unlock(&mu);
    phone(DISCONNECT, 0, NULL, NULL);
}

void zv_remote_draw_status(int status) { phone(DRAW_STATUS, status, NULL, NULL); }

/* One whiteboard point as JSON: x, y, size, mouseEvent, color (hex). */
void zv_remote_draw(const wchar16 *point) { phone(DRAW, 0, NULL, point); }

void zv_remote_undo(void) { phone(UNDO, 0, NULL, NULL); }

void zv_remote_redo(void) { phone(REDO, 0, NULL, NULL); }

/* Engine API. */

void InitVnc(const CallBackFunStruct *s)
{
    pthread_mutex_lock(&mu);
    cb = *s;
    cb.log_path = NULL;
    pthread_mutex_unlock(&mu);
}

void StartVncServer(void) {}

void StopVncServer(void)
{
    pthread_mutex_lock(&mu);
    connected = 0;
    pthread_mutex_unlock(&mu);
}

/* The app drops the phone: the engine reports it gone from its own thread. */
void DisconnectMobile(void)
{
    pthread_mutex_lock(&mu);
    int was = connected;
    connected = 0;
    pthread_mutex_unlock(&mu);
    if (was) {
        job *j = calloc(1, sizeof *j);
        j->kind = DISCONNECT;
        zv_post(posted_phone_job, j);
    }
}

/* Casting to a TV by PIN: the TV side is played by the app's TV channel; no picture is sent. */
void ConnectServerByPin(const wchar16 *pin, int screen, int width, int height) {}
void DisConnectServerByPin(void) {}
