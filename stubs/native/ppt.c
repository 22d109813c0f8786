/* Stand-in for PPTLib.dll, which drives PowerPoint or WPS slide shows: a test or a tester opens
   a presentation with zv_ppt_open; the show runs in this stand-in with no window. */
#include "zvstub.h"

typedef struct { const wchar16 *log; void (*status)(int status); } PPTControlStruct;
typedef struct { float left, top, width, height; } PPTPositionStruct;

enum { PLAYSTART, PLAYEXIT, PAGESWITCH };

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static void (*status_cb)(int status);
static int pages, wps, playing, index_;

static void *status_job(void *arg)
{
    int *status = arg;
    pthread_mutex_lock(&mu);
    void (*c)(int) = status_cb;
    pthread_mutex_unlock(&mu);
    if (c)
        c(*status);
    free(status);
    return NULL;
}

/* The application reports a show event from its own thread; call under mu. */
static void post(int status)
{
    int *s = malloc(sizeof *s);
    *s = status;
    zv_post(status_job, s);
}

/* Test and tester entry points. */

/* A presentation of count slides is open, in WPS when wps is 1; count 0 closes it. */
void zv_ppt_open(int count, int in_wps)
{
    pthread_mutex_lock(&mu);
    pages = count;
    wps = in_wps;
    if (!count && playing) {
        playing = 0;
        post(PLAYEXIT);
    }
    pthread_mutex_unlock(&mu);
}

/* Engine API. */

void InitPlayPPT(const PPTControlStruct *control)
{
    pthread_mutex_lock(&mu);
    status_cb = control->status;
    pthread_mutex_unlock(&mu);
}

static int get(int *value)
{
    pthread_mutex_lock(&mu);
    int v = *value;
    pthread_mutex_unlock(&mu);
    return v;
}

int CanPlayPPTStatus(void) { return get(&pages) > 0; }
int GetWPSStatus(void) { return get(&wps); }
int IsPPTPlaying(void) { return get(&playing); }
int GetPlayPPTPageCount(void) { return get(&pages); }
int GetPlayPPTPageIndex(void) { return get(&index_); }

int StartPlayPPT(void)
{
    pthread_mutex_lock(&mu);
    int started = pages > 0;
    if (started) {
        playing = index_ = 1;
        post(PLAYSTART);
    }
    pthread_mutex_unlock(&mu);
    return started;
}

int StopPlayPPT(void)
{
    pthread_mutex_lock(&mu);
    if (playing) {
        playing = index_ = 0;
        post(PLAYEXIT);
    }
    pthread_mutex_unlock(&mu);
    return 0;
}

/* Past the last slide the show ends. */
void PageDownPlayPPT(void)
{
    pthread_mutex_lock(&mu);
    if (playing && index_ < pages) {
        index_++;
        post(PAGESWITCH);
    } else if (playing) {
        playing = index_ = 0;
        post(PLAYEXIT);
    }
    pthread_mutex_unlock(&mu);
}

void PageUpPlayPPT(void)
{
    pthread_mutex_lock(&mu);
    if (playing && index_ > 1) {
        index_--;
        post(PAGESWITCH);
    }
    pthread_mutex_unlock(&mu);
}

/* The show has no window here, so no position. */
int GetPlayPPTPosition(PPTPositionStruct *pos)
{
    return 0;
}
