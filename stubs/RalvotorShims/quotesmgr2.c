/* Stand-in for the native quotes manager shim (quotesmgr2_shim.dll), built to libquotesmgr2_shim.so. */
/*
 * The quotes server is a folder, the manager's host (absolute, or relative to the working folder):
 * "instruments.csv" lists its instruments, one a line: name,contract currency,precision,point size,type,base unit
 * size,contract multiplier; "<instrument>.csv" ('/' of the name as '_') holds its minute bars in time order, one a
 * line: yyyy-mm-dd hh:mm,bid open,high,low,close,ask open,high,low,close,volume.
 * The local cache is the manager's data folder: "<instrument>/m1/<year>.csv" in the server's format, and
 * "<instrument>/m1/catalog.txt", the server's years with their sizes in bytes, written by the catalogue update.
 * "m1" is the one base timeframe; bars of other periods are built from it with the candle period maths.
 * Each manager runs its tasks one after another on its own thread and calls back from there.
 * Dates are OLE Automation dates, 0 for none. A trading day starts at the day offset's hour (-7: 17:00 the day
 * before), a trading week on Monday's trading day moved by the week offset; Saturday and Sunday do not trade.
 */
#define _GNU_SOURCE
#include "quotesmgr2.h"
#include <dirent.h>
#include <errno.h>
#include <limits.h>
#include <locale.h>
#include <math.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define DAY 86400LL
#define MAXY 256

enum { T_INSTRUMENTS, T_CATALOG, T_PREPARE, T_RECEIVE, T_REMOVE };
enum { S_PREPARED, S_REQUIRED, S_NOQUOTES, S_OUT_OF_RANGE };   /* QuotesManager.QuotesPreparedStatus */
enum { W_HIDE, W_SHOW, W_MERGE };                              /* WeekendCandleMode */

typedef struct { char name[32], currency[16]; int precision; double pointSize; int type, baseUnit, multiplier; double oldest, latest; } qm_instr;
typedef struct { int n; qm_instr *items; } qm_instrs;
typedef struct { int n; const char **items; } qm_tfs;
typedef struct { void *f[4]; } qm_cb;
typedef struct qm_task { int type, refs, queued, n, years[MAXY]; volatile int cancelled; struct qm_task *next; qm_cb cb;
                         char instr[32], tf[16]; double start, end; int count; } qm_task;
typedef struct { int refs, port, dayOff, weekOff, mode, stop, instrsUpdated; char *server, *data; pthread_mutex_t mu;
                 pthread_cond_t cv; qm_task *head, *tail; qm_instrs instrs; } qm_t;
typedef void (*cb_err)(void *task, void *error);
typedef void (*cb_task)(void *task);
typedef void (*cb_next)(void *task, double date, double bo, double bh, double bl, double bc, double bv, double ao,
                        double ah, double al, double ac, double av);
typedef void (*cb_done)(void *task, double lastMinute, double lastMinuteVolume);

static char proxy[1024];
static locale_t c_locale;   /* the files' numbers have a decimal point whatever the process's locale */

/* ---- errors ---- */
static qm_error *err(int code, const char *fmt, ...)
{
    qm_error *e = calloc(1, sizeof *e);
    va_list a;
    va_start(a, fmt);
    if (vasprintf(&e->message, fmt, a) < 0) e->message = NULL;
    va_end(a);
    e->code = code;
    return e;
}
static void *fail(void **out, qm_error *e) { if (out) *out = e; else QuotesManagerError_release(e); return NULL; }
API const char *QuotesManagerError_getMessage(qm_error *e) { return e->message; }
API int QuotesManagerError_getCode(qm_error *e) { return e->code; }
API int QuotesManagerError_getSubCode(qm_error *e) { return e->subCode; }
API void QuotesManagerError_release(void *p) { qm_error *e = p; if (e) { free(e->message); free(e); } }

/* ---- the trading calendar, in seconds from the OLE day 0 ---- */
static long long floordiv(long long a, long long b) { long long q = a / b; return (a % b && (a < 0) != (b < 0)) ? q - 1 : q; }
static long long secs(double t) { return llround(t * DAY); }
static double ole(long long s) { return s / (double) DAY; }
static long long days(int y, int m, int d)   /* OLE day of a date */
{
    long long era; unsigned yoe, doy;
    y -= m <= 2;
    era = (y >= 0 ? y : y - 399) / 400;
    yoe = y - era * 400;
    doy = (153 * (m + (m > 2 ? -3 : 9)) + 2) / 5 + d - 1;
    return era * 146097 + yoe * 365 + yoe / 4 - yoe / 100 + doy - 719468 + 25569;
}
static void civil(long long z, int *y, int *m)
{
    long long era; unsigned doe, yoe, doy, mp;
    z += 719468 - 25569;
    era = (z >= 0 ? z : z - 146096) / 146097;
    doe = z - era * 146097;
    yoe = (doe - doe / 1460 + doe / 36524 - doe / 146096) / 365;
    doy = doe - (365 * yoe + yoe / 4 - yoe / 100);
    mp = (5 * doy + 2) / 153;
    *m = mp < 10 ? mp + 3 : mp - 9;
    *y = yoe + era * 400 + (*m <= 2);
}
static int weekday(long long d) { return (int) (((d + 5) % 7 + 7) % 7); }   /* Monday 0 ... Sunday 6 */
static int year_of(double t) { int y, m; civil(floordiv(secs(t), DAY), &y, &m); return y; }

API int CandlePeriod_validate(int unit, int len)
{
    switch (unit) {
    case U_TICK: case U_DAY: case U_WEEK: case U_MONTH: return len == 1;
    case U_MINUTE: return len > 0 && 60 % len == 0;
    case U_HOUR: return len > 0 && 24 % len == 0;
    }
    return 0;
}

API int CandlePeriod_parsePeriod(const char *name, int *unit, int *len)
{
    const char *u = name && *name ? strchr("tmHDWM", *name) : NULL;
    char *end;
    long l;
    if (!u || !name[1]) return 0;
    l = strtol(name + 1, &end, 10);
    if (*end || l <= 0 || l > 1000) return 0;
    *unit = (int) (u - "tmHDWM");
    *len = (int) l;
    return CandlePeriod_validate(*unit, *len);
}

static int candle(long long s, int unit, int len, int off, int woff, long long *st, long long *en)
{
    long long o = off * 3600LL, td = floordiv(s - o, DAY), ds = td * DAY + o, w;
    int y, m;
    if (!CandlePeriod_validate(unit, len)) return 0;
    switch (unit) {
    case U_TICK: *st = *en = s; break;
    case U_MINUTE: *st = floordiv(s, len * 60LL) * len * 60; *en = *st + len * 60; break;
    case U_HOUR: *st = ds + floordiv(s - ds, len * 3600LL) * len * 3600; *en = *st + len * 3600; break;
    case U_DAY: *st = ds; *en = ds + DAY; break;
    case U_WEEK:
        for (w = td - weekday(td) + woff; w > td; w -= 7) ;
        while (w + 7 <= td) w += 7;
        *st = w * DAY + o; *en = *st + 7 * DAY;
        break;
    case U_MONTH:
        civil(td, &y, &m);
        *st = days(y, m, 1) * DAY + o; *en = days(m == 12 ? y + 1 : y, m % 12 + 1, 1) * DAY + o;
        break;
    }
    return 1;
}

API int CandlePeriod_getCandle(double time, double *start, double *end, int unit, int len, int off, int woff)
{
    long long st, en;
    if (!candle(secs(time), unit, len, off, woff, &st, &en)) return 0;
    *start = ole(st); *end = ole(en);
    return 1;
}
API double CandlePeriod_getTradingDayStart(double time, int off)
{
    long long st = 0, en;
    candle(secs(time), U_DAY, 1, off, 0, &st, &en);
    return ole(st);
}
API void CandlePeriod_getTradingMonth(double time, double *start, double *end, int off)
{
    CandlePeriod_getCandle(time, start, end, U_MONTH, 1, off, 0);
}
API void CandlePeriod_getTradingYear(double time, double *start, double *end, int off)
{
    int y, m;
    civil(floordiv(secs(time) - off * 3600LL, DAY), &y, &m);
    *start = ole(days(y, 1, 1) * DAY + off * 3600LL); *end = ole(days(y + 1, 1, 1) * DAY + off * 3600LL);
}
static int weekend(long long s, int off, long long *lastend)   /* in Saturday's or Sunday's trading day */
{
    long long td = floordiv(s - off * 3600LL, DAY);
    int wd = weekday(td);
    if (wd < 5) return 0;
    *lastend = (td - (wd - 5)) * DAY + off * 3600LL;
    return 1;
}
API int CandlePeriod_isNonTrading(double date, int off, double *lastend)
{
    long long le;
    if (!weekend(secs(date), off, &le)) return 0;
    *lastend = ole(le);
    return 1;
}

/* ---- files ---- */
static void mkdirs(const char *path)
{
    char p[PATH_MAX], *s;
    snprintf(p, sizeof p, "%s", path);
    for (s = p + 1; *s; s++) if (*s == '/') { *s = 0; mkdir(p, 0755); *s = '/'; }
    mkdir(p, 0755);
}
static const char *fname(const char *instr)
{
    static __thread char n[64];
    char *s;
    snprintf(n, sizeof n, "%s", instr);
    for (s = n; *s; s++) if (*s == '/' || *s == '\\') *s = '_';
    return n;
}
static void server_path(char *p, qm_t *m, const char *instr) { snprintf(p, PATH_MAX, "%s/%s.csv", m->server, fname(instr)); }
static void cache_path(char *p, qm_t *m, const char *instr, const char *file) { snprintf(p, PATH_MAX, "%s/%s/m1/%s", m->data, fname(instr), file); }
static void year_path(char *p, qm_t *m, const char *instr, int y) { char f[16]; snprintf(f, sizeof f, "%d.csv", y); cache_path(p, m, instr, f); }
static int cached(qm_t *m, const char *instr, int y) { char p[PATH_MAX]; year_path(p, m, instr, y); return access(p, R_OK) == 0; }

static int parse_bar(const char *l, double b[10])
{
    int y, mo, d, h, mi, n;
    locale_t old = uselocale(c_locale);
    n = sscanf(l, "%d-%d-%d %d:%d,%lf,%lf,%lf,%lf,%lf,%lf,%lf,%lf,%lf", &y, &mo, &d, &h, &mi, b + 1, b + 2, b + 3, b + 4,
               b + 5, b + 6, b + 7, b + 8, b + 9);
    uselocale(old);
    if (n != 14) return 0;
    b[0] = ole(days(y, mo, d) * DAY + (h * 60 + mi) * 60);
    return 1;
}
static int file_range(const char *p, double *first, double *last)
{
    char l[512];
    double b[10];
    FILE *f = fopen(p, "r");
    *first = *last = 0;
    if (!f) return 0;
    while (fgets(l, sizeof l, f)) if (parse_bar(l, b)) { if (!*first) *first = b[0]; *last = b[0]; }
    fclose(f);
    return 1;
}

/* the catalogue: years on the server and their sizes; -1 when it was never updated */
static int catalog(qm_t *m, const char *instr, int *years, long *sizes)
{
    char p[PATH_MAX];
    int n = 0;
    FILE *f;
    cache_path(p, m, instr, "catalog.txt");
    if (!(f = fopen(p, "r"))) return -1;
    while (n < MAXY && fscanf(f, "%d %ld", &years[n], &sizes[n]) == 2) n++;
    fclose(f);
    return n;
}

/* the catalogue's years a range needs (all up to the end when it has no start), and those not in the cache */
static int needed(qm_t *m, const char *instr, double start, double end, int *y0, int *y1, int *miss, int *nmiss,
                  int *amount, qm_error **e)
{
    int years[MAXY], i, n, k = 0, a = 0;
    long sizes[MAXY];
    if ((n = catalog(m, instr, years, sizes)) < 0) {
        *e = err(QM_NOT_FOUND, "The quotes catalogue of %s is not updated", instr);
        return -1;
    }
    if (!n) return S_NOQUOTES;
    *y0 = start ? year_of(start) : years[0];
    *y1 = end ? year_of(end) : years[n - 1];
    if (*y1 < years[0] || *y0 > years[n - 1] || *y0 > *y1) return S_OUT_OF_RANGE;
    for (i = 0; i < n; i++)
        if (years[i] >= *y0 && years[i] <= *y1 && !cached(m, instr, years[i])) { miss[k++] = years[i]; a += sizes[i]; }
    *nmiss = k;
    if (amount) *amount = a;
    return k ? S_REQUIRED : S_PREPARED;
}

/* ---- the tasks' work ---- */
static qm_error *load_instruments(qm_t *m)
{
    char p[PATH_MAX], l[512];
    qm_instrs r = { 0, NULL };
    qm_instr i;
    FILE *f;
    snprintf(p, sizeof p, "%s/instruments.csv", m->server);
    if (!(f = fopen(p, "r"))) return err(QM_SERVER_ERROR, "Cannot connect to the quotes server %s:%d", m->server, m->port);
    while (fgets(l, sizeof l, f)) {
        memset(&i, 0, sizeof i);
        if (sscanf(l, "%31[^,],%15[^,],%d,%lf,%d,%d,%d", i.name, i.currency, &i.precision, &i.pointSize, &i.type,
                   &i.baseUnit, &i.multiplier) != 7) continue;
        server_path(p, m, i.name);
        file_range(p, &i.oldest, &i.latest);
        r.items = realloc(r.items, (r.n + 1) * sizeof i);
        r.items[r.n++] = i;
    }
    fclose(f);
    pthread_mutex_lock(&m->mu);
    free(m->instrs.items);
    m->instrs = r;
    m->instrsUpdated = 1;
    pthread_mutex_unlock(&m->mu);
    return NULL;
}

static qm_error *update_catalog(qm_t *m, qm_task *t)
{
    char p[PATH_MAX], l[512];
    int years[MAXY], n = 0, y;
    long sizes[MAXY];
    double b[10];
    FILE *f;
    server_path(p, m, t->instr);
    if (!(f = fopen(p, "r"))) return err(QM_NOT_FOUND, "No quotes of %s on the server", t->instr);
    while (fgets(l, sizeof l, f)) {
        if (!parse_bar(l, b)) continue;
        y = year_of(b[0]);
        if (!n || years[n - 1] != y) { if (n == MAXY) break; years[n] = y; sizes[n++] = 0; }
        sizes[n - 1] += strlen(l);
    }
    fclose(f);
    cache_path(p, m, t->instr, "");
    mkdirs(p);
    cache_path(p, m, t->instr, "catalog.txt");
    if (!(f = fopen(p, "w"))) return err(QM_CACHE_CORRUPTED, "Cannot write %s", p);
    for (y = 0; y < n; y++) fprintf(f, "%d %ld\n", years[y], sizes[y]);
    fclose(f);
    return NULL;
}

static qm_error *load_year(qm_t *m, const char *instr, int year)
{
    char p[PATH_MAX], q[PATH_MAX + 8], l[512];
    double b[10];
    FILE *f, *o;
    server_path(p, m, instr);
    if (!(f = fopen(p, "r"))) return err(QM_LOADER_ERROR, "Cannot load %d quotes of %s", year, instr);
    year_path(p, m, instr, year);
    snprintf(q, sizeof q, "%s.part", p);
    if (!(o = fopen(q, "w"))) { fclose(f); return err(QM_CACHE_CORRUPTED, "Cannot write %s", q); }
    while (fgets(l, sizeof l, f)) if (parse_bar(l, b) && year_of(b[0]) == year) fputs(l, o);
    fclose(f);
    fclose(o);
    rename(q, p);
    return NULL;
}

static qm_error *remove_year(qm_t *m, const char *instr, int year)
{
    char p[PATH_MAX];
    year_path(p, m, instr, year);
    return unlink(p) ? err(QM_NOT_FOUND, "No %d quotes of %s in the cache", year, instr) : NULL;
}

/* bars of the task's period from the cached minutes: [0] date, [1-8] bid and ask prices, [9] volume, [10-11] last minute */
static void receive(qm_t *m, qm_task *t)
{
    char p[PATH_MAX], l[512];
    int unit, len, y0 = 1, y1 = 0, y, miss[MAXY], nmiss, n = 0, cap = 0, i, lo, hi;
    long long cur = LLONG_MIN, s, st, en, le;
    double b[10], (*c)[12] = NULL;
    qm_error *e = NULL;
    FILE *f;
    if (!CandlePeriod_parsePeriod(t->tf, &unit, &len) || unit == U_TICK) e = err(QM_BAD_ARGUMENT, "Bad timeframe %s", t->tf);
    else if (needed(m, t->instr, t->start, t->end, &y0, &y1, miss, &nmiss, NULL, &e) == S_REQUIRED)
        e = err(QM_NOT_FOUND, "The quotes of %s are not prepared", t->instr);
    if (e) { ((cb_err) t->cb.f[1])(t, e); QuotesManagerError_release(e); return; }
    for (y = t->count > 0 && y1 ? 1900 : y0; y <= y1; y++) {
        year_path(p, m, t->instr, y);
        if (!(f = fopen(p, "r"))) continue;
        while (fgets(l, sizeof l, f)) {
            if (!parse_bar(l, b)) continue;
            s = secs(b[0]);
            if (weekend(s, m->dayOff, &le)) { if (m->mode == W_HIDE) continue; if (m->mode == W_MERGE) s = le + 2 * DAY; }
            candle(s, unit, len, m->dayOff, m->weekOff, &st, &en);
            if (st != cur) {
                if (n == cap) c = realloc(c, (cap = cap ? 2 * cap : 256) * sizeof *c);
                memcpy(c[n], b, sizeof b);
                c[n++][0] = ole(cur = st);
            } else {
                double *k = c[n - 1];
                k[2] = fmax(k[2], b[2]); k[3] = fmin(k[3], b[3]); k[4] = b[4];
                k[6] = fmax(k[6], b[6]); k[7] = fmin(k[7], b[7]); k[8] = b[8]; k[9] += b[9];
            }
            c[n - 1][10] = b[0]; c[n - 1][11] = b[9];
        }
        fclose(f);
    }
    for (hi = n; hi > 0 && t->end && c[hi - 1][0] > t->end; hi--) ;
    for (lo = 0; lo < hi && t->start && c[lo][0] < t->start; lo++) ;
    if (t->count > 0 && (!t->start || hi - lo < t->count)) lo = hi > t->count ? hi - t->count : 0;
    for (i = lo; i < hi; i++) {
        if (t->cancelled) { ((cb_task) t->cb.f[3])(t); free(c); return; }
        ((cb_next) t->cb.f[0])(t, c[i][0], c[i][1], c[i][2], c[i][3], c[i][4], c[i][9], c[i][5], c[i][6], c[i][7], c[i][8], c[i][9]);
    }
    ((cb_done) t->cb.f[2])(t, hi > lo ? c[hi - 1][10] : 0, hi > lo ? c[hi - 1][11] : 0);
    free(c);
}

static void run(qm_t *m, qm_task *t)
{
    qm_error *e = NULL;
    int i;
    if (t->cancelled) { ((cb_task) t->cb.f[t->type == T_RECEIVE ? 3 : 2])(t); return; }
    switch (t->type) {
    case T_INSTRUMENTS: case T_CATALOG:
        e = t->type == T_INSTRUMENTS ? load_instruments(m) : update_catalog(m, t);
        if (e) ((cb_err) t->cb.f[0])(t, e); else ((cb_task) t->cb.f[1])(t);
        break;
    case T_PREPARE: case T_REMOVE:
        for (i = 0; i < t->n; i++) {
            if (t->cancelled) { ((cb_task) t->cb.f[2])(t); return; }
            e = t->type == T_PREPARE ? load_year(m, t->instr, t->years[i]) : remove_year(m, t->instr, t->years[i]);
            ((cb_err) t->cb.f[0])(t, e);
            QuotesManagerError_release(e);
            e = NULL;
        }
        ((cb_task) t->cb.f[1])(t);
        break;
    case T_RECEIVE: receive(m, t); break;
    }
    QuotesManagerError_release(e);
}

static void task_unref(void *p) { qm_task *t = p; if (t && __atomic_sub_fetch(&t->refs, 1, __ATOMIC_ACQ_REL) == 0) free(t); }

static void *worker(void *p)
{
    qm_t *m = p;
    qm_task *t;
    uselocale(c_locale);
    pthread_mutex_lock(&m->mu);
    for (;;) {
        while (!m->head && !m->stop) pthread_cond_wait(&m->cv, &m->mu);
        if (m->stop) break;
        t = m->head;
        if (!(m->head = t->next)) m->tail = NULL;
        pthread_mutex_unlock(&m->mu);
        run(m, t);
        task_unref(t);
        pthread_mutex_lock(&m->mu);
    }
    while ((t = m->head)) { m->head = t->next; task_unref(t); }
    pthread_mutex_unlock(&m->mu);
    free(m->instrs.items); free(m->server); free(m->data); free(m);
    return NULL;
}

/* ---- the manager ---- */
API void *QuotesManagerFactory_createManager(const char *host, int port, const char *dataPath, void **outError, int dayOff, int weekOff)
{
    qm_t *m;
    pthread_t th;
    if (!host || !*host || !dataPath || !*dataPath) return fail(outError, err(QM_BAD_ARGUMENT, "The host and the data path are required"));
    if (!c_locale) c_locale = newlocale(LC_ALL_MASK, "C", (locale_t) 0);
    mkdirs(dataPath);
    if (access(dataPath, W_OK)) return fail(outError, err(QM_OTHER, "Cannot write into the data folder %s", dataPath));
    m = calloc(1, sizeof *m);
    m->refs = 1; m->port = port; m->dayOff = dayOff; m->weekOff = weekOff;
    m->server = strdup(host); m->data = strdup(dataPath);
    pthread_mutex_init(&m->mu, NULL);
    pthread_cond_init(&m->cv, NULL);
    pthread_create(&th, NULL, worker, m);
    pthread_detach(th);
    return m;
}
API void QuotesManagerFactory_setProxy(const char *host, int port, const char *user, const char *password)
{
    snprintf(proxy, sizeof proxy, "%s@%s:%d", user, host, port);   /* kept; the server here is a folder */
}
API void *QuotesManager_addRef(void *p) { qm_t *m = p; pthread_mutex_lock(&m->mu); m->refs++; pthread_mutex_unlock(&m->mu); return m; }
API void QuotesManager_release(void *p)
{
    qm_t *m = p;
    pthread_mutex_lock(&m->mu);
    if (--m->refs == 0) { m->stop = 1; pthread_cond_signal(&m->cv); }
    pthread_mutex_unlock(&m->mu);
}
API int QuotesManager_areInstrumentsUpdated(qm_t *m, void **outError) { return m->instrsUpdated; }
API int QuotesManager_isQuotesCatalogUpdated(qm_t *m, const char *instr, const char *tf, void **outError)
{
    int years[MAXY];
    long sizes[MAXY];
    return tf && !strcmp(tf, "m1") && catalog(m, instr, years, sizes) >= 0;
}
static double cache_end(qm_t *m, const char *instr, int latest)
{
    char p[PATH_MAX];
    struct dirent *d;
    DIR *dir;
    int y = 0, v;
    double first, last;
    cache_path(p, m, instr, "");
    if (!(dir = opendir(p))) return 0;
    while ((d = readdir(dir))) if ((v = atoi(d->d_name)) > 0 && strstr(d->d_name, ".csv") && !strstr(d->d_name, ".part")
                                   && (!y || (latest ? v > y : v < y))) y = v;
    closedir(dir);
    if (!y) return 0;
    year_path(p, m, instr, y);
    file_range(p, &first, &last);
    return latest ? last : first;
}
API double QuotesManager_getOldestQuoteDate(qm_t *m, const char *instr, const char *tf, void **outError) { return cache_end(m, instr, 0); }
API double QuotesManager_getLatestQuoteDate(qm_t *m, const char *instr, const char *tf, void **outError) { return cache_end(m, instr, 1); }

static int check_tf(const char *tf, void **outError)
{
    int u, l;
    if (tf && CandlePeriod_parsePeriod(tf, &u, &l)) return 1;
    fail(outError, err(QM_BAD_ARGUMENT, "Bad timeframe %s", tf ? tf : ""));
    return 0;
}
API int QuotesManager_areQuotesPreparedStatus(qm_t *m, const char *instr, double start, double end, int count, const char *tf,
                                              int *amount, void **outError)
{
    int y0, y1, miss[MAXY], n, s;
    qm_error *e = NULL;
    if (!check_tf(tf, outError)) return S_NOQUOTES;
    *amount = 0;
    if ((s = needed(m, instr, start, end, &y0, &y1, miss, &n, amount, &e)) < 0) { fail(outError, e); return S_NOQUOTES; }
    return s;
}
API int QuotesManager_areQuotesPreparedBool(qm_t *m, const char *instr, double start, double end, int count, const char *tf, void **outError)
{
    int amount;
    return QuotesManager_areQuotesPreparedStatus(m, instr, start, end, count, tf, &amount, outError) == S_PREPARED;
}

static qm_task *task_new(int type, void *cb, const char *instr, const char *tf, double start, double end, int count)
{
    qm_task *t = calloc(1, sizeof *t);
    t->type = type; t->refs = 1; t->cb = *(qm_cb *) cb;
    snprintf(t->instr, sizeof t->instr, "%s", instr ? instr : "");
    snprintf(t->tf, sizeof t->tf, "%s", tf ? tf : "");
    t->start = start; t->end = end; t->count = count;
    return t;
}
API void *QuotesManager_createUpdateInstrumentsTask(qm_t *m, void *cb, void **outError) { return task_new(T_INSTRUMENTS, cb, NULL, NULL, 0, 0, 0); }
API void *QuotesManager_createUpdateQuotesCatalogTask(void *m, const char *instr, const char *tf, void *cb, void **outError)
{
    if (!instr || !*instr || !tf || strcmp(tf, "m1")) return fail(outError, err(QM_BAD_ARGUMENT, "%s is not a base timeframe", tf ? tf : ""));
    return task_new(T_CATALOG, cb, instr, tf, 0, 0, 0);
}
API void *QuotesManager_createPrepareQuotesTask(void *p, const char *instr, double start, double end, int count, const char *tf, void *cb, void **outError)
{
    int y0, y1, n = 0;
    qm_error *e = NULL;
    qm_task *t;
    if (!check_tf(tf, outError)) return NULL;
    t = task_new(T_PREPARE, cb, instr, tf, start, end, count);
    if (needed(p, instr, start, end, &y0, &y1, t->years, &n, NULL, &e) < 0) { free(t); return fail(outError, e); }
    t->n = n;
    return t;
}
API void *QuotesManager_createReceiveBarQuotesTask(void *m, const char *instr, double start, double end, int count, const char *tf, void *cb, void **outError)
{
    return check_tf(tf, outError) ? task_new(T_RECEIVE, cb, instr, tf, start, end, count) : NULL;
}
API void *QuotesManager_createRemoveQuotesTask(qm_t *m, const char *instr, const char *tf, void *cb, void **outError)
{
    return task_new(T_REMOVE, cb, instr, tf, 0, 0, 0);
}
API int QuotesManager_executeTask(void *p, void *task, void **outError)
{
    qm_t *m = p;
    qm_task *t = task;
    pthread_mutex_lock(&m->mu);
    if (t->queued) { pthread_mutex_unlock(&m->mu); fail(outError, err(QM_BAD_ARGUMENT, "The task was executed already")); return 0; }
    t->queued = 1;
    __atomic_add_fetch(&t->refs, 1, __ATOMIC_ACQ_REL);
    if (m->tail) m->tail->next = t; else m->head = t;
    m->tail = t;
    pthread_cond_signal(&m->cv);
    pthread_mutex_unlock(&m->mu);
    return 1;
}
API void QuotesManager_cancelTask(void *m, void *t) { ((qm_task *) t)->cancelled = 1; }

API qm_instrs *QuotesManager_getInstruments(qm_t *m, void **outError)
{
    qm_instrs *r = NULL;
    pthread_mutex_lock(&m->mu);
    if (m->instrsUpdated) {
        r = malloc(sizeof *r);
        r->n = m->instrs.n;
        r->items = malloc((r->n + 1) * sizeof *r->items);
        memcpy(r->items, m->instrs.items, r->n * sizeof *r->items);
    }
    pthread_mutex_unlock(&m->mu);
    return r ? r : fail(outError, err(QM_OTHER, "The instruments are not updated"));
}
API int QuotesManagerInstruments_size(qm_instrs *r) { return r->n; }
API qm_instr *QuotesManagerInstruments_get(qm_instrs *r, int i) { qm_instr *c = malloc(sizeof *c); *c = r->items[i]; return c; }
API void QuotesManagerInstruments_release(qm_instrs *r) { free(r->items); free(r); }
API void QuotesManagerInstrument_release(qm_instr *i) { free(i); }
API const char *QuotesManagerInstrument_getName(qm_instr *i) { return i->name; }
API const char *QuotesManagerInstrument_getContractCurrency(qm_instr *i) { return i->currency; }
API int QuotesManagerInstrument_getPrecision(qm_instr *i) { return i->precision; }
API double QuotesManagerInstrument_getPointSize(qm_instr *i) { return i->pointSize; }
API int QuotesManagerInstrument_getInstrumentType(qm_instr *i) { return i->type; }
API int QuotesManagerInstrument_getBaseUnitSize(qm_instr *i) { return i->baseUnit; }
API int QuotesManagerInstrument_getContractMultiplier(qm_instr *i) { return i->multiplier; }
API double QuotesManagerInstrument_getOldestQuoteDate(qm_instr *i) { return i->oldest; }
API double QuotesManagerInstrument_getLatestQuoteDate(qm_instr *i) { return i->latest; }

static const char *base_items[] = { "m1" };
static qm_tfs base_tfs = { 1, base_items };
API qm_tfs *QuotesManager_getBaseTimeframes(qm_t *m) { return &base_tfs; }
API int QuotesManagerBaseTimeframes_size(qm_tfs *b) { return b->n; }
API const char *QuotesManagerBaseTimeframes_get(qm_tfs *b, int i) { return b->items[i]; }
API void QuotesManagerBaseTimeframes_release(qm_tfs *b) { }   /* one static list */

API long long QuotesManager_getDataSize(qm_t *m, const char *instr, const char *tf, int year, void **outError)
{
    char p[PATH_MAX];
    struct stat st;
    year_path(p, m, instr, year);
    return stat(p, &st) ? 0 : st.st_size;
}
API int QuotesManager_getWeekendCandleMode(qm_t *m) { return m->mode; }
API void QuotesManager_setWeekendCandleMode(qm_t *m, int mode) { m->mode = mode; }

/* ---- tasks and callbacks ---- */
static void *cb_new(void *a, void *b, void *c, void *d) { qm_cb *cb = malloc(sizeof *cb); cb->f[0] = a; cb->f[1] = b; cb->f[2] = c; cb->f[3] = d; return cb; }
API void *UpdateInstrumentsCallback_create(void *failed, void *completed, void *canceled) { return cb_new(failed, completed, canceled, NULL); }
API void *UpdateQuotesCatalogCallback_create(void *failed, void *completed, void *canceled) { return cb_new(failed, completed, canceled, NULL); }
API void *PrepareQuotesCallback_create(void *update, void *completed, void *canceled) { return cb_new(update, completed, canceled, NULL); }
API void *RemoveQuotesCallback_create(void *update, void *completed, void *canceled) { return cb_new(update, completed, canceled, NULL); }
API void *ReceiveBarQuotesCallback_create(void *next, void *failed, void *completed, void *canceled) { return cb_new(next, failed, completed, canceled); }
API void UpdateInstrumentsCallback_release(void *cb) { free(cb); }
API void UpdateQuotesCatalogCallback_release(void *cb) { free(cb); }
API void PrepareQuotesCallback_release(void *cb) { free(cb); }
API void RemoveQuotesCallback_release(void *cb) { free(cb); }
API void ReceiveBarQuotesCallback_release(void *cb) { free(cb); }
API void UpdateInstrumentsTask_release(void *t) { task_unref(t); }
API void UpdateQuotesCatalogTask_release(void *t) { task_unref(t); }
API void PrepareQuotesTask_release(void *t) { task_unref(t); }
API void ReceiveBarQuotesTask_release(void *t) { task_unref(t); }
API void RemoveQuotesTask_release(void *t) { task_unref(t); }
API int PrepareQuotesTask_getTotalSubtasks(qm_task *t) { return t->n; }
API void RemoveQuotesTask_addYear(qm_task *t, int year) { if (!t->queued && t->n < MAXY) t->years[t->n++] = year; }
API int RemoveQuotesTask_getYear(qm_task *t, int i) { return i >= 0 && i < t->n ? t->years[i] : 0; }
API int RemoveQuotesTask_getYearsCount(qm_task *t) { return t->n; }
API int RemoveQuotesTask_getTotalSubtasks(qm_task *t) { return t->n; }
