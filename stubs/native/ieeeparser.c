/* Stands in for IEEEParser.dll: a GPIB port with no controller attached, its receive queue, version numbers, getOption. */
#include <pthread.h>
#include <stdio.h>
#include <string.h>
#include <time.h>
#include "stubs.h"

#define QSIZE 4096
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t rx = PTHREAD_COND_INITIALIZER;
static uint16_t queue[QSIZE];
static int head, count;
static uint32_t address = 16;
static uint8_t serial_poll;

BOOL fnIEEE(uint32_t addr) { address = addr; return 1; }
BOOL IEEESecondInitialise(void) { return 1; }
BOOL fnIEEENewAddress(uint32_t addr) { address = addr; return 1; }

BOOL QueueRxIEEEPush(uint16_t *b)
{
    pthread_mutex_lock(&lock);
    int ok = count < QSIZE;
    if (ok) { queue[(head + count++) % QSIZE] = *b; pthread_cond_broadcast(&rx); }
    pthread_mutex_unlock(&lock);
    return ok;
}

BOOL QueueRxIEEEPop(uint16_t *b)
{
    pthread_mutex_lock(&lock);
    int ok = count > 0;
    if (ok) { *b = queue[head]; head = (head + 1) % QSIZE; count--; }
    pthread_mutex_unlock(&lock);
    return ok;
}

int QueueRxIEEEIsEmpty(void) { return count == 0 ? 0 : 1; }   /* eQueueStatus: 0 empty, 1 not empty */

/* Waits for received data, at most 100 ms. */
void IEEERxEventFlags(void)
{
    struct timespec t;
    clock_gettime(CLOCK_REALTIME, &t);
    t.tv_nsec += 100000000;
    if (t.tv_nsec >= 1000000000) { t.tv_sec++; t.tv_nsec -= 1000000000; }
    pthread_mutex_lock(&lock);
    if (count == 0) pthread_cond_timedwait(&rx, &lock, &t);
    pthread_mutex_unlock(&lock);
}

/* No controller on the bus: what is sent is dropped. */
void TxIEEE(const uint8_t *b) { }

BOOL SetSerialPoll(uint8_t b) { serial_poll = b; return 1; }
BOOL GetSerialPoll(void) { return serial_poll != 0; }

static BOOL version(uint32_t *maj, uint32_t *min, uint32_t *build, uint16_t *dk, const char *s)
{
    *maj = 1; *min = 12; *build = 4;
    for (int i = 0; s[i]; i++) dk[i] = s[i];
    dk[strlen(s)] = 0;
    return 1;
}
BOOL GetKernelVersion(uint32_t *maj, uint32_t *min, uint32_t *build, uint16_t *dk) { return version(maj, min, build, dk, "DK0406"); }
BOOL GetBootVersion(uint32_t *maj, uint32_t *min, uint32_t *build, uint16_t *dk) { return version(maj, min, build, dk, "DK0112"); }

/* The soft-option licence decoder: no key is valid here, so no option is ever enabled. */
uint16_t getOption(uint32_t serial, uint32_t key) { return 0; }

/* Fan and temperature are the coredll devices' business; nothing calls these. */
BOOL DoFanControl(BOOL first) { return 0; }
int8_t GetTemperature(void) { return 25; }
