/* Stands in for DPIFunction.dll, the measurement engine: simulated sensors fitted as Intel/DPI/Simulation.txt says. */
#include <math.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>
#include "stubs.h"

/* Values of the managed enums the results are compared with (DPI.View.Range_Tag, DMainView.E_RETURN_CODES). */
#define BAROMETER_42_INDEX 0
#define RET_RANGE_OK 0

#define SIM_FILE "Intel/DPI/Simulation.txt"
#define NR 11       /* E_RANGE: 0 none, 1-3 internal, 4-6 external, 7-8 pseudo absolute, 9-10 pseudo gauge */
#define NA 5        /* E_DISPLAY_AREA: 1 main, 2 status, 3 function, 4 barograph */
#define TICK_MS 500 /* two readings a second, as the task views' rate and average code expects */
#define HIST 48     /* 24 s of readings for the rate calculations */
enum { ABSOLUTE = 1, GAUGE = 2, BAROMETER = 5, PSEUDO_ABSOLUTE = 6, PSEUDO_GAUGE = 7 };

typedef struct {
    int fitted, connected, replug, type, serial;
    double fs, negfs, applied;
    char grade[256], brand[24];
    /* user calibration: true = raw * gain + offset; one previous kept; history of dates, newest first */
    double gain, offset, pgain, poffset;
    SYSTEMTIME dates[4];
    int ndates;
} sensor_t;

typedef struct {
    double zero, filtered, max, min, value, hist[HIST], histt[HIST];
    int filter_on, have, nhist;
    double band, tc;
    uint32_t count;
} chan_t;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static sensor_t sens[NR];
static chan_t chan[NR];
static int area_range[NA], area_pseudo[NA], area_run[NA], area_ready[NA];
static int cal_range, cal_n, zero_pending[NR];
static double cal_raw[3], cal_true[3];
static int cal_set[3];
static struct timespec file_mtime;
static off_t file_size = -1;
static pthread_t worker;
static int created;

static double now_s(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

/* Lines: sensor <slot 1-6> <absolute|gauge|barometer> <full scale mbar> <serial> <grade> <brand> <applied mbar>.
   Other lines (comments, the CAN modules) are not this library's. */
static void read_file(void)
{
    struct stat st;
    char line[512], type[32], grade[256], brand[24];
    int slot, serial, seen[NR] = { 0 };
    double fs, applied;
    FILE *f;

    if (stat(SIM_FILE, &st) || (st.st_mtim.tv_sec == file_mtime.tv_sec && st.st_mtim.tv_nsec == file_mtime.tv_nsec && st.st_size == file_size))
        return;
    if (!(f = fopen(SIM_FILE, "r"))) return;
    file_mtime = st.st_mtim;
    file_size = st.st_size;
    while (fgets(line, sizeof line, f)) {
        if (sscanf(line, " sensor %d %31s %lf %d %255s %23s %lf", &slot, type, &fs, &serial, grade, brand, &applied) != 7
            || slot < 1 || slot > 6 || fs <= 0)
            continue;
        sensor_t *s = &sens[slot];
        int t = !strcasecmp(type, "gauge") ? GAUGE : !strcasecmp(type, "barometer") ? BAROMETER : ABSOLUTE;
        if (s->connected && (s->type != t || s->serial != serial)) s->replug = 1;   /* a different sensor: disconnect, connect */
        if (!s->fitted || s->serial != serial) { s->gain = 1; s->offset = 0; s->pgain = 1; s->poffset = 0; s->ndates = 0; }
        s->fitted = seen[slot] = 1;
        s->type = t;
        s->serial = serial;
        s->fs = fs;
        s->negfs = t == GAUGE ? -(fs < 1000 ? fs : 1000) : 0;
        s->applied = applied;
        snprintf(s->grade, sizeof s->grade, "%s", grade);
        snprintf(s->brand, sizeof s->brand, "%.23s", brand);
    }
    fclose(f);
    for (slot = 1; slot <= 6; slot++) if (!seen[slot]) sens[slot].fitted = 0;
}

static int baro_slot(void)
{
    for (int i = 1; i <= 3; i++) if (sens[i].fitted && sens[i].type == BAROMETER) return i;
    return 0;
}

/* Source sensor of a pseudo range, assigned as the UI does: gauge sensors give pseudo absolute ranges 7-8,
   absolute sensors pseudo gauge ranges 9-10, in slot order. */
static int pseudo_source(int r)
{
    int want = r <= 8 ? GAUGE : ABSOLUTE, n = r <= 8 ? r - 7 : r - 9;
    for (int a = 1; a < NA; a++) if (area_range[a] == r && area_pseudo[a] > 0 && area_pseudo[a] <= 3) return area_pseudo[a];
    for (int i = 1; i <= 3; i++) if (sens[i].fitted && sens[i].type == want && n-- == 0) return i;
    return 0;
}

/* Sensor reading with its user calibration; a new calibration fits the raw value (cal_raw), so a check sees the corrected one. */
static double corrected(int i)
{
    sensor_t *s = &sens[i];
    return s->applied * s->gain + s->offset;
}

static int range_ok(int r)
{
    if (r >= 1 && r <= 6) return sens[r].fitted;
    if (r >= 7 && r < NR) return pseudo_source(r) && baro_slot();
    return 0;
}

/* Reading before zero and filter. */
static double raw(int r)
{
    if (r >= 1 && r <= 6) return corrected(r);
    int src = pseudo_source(r), b = baro_slot();
    if (!src || !b) return 0;
    return r <= 8 ? corrected(src) + corrected(b) : corrected(src) - corrected(b);
}

static double full_scale(int r)
{
    if (r >= 1 && r <= 6) return sens[r].fs;
    int src = pseudo_source(r);
    return src ? (r <= 8 ? sens[src].fs + 1000 : sens[src].fs - 1000) : 0;
}

static void update(int r, double t)
{
    chan_t *c = &chan[r];
    double v = raw(r) - (cal_range == r ? 0 : c->zero);
    if (c->filter_on && c->have && c->tc > 0 && fabs(v - c->filtered) <= c->band / 100 * fabs(full_scale(r)))
        c->filtered += (v - c->filtered) * (1 - exp(-TICK_MS / 1000.0 / c->tc));
    else
        c->filtered = v;
    c->value = c->filtered;
    if (!c->have || c->value > c->max) c->max = c->value;
    if (!c->have || c->value < c->min) c->min = c->value;
    c->have = 1;
    c->count++;
    memmove(c->hist + 1, c->hist, sizeof c->hist - sizeof c->hist[0]);
    memmove(c->histt + 1, c->histt, sizeof c->histt - sizeof c->histt[0]);
    c->hist[0] = c->value;
    c->histt[0] = t;
    if (c->nhist < HIST) c->nhist++;
}

static void *run(void *arg)
{
    int posts[32][3], n, i;
    for (;;) {
        double t = now_s();
        n = 0;
        pthread_mutex_lock(&lock);
        read_file();
        for (i = 1; i <= 6; i++) {
            int want = sens[i].fitted && !sens[i].replug;
            if (want != sens[i].connected) {
                sens[i].connected = want;
                posts[n][0] = want ? 0 : 1; posts[n][1] = 0; posts[n++][2] = i;
                if (!want) memset(&chan[i], 0, sizeof chan[i]);
            }
            if (!sens[i].connected) sens[i].replug = 0;
        }
        for (i = 1; i < NR; i++) if (range_ok(i)) update(i, t);
        for (i = 1; i < NR; i++) {
            if (zero_pending[i] && --zero_pending[i] == 0) {
                int b = baro_slot(), abs = i <= 8 && i != b && (i >= 7 || sens[i].type == ABSOLUTE);
                double v = chan[i].value + chan[i].zero - (abs && b ? corrected(b) : 0);
                int ok = range_ok(i) && fabs(v) <= 0.05 * fabs(full_scale(i));
                if (ok) { chan[i].zero = v; chan[i].have = 0; }
                posts[n][0] = 2; posts[n][1] = 132; posts[n++][2] = ok ? 0 : 3;
            }
        }
        /* The secondary areas first: the main area's update shows them too, so they are fresh by then. */
        for (i = NA - 1; i >= 1; i--) {
            if (!area_run[i]) continue;
            if (!area_ready[i]) { area_ready[i] = 1; posts[n][0] = 3; posts[n][1] = i; posts[n++][2] = 2; }
            if (range_ok(area_range[i])) { posts[n][0] = 4; posts[n][1] = i; posts[n++][2] = 0; }
        }
        pthread_mutex_unlock(&lock);
        static const char *names[] = { "WM_MESG_SENSOR_CONNECTED", "WM_MESG_SENSOR_DISCONNECTED", "WM_MESG_FAULT_CONDITION",
                                       "WM_MESG_DPIFUNCTION_STATUS", "WM_MESG_FUNCTION_VIEW_UPDATE" };
        for (i = 0; i < n; i++) stub_post(names[posts[i][0]], posts[i][1], posts[i][2]);
        usleep(TICK_MS * 1000);
    }
    return arg;
}

int DPICreate(void)
{
    pthread_mutex_lock(&lock);
    if (!created) {
        created = 1;
        read_file();
        pthread_create(&worker, NULL, run, NULL);
    }
    pthread_mutex_unlock(&lock);
    return 0;
}

int DPIRun(void) { return DPICreate(); }

int DPIRunFunction(int area, int range, int pseudo)
{
    if (area < 1 || area >= NA || range < 0 || range >= NR) return -1;
    pthread_mutex_lock(&lock);
    area_range[area] = range;
    area_pseudo[area] = pseudo;
    area_run[area] = 1;
    area_ready[area] = 0;
    pthread_mutex_unlock(&lock);
    stub_post("WM_MESG_DPIFUNCTION_STATUS", area, 1);
    return 0;
}

int DPIStopFunction(int area)
{
    if (area < 1 || area >= NA) return -1;
    pthread_mutex_lock(&lock);
    area_run[area] = 0;
    pthread_mutex_unlock(&lock);
    return 0;
}

int DPIShutdownFunction(int range)
{
    pthread_mutex_lock(&lock);
    for (int a = 1; a < NA; a++) if (area_range[a] == range) area_run[a] = 0;
    pthread_mutex_unlock(&lock);
    return 0;
}

int DPIGetReading(int area, int channel, int *function, double *reading, double *max, double *min, int *calpoints)
{
    if (area < 1 || area >= NA) return -1;
    pthread_mutex_lock(&lock);
    int r = area_range[area];
    chan_t *c = &chan[r];
    *function = r;
    *reading = c->value;
    *max = c->max;
    *min = c->min;
    *calpoints = cal_range == r ? cal_n : 0;
    pthread_mutex_unlock(&lock);
    return 0;
}

BOOL DPIGetImmediateReading(int range, int channel, double *value)
{
    if (range < 1 || range >= NR) return 0;
    pthread_mutex_lock(&lock);
    *value = chan[range].value;
    int ok = range_ok(range);
    pthread_mutex_unlock(&lock);
    return ok;
}

BOOL DPIGetImmediateReadingAndUpdateCount(int range, int channel, double *value, uint32_t *count)
{
    if (range < 1 || range >= NR) return 0;
    *count = chan[range].count;
    return DPIGetImmediateReading(range, channel, value);
}

/* Rate inputs: the newest reading, the one about 1 s (data set 0) or 2 s (data set 1) older, and the time between in ms.
   The callers pass their display area; a plain range is accepted too. */
BOOL DPIGetPressureInfo(int which, double *newv, double *oldv, double *ms, int set)
{
    pthread_mutex_lock(&lock);
    int r = which >= 1 && which < NA && area_run[which] ? area_range[which] : which;
    BOOL ok = 0;
    if (r >= 1 && r < NR && chan[r].nhist > 1) {
        chan_t *c = &chan[r];
        int k = (set ? 2000 : 1000) / TICK_MS;
        if (k >= c->nhist) k = c->nhist - 1;
        *newv = c->hist[0];
        *oldv = c->hist[k];
        *ms = (c->histt[0] - c->histt[k]) * 1000;
        ok = 1;
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

int DPIResetPeak(int range)
{
    if (range < 0 || range >= NR) return -1;
    pthread_mutex_lock(&lock);
    chan[range].max = chan[range].min = chan[range].value;
    pthread_mutex_unlock(&lock);
    return 0;
}

/* Band in % of full scale: a step larger than that passes at once. Time constant in seconds. */
int DPISetPressureFilter(int range, int enable, double band, double tc)
{
    if (range < 0 || range >= NR) return -1;
    pthread_mutex_lock(&lock);
    chan[range].filter_on = enable;
    chan[range].band = band;
    chan[range].tc = tc;
    pthread_mutex_unlock(&lock);
    return 0;
}

static int alt_range, alt_type, air_range, air_type;
int DPISetAeroRanges(int altRange, int altType, int airRange, int casType)
{
    alt_range = altRange; alt_type = altType; air_range = airRange; air_type = casType;
    return 0;
}

int DPISetManufactureGrade(int range, const uint8_t *grade)
{
    if (range < 1 || range > 6) return -1;
    /* The array carries no terminator: Mono passes its data, preceded by its length. The caller sends at most 16. */
    size_t n = ((const uintptr_t *)grade)[-1];
    if (n > 16) n = 16;
    pthread_mutex_lock(&lock);
    memcpy(sens[range].grade, grade, n);
    sens[range].grade[n] = 0;
    pthread_mutex_unlock(&lock);
    return 0;
}

int DPIGetChannelFullScale(int range, int channel, double *neg, double *pos)
{
    if (range < 1 || range >= NR) return -1;
    pthread_mutex_lock(&lock);
    *pos = full_scale(range);
    *neg = range <= 6 ? sens[range].negfs : (range <= 8 ? 1000 : -1000) + (pseudo_source(range) ? sens[pseudo_source(range)].negfs : 0);
    pthread_mutex_unlock(&lock);
    return 0;
}

int DPIGetSensorType(int range, uint8_t *stype, uint8_t *ttype, int *serial, char *grade, char *brand, BOOL *absolute)
{
    if (range < 1 || range > 6) return -1;
    pthread_mutex_lock(&lock);
    sensor_t *s = &sens[range];
    *stype = s->type;
    *ttype = 10;    /* eSensorFormatTypes.SENSOR_FORMAT_PS */
    *serial = s->serial;
    snprintf(grade, 256, "%s", s->grade);
    snprintf(brand, 24, "%s", s->brand);
    *absolute = s->type != GAUGE;
    pthread_mutex_unlock(&lock);
    return 0;
}

int DPIGetSensorsCount(void)
{
    int n = 0;
    pthread_mutex_lock(&lock);
    for (int i = 1; i <= 3; i++) n += sens[i].fitted;
    pthread_mutex_unlock(&lock);
    return n;
}

int DPICheckForBarometer(BOOL *present, int index)
{
    pthread_mutex_lock(&lock);
    int b = index == 0 ? baro_slot() : 0;
    pthread_mutex_unlock(&lock);
    *present = b != 0;
    return b;
}

/* The barometer's range, its kind (Range_Tag), serial number and barometer number. */
int DPICheckForBarometerNew(BOOL *present, int index, int *kind, int serial, int *serialR, int *indexR)
{
    int b = DPICheckForBarometer(present, index);
    if (b) {
        *kind = BAROMETER_42_INDEX;
        *serialR = sens[b].serial;
        *indexR = 1;
    }
    return b;
}

int DPIGetSensorApplicationVersion(int range, char *s)
{
    snprintf(s, 256, "%s", "01.00.00");
    return range >= 1 && range <= 6 && sens[range].fitted ? RET_RANGE_OK : RET_RANGE_OK + 1;
}

/* Zero: the reading's distance from zero (absolute ranges: from the barometer) becomes the offset if it lies within
   5 % of full scale; fault 132 reports it (0 done, 3 outside limits). */
int DPIZeroReading(int range)
{
    if (range < 1 || range >= NR) return -1;
    pthread_mutex_lock(&lock);
    zero_pending[range] = 1000 / TICK_MS;
    pthread_mutex_unlock(&lock);
    return 0;
}

/* User calibration: points pair the applied (true) value with the uncorrected reading; accept fits a line. */
int DPISetCalMode(int range)
{
    if (range < 1 || range > 6) return -1;
    pthread_mutex_lock(&lock);
    cal_range = range;
    cal_n = 0;
    memset(cal_set, 0, sizeof cal_set);
    pthread_mutex_unlock(&lock);
    return 0;
}

int DPIGetCalMode(int range) { return cal_range != 0 && cal_range == range; }
int DPIGetInstrumentCalMode(void) { return cal_range != 0; }

int DPISetCalpoint(int index, double value)
{
    if (index < 0 || index > 2 || !cal_range) return -1;
    pthread_mutex_lock(&lock);
    cal_raw[index] = sens[cal_range].applied;
    cal_true[index] = value;
    if (!cal_set[index]) cal_n++;
    cal_set[index] = 1;
    pthread_mutex_unlock(&lock);
    return 0;
}

static void push_date(sensor_t *s)
{
    memmove(s->dates + 1, s->dates, sizeof s->dates - sizeof s->dates[0]);
    stub_localtime(&s->dates[0]);
    if (s->ndates < 4) s->ndates++;
}

int DPIAcceptCal(void)
{
    pthread_mutex_lock(&lock);
    int r = cal_range, ok = -1;
    double sx = 0, sy = 0, sxx = 0, sxy = 0, n = 0;
    for (int i = 0; i < 3; i++)
        if (cal_set[i]) { n++; sx += cal_raw[i]; sy += cal_true[i]; sxx += cal_raw[i] * cal_raw[i]; sxy += cal_raw[i] * cal_true[i]; }
    if (r && n >= 2 && fabs(n * sxx - sx * sx) > 1e-12) {
        sensor_t *s = &sens[r];
        s->pgain = s->gain; s->poffset = s->offset;
        s->gain = (n * sxy - sx * sy) / (n * sxx - sx * sx);
        s->offset = (sy - s->gain * sx) / n;
        chan[r].zero = 0;
        push_date(s);
        ok = 0;
    }
    cal_range = 0;
    cal_n = 0;
    pthread_mutex_unlock(&lock);
    return ok;
}

int DPIEndCalMode(void)
{
    cal_range = 0;
    cal_n = 0;
    return 0;
}

int DPISaveCalDate(int range)
{
    if (range < 1 || range > 6) return -1;
    pthread_mutex_lock(&lock);
    push_date(&sens[range]);
    pthread_mutex_unlock(&lock);
    return 0;
}

int DPIRetrievePreviousCal(int range)
{
    if (range < 1 || range > 6) return -1;
    pthread_mutex_lock(&lock);
    sensor_t *s = &sens[range];
    double g = s->gain, o = s->offset;
    s->gain = s->pgain; s->offset = s->poffset;
    s->pgain = g; s->poffset = o;
    if (s->ndates) {
        memmove(s->dates, s->dates + 1, sizeof s->dates - sizeof s->dates[0]);
        memset(&s->dates[3], 0, sizeof s->dates[3]);
        s->ndates--;
    }
    pthread_mutex_unlock(&lock);
    return 0;
}

typedef void (*callback_ch)(uint8_t *index, SYSTEMTIME *date);

/* Calibration dates, newest first: index 1 for the internal sensors, index 0 for the external ones; zeros when none. */
int DPIGetCalHistory(callback_ch cb, int range, int index, SYSTEMTIME *st)
{
    if (range < 1 || range > 6) return -1;
    int k = range <= 3 ? index - 1 : index;
    pthread_mutex_lock(&lock);
    memset(st, 0, sizeof *st);
    if (k >= 0 && k < sens[range].ndates) *st = sens[range].dates[k];
    pthread_mutex_unlock(&lock);
    if (range >= 4 && cb) {
        uint8_t i = index;
        cb(&i, st);
    }
    return 0;
}

/* Diagnostics derived from the pressure: 24-bit bridge counts and mV over the span, a fixed diode. */
int DPIPrepareBridgeAndDiodeCountsAndMV(int range)
{
    stub_post("WM_MESG_BRIDGE_DIODE_UPDATE", 0, range);
    return 0;
}

int DPIGetBridgeAndDiodeCountsAndMV(int range, double *bridge, double *diode, double *bridgemv, double *diodemv, uint32_t *ref, uint32_t *interval)
{
    if (range < 1 || range > 6) return -1;
    pthread_mutex_lock(&lock);
    sensor_t *s = &sens[range];
    double f = s->fs > s->negfs ? (s->applied - s->negfs) / (s->fs - s->negfs) : 0;
    *bridge = 0x200000 + f * 0xC00000;
    *diode = 0x5A0000;
    *bridgemv = f * 100;
    *diodemv = 600;
    *ref = 0x800000;
    *interval = TICK_MS;
    pthread_mutex_unlock(&lock);
    return 0;
}

static int status_range;
int DPIPrepareStatus(int range) { status_range = range; return 0; }
int DPIGetStatus(int range, int *status) { *status = 0; return 0; }

typedef struct {
    double SpanRatio1R, SpanRatio2R, SpanRatio1, SpanRatio2;
    float SpanZero1, SpanZero2, ZeroOffset;
    int CalPoints;
} calibration_t;

int DPIPrepareCalibrationData(int range) { return 0; }

int DPIGetCalibrationData(int range, calibration_t *d)
{
    if (range < 1 || range >= NR) return -1;
    pthread_mutex_lock(&lock);
    sensor_t *s = &sens[range <= 6 ? range : pseudo_source(range)];
    d->SpanRatio1 = s->gain; d->SpanRatio2 = s->pgain;
    d->SpanRatio1R = s->gain ? 1 / s->gain : 0; d->SpanRatio2R = s->pgain ? 1 / s->pgain : 0;
    d->SpanZero1 = s->offset; d->SpanZero2 = s->poffset;
    d->ZeroOffset = chan[range].zero;
    d->CalPoints = s->type == GAUGE ? 3 : 2;
    pthread_mutex_unlock(&lock);
    return 0;
}

uint32_t DPIGetTickCount(int range) { return chan[range >= 0 && range < NR ? range : 0].count; }
BOOL DebugOpen(void) { return 0; }
BOOL ToggleLED(void) { return 1; }
int DPIGetPressureCount(void) { return chan[area_range[1]].count; }
