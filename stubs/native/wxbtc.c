/* Stand-in for the BLE HID helper, libwxbtc.dll: keeps the app's callbacks; a test or a tester
   connects a device through zv_ble_connect. Input sent to the device goes nowhere. */
#include "zvstub.h"

typedef struct { char unused; } BTInfo;

typedef struct
{
    int (*device_change)(BTInfo *info);
    int (*device_msg)(int64_t unique_id, int code);
} CallBackParameters;

typedef struct { int64_t id; int code, result; } job;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static CallBackParameters cb;
static int connected;

static CallBackParameters current(void)
{
    pthread_mutex_lock(&mu);
    CallBackParameters c = cb;
    pthread_mutex_unlock(&mu);
    return c;
}

static void *connect_job(void *arg)
{
    job *j = arg;
    CallBackParameters c = current();
    BTInfo info = { 0 };
    if (c.device_change)
        j->result = c.device_change(&info);
    return NULL;
}

static void *msg_job(void *arg)
{
    job *j = arg;
    CallBackParameters c = current();
    if (c.device_msg)
        j->result = c.device_msg(j->id, j->code);
    return NULL;
}

/* Test and tester entry points. */

/* A device connects to the HID service; returns the app's answer. */
int zv_ble_connect(void)
{
    pthread_mutex_lock(&mu);
    connected = 1;
    pthread_mutex_unlock(&mu);
    job j = { 0 };
    zv_run(connect_job, &j);
    return j.result;
}

/* The device reports code; returns the app's answer. */
int zv_ble_message(int64_t unique_id, int code)
{
    job j = { unique_id, code };
    zv_run(msg_job, &j);
    return j.result;
}

/* Engine API. */

int InitBLEService(const wchar16 *log, const CallBackParameters *p)
{
    pthread_mutex_lock(&mu);
    cb = *p;
    pthread_mutex_unlock(&mu);
    return 0;
}

int CreateBLEService(int device_type)
{
    return 0;
}

int IsFinished(void)
{
    pthread_mutex_lock(&mu);
    int c = connected;
    pthread_mutex_unlock(&mu);
    return c;
}

static int stop(void)
{
    pthread_mutex_lock(&mu);
    connected = 0;
    pthread_mutex_unlock(&mu);
    return 0;
}

int UnInitBLEService(void) { return stop(); }
int DestroyBLEService(void) { return stop(); }

int SendMouse(void) { return 0; }
int SendButton(void) { return 0; }
int SendKeybd(void) { return 0; }
int SendScreenTouch(void) { return 0; }
