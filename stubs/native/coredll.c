/* Stands in for coredll.dll (Windows CE kernel/GWES) and the kernel32.dll imports: message registration, timers, no devices. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <pthread.h>
#include <time.h>
#include <unistd.h>
#include <sys/statvfs.h>
#include "stubs.h"

#define INVALID_HANDLE ((intptr_t)-1)

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static char *names[64];
static int nnames;
typedef void (*post_fn)(uint32_t msg, intptr_t wparam, intptr_t lparam);
static post_fn post_cb;

/* Window messages registered by name get stable ids from 0xC000, shared by every part of the library. */
uint32_t RegisterWindowMessage(const char *name)
{
    int i;
    pthread_mutex_lock(&lock);
    for (i = 0; i < nnames && strcasecmp(names[i], name); i++) ;
    if (i == nnames && nnames < 64) names[nnames++] = strdup(name);
    pthread_mutex_unlock(&lock);
    return 0xC000 + i;
}

/* Called by the Microsoft.WindowsCE.Forms stand-in: the reverse-P/Invoke callback that posts to MessageWindow. */
void ShimSetPostCallback(post_fn cb) { post_cb = cb; }

void stub_post(const char *name, intptr_t wparam, intptr_t lparam)
{
    if (post_cb) post_cb(RegisterWindowMessage(name), wparam, lparam);
}

/* Never reboots the host: a reboot request ends the program. */
int SetSystemPowerState(const char *state, int flags, int options)
{
    fprintf(stderr, "SetSystemPowerState(%s, %#x): the instrument restarts; ending the program\n", state ? state : "", flags);
    fflush(NULL);
    _exit(0);
}

void stub_localtime(SYSTEMTIME *st)
{
    struct timespec ts;
    struct tm tm;
    clock_gettime(CLOCK_REALTIME, &ts);
    localtime_r(&ts.tv_sec, &tm);
    st->wYear = tm.tm_year + 1900; st->wMonth = tm.tm_mon + 1; st->wDayOfWeek = tm.tm_wday; st->wDay = tm.tm_mday;
    st->wHour = tm.tm_hour; st->wMinute = tm.tm_min; st->wSecond = tm.tm_sec; st->wMilliseconds = ts.tv_nsec / 1000000;
}

void GetLocalTime(SYSTEMTIME *st) { stub_localtime(st); }

BOOL QueryPerformanceFrequency(int64_t *f) { *f = 1000000000; return 1; }

BOOL QueryPerformanceCounter(int64_t *c)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    *c = (int64_t)ts.tv_sec * 1000000000 + ts.tv_nsec;
    return 1;
}

/* No CE device drivers here (BCK1:, FAN1:, I2C1:, NDS0:, the USB function controller). */
intptr_t CreateFile(const char *name, uint32_t access, uint32_t share, intptr_t sec, uint32_t disp, uint32_t flags, intptr_t tmpl)
{
    return INVALID_HANDLE;
}
BOOL DeviceIoControl(intptr_t h, uint32_t code, void *in, uint32_t nin, void *out, uint32_t nout, uint32_t *ret, void *ovl)
{
    if (ret) *ret = 0;
    return 0;
}
int CloseHandle(intptr_t h) { return 0; }
intptr_t FindFirstDevice(int type, intptr_t param, void *info) { return INVALID_HANDLE; }

BOOL GetDiskFreeSpaceEx(const char *dir, uint64_t *avail, uint64_t *total, uint64_t *freeb)
{
    struct statvfs v;
    if (statvfs(dir && *dir ? dir : ".", &v)) return 0;
    *avail = (uint64_t)v.f_bavail * v.f_frsize;
    *total = (uint64_t)v.f_blocks * v.f_frsize;
    *freeb = (uint64_t)v.f_bfree * v.f_frsize;
    return 1;
}

/* Modality by disabling the active window: WinForms handles it, so these do nothing. */
intptr_t GetActiveWindow(void) { return 0; }
int EnableWindow(intptr_t h, BOOL enable) { return 0; }
intptr_t SetFocus(intptr_t h) { return 0; }

/* Power notifications: none arrive. */
intptr_t RequestPowerNotifications(intptr_t q, uint32_t flags) { return 0; }
intptr_t CreateMsgQueue(const char *name, void *options) { return 0; }
BOOL ReadMsgQueue(intptr_t q, void *buf, uint32_t size, uint32_t *nread, int32_t timeout, uint32_t *flags) { return 0; }
uint32_t WaitForSingleObject(intptr_t h, int32_t ms)
{
    if (ms > 0) usleep(ms * 1000);
    return 0x102;   /* WAIT_TIMEOUT */
}

/* Key-click volume: kept, there is no sound device. */
static uint32_t volume = 0xFFFFFFFF;
int waveOutSetVolume(intptr_t hwo, uint32_t v) { volume = v; return 0; }
int waveOutGetVolume(intptr_t hwo, uint32_t *v) { *v = volume; return 0; }
