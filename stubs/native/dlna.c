/* Stand-in for WXDLNAReceiver.dll, the DLNA renderer: keeps the app's callbacks and plays
   nothing; a test or a tester pushes media through zv_dlna_play, zv_dlna_status and zv_dlna_stop. */
#include "zvstub.h"

typedef struct
{
    const wchar16 *log, *name;
    int level, process_type;
    int (*get_parent_window)(uint64_t uid);
    void (*play_status)(int status, uint64_t uid);
    void (*play)(uint64_t uid, const char *url, float position);
    void (*stop)(uint64_t uid);
    void *pause, *seek, *set_volume, *get_volume, *get_current_pos, *get_total_time;
} WXDlnaStruct;

typedef struct { uint64_t uid; int status; const char *url; } job;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static WXDlnaStruct cb;
static uint64_t playing_uid;
static uint64_t total_ms;

static WXDlnaStruct current(void)
{
    pthread_mutex_lock(&mu);
    WXDlnaStruct c = cb;
    pthread_mutex_unlock(&mu);
    return c;
}

static void *play_job(void *arg)
{
    job *j = arg;
    WXDlnaStruct c = current();
    if (c.play)
        c.play(j->uid, j->url, 0);
    if (c.play_status)
        c.play_status(1, j->uid);
    if (c.get_parent_window)
        c.get_parent_window(j->uid);
    return NULL;
}

static void *status_job(void *arg)
{
    job *j = arg;
    WXDlnaStruct c = current();
    if (j->status == 0 && c.stop)
        c.stop(j->uid);
    if (c.play_status)
        c.play_status(j->status, j->uid);
    return NULL;
}

static void *posted_status_job(void *arg)
{
    status_job(arg);
    free(arg);
    return NULL;
}

/* Test and tester entry points. */

/* A phone pushes url, total_ms long, as session uid; playback starts. */
void zv_dlna_play(uint64_t uid, const char *url, uint64_t total)
{
    pthread_mutex_lock(&mu);
    playing_uid = uid;
    total_ms = total;
    pthread_mutex_unlock(&mu);
    job j = { uid, 1, url };
    zv_run(play_job, &j);
}

/* The player's state changes (2 paused). */
void zv_dlna_status(uint64_t uid, int status)
{
    job j = { uid, status };
    zv_run(status_job, &j);
}

/* The phone stops playback. */
void zv_dlna_stop(uint64_t uid)
{
    pthread_mutex_lock(&mu);
    if (playing_uid == uid)
        playing_uid = total_ms = 0;
    pthread_mutex_unlock(&mu);
    job j = { uid, 0 };
    zv_run(status_job, &j);
}

/* Engine API. */

void WXDLNAInit(const WXDlnaStruct *s)
{
    pthread_mutex_lock(&mu);
    cb = *s;
    cb.log = cb.name = NULL;
    pthread_mutex_unlock(&mu);
}

void WXDLNAUninit(void)
{
    pthread_mutex_lock(&mu);
    memset(&cb, 0, sizeof cb);
    pthread_mutex_unlock(&mu);
}

int WXDLNAStart(void)
{
    return 0;
}

int WXDLNAStop(void)
{
    return 0;
}

/* The app ends the session: the engine stops playing and says so from its own thread. */
void WXDLNADisconnect(uint64_t uid)
{
    pthread_mutex_lock(&mu);
    int stopped = uid && playing_uid == uid;
    if (stopped)
        playing_uid = total_ms = 0;
    pthread_mutex_unlock(&mu);
    if (stopped) {
        job *j = calloc(1, sizeof *j);
        j->uid = uid;
        zv_post(posted_status_job, j);
    }
}

/* Player state the app shows; the stand-in's player has none to change. */
void WXUpdateState(int state) {}

uint64_t WXDLNAGetTotalTime(void)
{
    pthread_mutex_lock(&mu);
    uint64_t t = total_ms;
    pthread_mutex_unlock(&mu);
    return t;
}
