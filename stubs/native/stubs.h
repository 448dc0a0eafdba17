/* Stands in for the Windows CE native DLLs: declarations shared by the parts of libdpistubs.so. */
#ifndef STUBS_H
#define STUBS_H
#include <stdint.h>

typedef int32_t BOOL;   /* C# bool marshals as a 4-byte BOOL */

typedef struct {
    uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

uint32_t RegisterWindowMessage(const char *name);
/* Posts the registered message `name` to the managed MessageWindow (dropped until one exists). */
void stub_post(const char *name, intptr_t wparam, intptr_t lparam);
void stub_localtime(SYSTEMTIME *st);

#endif
