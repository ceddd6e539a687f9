/* Stand-in for the native solver engine EESolver.dll: solvers attached to tables, back test, expert and portfolio summary. */
/*
 * Solvers attached to a table (server, database, table, bar period) live while the library is loaded; ids count
 * from 1. The solver table has one column per line of each attached solver, in the order they were added, and
 * one row per bar (the bars of eedata.c); it is computed from the table's bars on every call, so it follows
 * the data. Indicators and predictors work on the closes; strategies on the closes and the first predictor's
 * column ("Trade Script" on the bars), giving signals 1 long entry, -1 long exit, 2 short entry, -2 short exit.
 * Back test: the first strategy's signals traded over the bars (solvers.c); the texts are laid out as the
 * Studio's trade and performance forms read them: three title lines, then fixed-width rows.
 * Expert: a thread back tests each predictor with the table's strategy ("Safe Balance" if it has none) and
 * keeps the most profitable; status as Native.cs gives it (1 running, 0 none running, -1 the last run failed),
 * progress as a fraction (0 to 1).
 * Portfolio summary: a tab-separated header and a row per named table that has solvers (any server and
 * database when none is given): Symbol, Strategy, Period (seconds), Time (OLE date of the last bar), Trades,
 * Total Profit, Open Profit, Signal (-2..2, the last bar's). Rows are computed from the bars at each call, so
 * the refresh asked without a buffer has nothing to do but find the tables.
 */
#define _GNU_SOURCE
#include "eesolver.h"
#include <locale.h>
#include <math.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

EE_API int OpenTable(const char *s, const char *d, const char *t);
EE_API int EENumBars(const char *s, const char *d, const char *t, int period, double begin, double end);
EE_API int EEGetSolverProperties(const char *name, sv_props *p);

typedef struct { int id; const sv_def *def; sv_pairs own; } attached;

typedef struct session {
    char s[EE_NAMELEN], d[EE_NAMELEN], t[EE_NAMELEN];
    int period, nsol;
    attached *sol;
    char msg[SV_ERRLEN];
    pthread_t th;                       /* the expert */
    int started;
    volatile int status, stop;
    volatile double progress;
    const sv_def *xstrategy;
    sv_pairs xown;
    char best[256];
    struct session *next;
} session;

/* 006 BackTest.cs */
typedef struct { double Profit, dBeginDate, dEndDate; int iBeginJul, iEndJul, iReportType; } sv_backtest_opts;

static session *sessions;
static int nextid = 1;
static pthread_mutex_t tl = PTHREAD_MUTEX_INITIALIZER;

static locale_t cloc(void)
{
    static locale_t c;
    if (!c)
        c = newlocale(LC_ALL_MASK, "C", (locale_t)0);
    return c;
}

static const char *str(const char *s) { return s ? s : ""; }

static session *get(const char *s, const char *d, const char *t, int period)
{
    session *ss;
    for (ss = sessions; ss; ss = ss->next)
        if (!strcmp(ss->s, str(s)) && !strcmp(ss->d, str(d)) && !strcmp(ss->t, str(t)) && ss->period == period)
            return ss;
    ss = calloc(1, sizeof *ss);
    snprintf(ss->s, EE_NAMELEN, "%s", str(s));
    snprintf(ss->d, EE_NAMELEN, "%s", str(d));
    snprintf(ss->t, EE_NAMELEN, "%s", str(t));
    ss->period = period;
    ss->next = sessions;
    return sessions = ss;
}

static attached *solver(session *ss, int id)
{
    int i;
    for (i = 0; i < ss->nsol; i++)
        if (ss->sol[i].id == id)
            return ss->sol + i;
    return NULL;
}

/* the table's bars; -1 if there is no table */
static int load(const session *ss, sv_bars *b)
{
    ee_table tb;
    double *raw, **col[] = {&b->date, &b->close, &b->high, &b->low, &b->open, &b->volume};
    int i, k;
    memset(b, 0, sizeof *b);
    if (!ee_load(ss->s, ss->d, ss->t, &tb))
        return -1;
    b->n = ee_bars(&tb, ss->period, &raw);
    ee_free(&tb);
    for (k = 0; k < 6; k++) {
        *col[k] = malloc((b->n + 1) * sizeof(double));
        for (i = 0; i < b->n; i++)
            (*col[k])[i] = raw[6 * i + k];
    }
    free(raw);
    return b->n;
}

static void unload(sv_bars *b)
{
    free(b->date), free(b->close), free(b->high), free(b->low), free(b->open), free(b->volume);
}

static int numcols(const session *ss)
{
    int i, n = 0;
    for (i = 0; i < ss->nsol; i++)
        n += ss->sol[i].def->nlines;
    return n;
}

static const attached *first(const session *ss, int type)
{
    int i;
    for (i = 0; i < ss->nsol; i++)
        if (ss->sol[i].def->type == type)
            return ss->sol + i;
    return NULL;
}

static int offset(const session *ss, const attached *a)
{
    int i, n = 0;
    for (i = 0; ss->sol + i != a; i++)
        n += ss->sol[i].def->nlines;
    return n;
}

/* the solver table: numcols x b->n, column after column; 1 if every solver computed, else the errors in msg */
static int columns(const session *ss, const sv_bars *b, double **cols, char *msg)
{
    const attached *st = first(ss, ST_STRATEGY);
    sv_ctx sc = {st ? st->def : NULL, NULL, st ? &st->own : NULL};
    const double *fc = NULL;
    int i, k, pass, ok = 1, n = numcols(ss) * b->n;
    *cols = malloc((n + 1) * sizeof(double));
    for (k = 0; k < n; k++)
        (*cols)[k] = NAN;
    *msg = 0;
    for (pass = 0; pass < 2; pass++)
        for (i = 0; i < ss->nsol; i++) {
            const attached *a = ss->sol + i;
            sv_ctx c = {a->def, NULL, &a->own};
            double *out = *cols + offset(ss, a) * b->n, profit;
            char err[SV_ERRLEN] = "";
            int r;
            if ((a->def->type == ST_STRATEGY) != pass)
                continue;
            if (pass)
                for (k = 0; k < b->n; k++)
                    out[k] = 0;
            if (a->def->kind & 2 && st)
                r = sv_best(b, &sc, out, NULL, NULL, NULL, &profit, err) != NULL;
            else
                r = a->def->column(&c, b, fc, out, err);
            if (r && !fc && a->def->type == ST_PREDICTOR)
                fc = out;
            if (!r)
                snprintf(msg + strlen(msg), SV_ERRLEN - strlen(msg), "%s%s", *msg ? "\n" : "", err);
            ok &= r;
        }
    return ok;
}

/* bars and solver table of a session, under the lock; -1 if there is no table */
static int table(session *ss, sv_bars *b, double **cols, int *ok)
{
    char msg[SV_ERRLEN];
    int n = load(ss, b);
    *cols = NULL;
    if (n < 0) {
        snprintf(ss->msg, SV_ERRLEN, "No table %s in %s/%s", ss->t, ss->s, ss->d);
        return -1;
    }
    *ok = columns(ss, b, cols, msg);
    snprintf(ss->msg, SV_ERRLEN, "%s", msg);
    return n;
}

/* engine */

EE_API int EESolverInit(const char *db, const char *user, const char *pass) { return 1; }

EE_API int EESolverStop(const char *s, const char *d, const char *t, int period);

EE_API int EESolverFree(void)
{
    session *ss;
    for (ss = sessions; ss; ss = ss->next)
        EESolverStop(ss->s, ss->d, ss->t, ss->period);
    pthread_mutex_lock(&tl);
    while ((ss = sessions)) {
        sessions = ss->next;
        while (ss->nsol-- > 0)
            sv_free_pairs(&ss->sol[ss->nsol].own);
        sv_free_pairs(&ss->xown);
        free(ss->sol);
        free(ss);
    }
    pthread_mutex_unlock(&tl);
    return 1;
}

/* attached solvers */

EE_API int EESolvers(const char *s, const char *d, const char *t, int period, int type, int *ids, int max)
{
    session *ss;
    int i, n = 0;
    if (!OpenTable(s, d, t))
        return -1;
    pthread_mutex_lock(&tl);
    ss = get(s, d, t, period);
    for (i = 0; i < ss->nsol; i++)
        if (type <= 0 || ss->sol[i].def->type == type) {
            if (ids && n < max)
                ids[n] = ss->sol[i].id;
            n++;
        }
    pthread_mutex_unlock(&tl);
    return n;
}

EE_API int EESolversClear(const char *s, const char *d, const char *t, int period)
{
    session *ss;
    pthread_mutex_lock(&tl);
    ss = get(s, d, t, period);
    while (ss->nsol > 0)
        sv_free_pairs(&ss->sol[--ss->nsol].own);
    pthread_mutex_unlock(&tl);
    return 1;
}

/* returns the new solver's id, 0 if the solver or table is unknown */
EE_API int EESolverAdd(const char *s, const char *d, const char *t, int period, const char *name)
{
    const sv_def *def = sv_find(name);
    session *ss;
    int id;
    if (!def || !OpenTable(s, d, t))
        return 0;
    pthread_mutex_lock(&tl);
    ss = get(s, d, t, period);
    ss->sol = realloc(ss->sol, (ss->nsol + 1) * sizeof(attached));
    memset(ss->sol + ss->nsol, 0, sizeof(attached));
    ss->sol[ss->nsol].def = def;
    id = ss->sol[ss->nsol++].id = nextid++;
    pthread_mutex_unlock(&tl);
    return id;
}

EE_API int EESolverRemove(const char *s, const char *d, const char *t, int period, int id)
{
    session *ss;
    attached *a;
    pthread_mutex_lock(&tl);
    ss = get(s, d, t, period);
    if ((a = solver(ss, id))) {
        sv_free_pairs(&a->own);
        memmove(a, a + 1, (ss->sol + --ss->nsol - a) * sizeof(attached));
    }
    pthread_mutex_unlock(&tl);
    return a != NULL;
}

EE_API int EESolverGetProps(const char *s, const char *d, const char *t, int period, int id, sv_props *p)
{
    attached *a;
    int r;
    pthread_mutex_lock(&tl);
    a = solver(get(s, d, t, period), id);
    r = a && EEGetSolverProperties(a->def->name, p);
    if (r)
        p->ID = id;
    pthread_mutex_unlock(&tl);
    return r;
}

static int known(const sv_def *def, const char *setting)
{
    int i;
    for (i = 0; setting && i < def->nsettings; i++)
        if (!strcmp(def->settings[i].name, setting))
            return 1;
    return 0;
}

EE_API int EESolverGetSetting(const char *s, const char *d, const char *t, int period, int id, const char *setting, char *buf, int max)
{
    attached *a;
    int r;
    pthread_mutex_lock(&tl);
    a = solver(get(s, d, t, period), id);
    if ((r = a && known(a->def, setting) && buf && max > 0)) {
        sv_ctx c = {a->def, NULL, &a->own};
        snprintf(buf, max, "%s", sv_get(&c, setting));
    }
    pthread_mutex_unlock(&tl);
    return r;
}

EE_API int EESolverSetSetting(const char *s, const char *d, const char *t, int period, int id, const char *setting, const char *value)
{
    attached *a;
    int r;
    pthread_mutex_lock(&tl);
    a = solver(get(s, d, t, period), id);
    if ((r = a && known(a->def, setting)))
        sv_set(&a->own, setting, value);
    pthread_mutex_unlock(&tl);
    return r;
}

/* solver table */

EE_API int EESolverNumColumns(const char *s, const char *d, const char *t, int period)
{
    int n;
    if (!OpenTable(s, d, t))
        return -1;
    pthread_mutex_lock(&tl);
    n = numcols(get(s, d, t, period));
    pthread_mutex_unlock(&tl);
    return n;
}

EE_API int EESolverColumnList(const char *s, const char *d, const char *t, int period, int id, int *cols, int max)
{
    session *ss;
    attached *a;
    int k, n = 0;
    pthread_mutex_lock(&tl);
    ss = get(s, d, t, period);
    if ((a = solver(ss, id)))
        for (k = 0; k < a->def->nlines; k++)
            if (cols && n < max)
                cols[n++] = offset(ss, a) + k;
    pthread_mutex_unlock(&tl);
    return n;
}

EE_API int EESolverNumRows(const char *s, const char *d, const char *t, int period, double begin, double end)
{
    return EENumBars(s, d, t, period, begin, end);
}

/* the rows of the bars in range: their dates, then each column */
EE_API int EESolverGetData(const char *s, const char *d, const char *t, int period, double begin, double end, double *data, int max)
{
    session *ss;
    sv_bars b;
    double *cols;
    int i, j, k = 0, nr = 0, nc, ok, n;
    pthread_mutex_lock(&tl);
    ss = get(s, d, t, period);
    n = table(ss, &b, &cols, &ok);
    nc = numcols(ss);
    for (i = 0; i < n; i++)
        nr += ee_in_range(b.date[i], begin, end);
    for (i = 0; i < n; i++)
        if (ee_in_range(b.date[i], begin, end)) {
            for (j = 0; j <= nc; j++)
                if (k + j * nr < max)
                    data[k + j * nr] = j ? cols[(j - 1) * n + i] : b.date[i];
            k++;
        }
    pthread_mutex_unlock(&tl);
    free(cols);
    unload(&b);
    return n >= 0;
}

/* one row of the solver table: that of the bar at date, or the last (date NAN) */
static int row(const char *s, const char *d, const char *t, int period, double date, double *vals, int max)
{
    session *ss;
    sv_bars b;
    double *cols;
    int i, j, nc, ok, n;
    pthread_mutex_lock(&tl);
    ss = get(s, d, t, period);
    n = table(ss, &b, &cols, &ok);
    nc = numcols(ss);
    for (i = isnan(date) ? n - 1 : 0; !isnan(date) && i < n && fabs(b.date[i] - date) >= 1e-8; i++)
        ;
    for (j = 0; i >= 0 && i < n && j < nc && j < max; j++)
        vals[j] = cols[j * n + i];
    pthread_mutex_unlock(&tl);
    free(cols);
    unload(&b);
    return i >= 0 && i < n;
}

EE_API int EESolverGetRow(const char *s, const char *d, const char *t, int period, double date, double *vals, int max)
{
    return row(s, d, t, period, date, vals, max);
}

EE_API int EESolverGetLastRow(const char *s, const char *d, const char *t, int period, double *vals, int max)
{
    return row(s, d, t, period, NAN, vals, max);
}

/* recomputes the solver table; 0 with the errors in the message when a solver fails */
EE_API int EESolverCalculate(const char *s, const char *d, const char *t, int period)
{
    sv_bars b;
    double *cols;
    int ok = 0, n;
    pthread_mutex_lock(&tl);
    n = table(get(s, d, t, period), &b, &cols, &ok);
    pthread_mutex_unlock(&tl);
    free(cols);
    unload(&b);
    return n >= 0 && ok;
}

EE_API int EESolverMessage(const char *s, const char *d, const char *t, int period, char *buf, int max)
{
    int n;
    pthread_mutex_lock(&tl);
    n = snprintf(buf, max > 0 ? max : 0, "%s", get(s, d, t, period)->msg);
    pthread_mutex_unlock(&tl);
    return n;
}

/* back test */

static void when(double ole, char *out)
{
    time_t sec = (time_t)llround((ole - 25569.0) * 86400.0);
    struct tm tm;
    gmtime_r(&sec, &tm);
    strftime(out, 32, "%Y-%m-%d %H:%M:%S", &tm);
}

/* net, gross profit, gross loss, trades, winners, losers, largest win, largest loss of the trades of a direction (0 all) */
static void stats(const sv_test *t, int dir, double *v)
{
    int i;
    memset(v, 0, 8 * sizeof(double));
    for (i = 0; i < t->ntrades; i++) {
        double p = t->trades[i].xcap - t->trades[i].ecap;
        if (dir && t->trades[i].dir != dir)
            continue;
        v[0] += p, v[3]++;
        if (p > 0)
            v[1] += p, v[4]++, v[6] = fmax(v[6], p);
        else
            v[2] += p, v[5]++, v[7] = fmin(v[7], p);
    }
}

static void reports(const session *ss, const char *strategy, const sv_test *t, FILE *tr, FILE *sum, FILE *st)
{
    static const char *items[] = {"Total Net Profit", "Gross Profit", "Gross Loss", "Total Number of Trades", "Winning Trades",
                                  "Losing Trades", "Largest Winning Trade", "Largest Losing Trade", "Percent Profitable", "Average Trade"};
    double v[3][10];
    char a[32], b[32], price[32];
    int i, k;
    fprintf(tr, "Trades of %s (%s)\n%7s  %21s%21s%12s %-15s%15s%15s%15s%10s%10s\n", ss->t, strategy, "N", "Entry date/time", "Exit date/time",
            "Quantity", "Entry Price", "Entry Capital", "Exit Price", "Exit Capital", "Type", "Profit(%)");
    for (i = 0; i < 144; i++)
        fputc('-', tr);
    for (i = 0; i < t->ntrades; i++) {
        const sv_trade *x = t->trades + i;
        when(x->edate, a);
        when(x->xdate, b);
        snprintf(price, sizeof price, "%.6g", x->eprice);
        fprintf(tr, "\n%7d  %21s%21s%12.6g %-15s%15.2f%15.6g%15.2f%10s%10.2f", i + 1, a, b, x->qty, price, x->ecap, x->xprice, x->xcap,
                x->dir > 0 ? "Long" : "Short", 100 * (x->xcap - x->ecap) / x->ecap);
    }
    for (k = 0; k < 3; k++) {
        stats(t, k == 0 ? 1 : k == 1 ? -1 : 0, v[k]);
        v[k][8] = v[k][3] ? 100 * v[k][4] / v[k][3] : 0;
        v[k][9] = v[k][3] ? v[k][0] / v[k][3] : 0;
    }
    fprintf(sum, "Performance of %s (%s)\n%-33s%15s%16s%16s\n", ss->t, strategy, "", "Long Trades", "Short Trades", "All Trades");
    fprintf(st, "<html><head><title>Back test of %s</title></head><body>\n<h2>Back test of %s (%s)</h2>\n"
                "<table border=\"1\">\n<tr><th></th><th>Long Trades</th><th>Short Trades</th><th>All Trades</th></tr>\n", ss->t, ss->t, strategy);
    for (i = 0; i < 80; i++)
        fputc('=', sum);
    for (i = 0; i < 10; i++) {
        const char *f = i >= 3 && i <= 5 ? "%.0f" : "%.2f";
        char cell[3][32];
        for (k = 0; k < 3; k++)
            snprintf(cell[k], 32, f, v[k][i]);
        fprintf(sum, "\n%-33s%15s%16s%16s", items[i], cell[0], cell[1], cell[2]);
        fprintf(st, "<tr><td>%s</td><td>%s</td><td>%s</td><td>%s</td></tr>\n", items[i], cell[0], cell[1], cell[2]);
    }
    fprintf(st, "<tr><td>Open Position Profit</td><td colspan=\"3\">%.2f</td></tr>\n</table>\n</body></html>\n", t->openprofit);
}

/* trades the first strategy of the table over its bars in the interval of opts; fills opts->Profit and the texts */
EE_API int EESolverBackTest(const char *s, const char *d, const char *t, int period, sv_backtest_opts *opts, char *trades, int tlen,
                            char *summary, int slen, char *statistics, int stlen)
{
    session *ss;
    const attached *st;
    sv_bars b;
    sv_test test = {0};
    double *cols, begin = 0, end = 0;
    char *text[3] = {0};
    size_t len[3];
    FILE *f[3];
    int i, ok, n;
    locale_t old;
    if (opts) {
        begin = opts->dBeginDate > 0 ? opts->dBeginDate : opts->iBeginJul > 0 ? opts->iBeginJul - 2415019.0 : 0;
        end = opts->dEndDate > 0 ? opts->dEndDate : opts->iEndJul > 0 ? opts->iEndJul - 2415018.0 - 1e-9 : 0;
        opts->Profit = 0;
    }
    pthread_mutex_lock(&tl);
    ss = get(s, d, t, period);
    n = table(ss, &b, &cols, &ok);
    if (n >= 0 && !(st = first(ss, ST_STRATEGY))) {
        snprintf(ss->msg, SV_ERRLEN, "No strategy on %s to back test", ss->t);
        n = -1;
    }
    if (n >= 0) {
        sv_ctx c = {st->def, NULL, &st->own};
        sv_backtest(&c, &b, cols + offset(ss, st) * b.n, begin, end, &test);
        if (opts)
            opts->Profit = test.profit;
        old = uselocale(cloc());
        for (i = 0; i < 3; i++)
            f[i] = open_memstream(text + i, len + i);
        reports(ss, st->def->name, &test, f[0], f[1], f[2]);
        for (i = 0; i < 3; i++)
            fclose(f[i]);
        uselocale(old);
        if (trades && tlen > 0)
            snprintf(trades, tlen, "%s", text[0]);
        if (summary && slen > 0)
            snprintf(summary, slen, "%s", text[1]);
        if (statistics && stlen > 0)
            snprintf(statistics, stlen, "%s", text[2]);
    }
    pthread_mutex_unlock(&tl);
    for (i = 0; i < 3; i++)
        free(text[i]);
    sv_free_test(&test);
    free(cols);
    unload(&b);
    return n >= 0;
}

/* expert */

static void step(void *arg, const sv_def *p, int i, int n)
{
    session *ss = arg;
    pthread_mutex_lock(&tl);
    ss->progress = (double)i / n;
    snprintf(ss->msg, SV_ERRLEN, "Testing %s with %s (%d of %d)", p->name, ss->xstrategy->name, i + 1, n);
    pthread_mutex_unlock(&tl);
}

static void *expert(void *arg)
{
    session *ss = arg;
    sv_ctx sc = {ss->xstrategy, NULL, &ss->xown};
    const sv_def *best = NULL;
    sv_bars b;
    char err[SV_ERRLEN] = "";
    double profit = 0, *col;
    int n = load(ss, &b);
    col = malloc((b.n + 1) * sizeof(double));
    if (n > 0)
        best = sv_best(&b, &sc, col, &ss->stop, step, ss, &profit, err);
    else
        snprintf(err, sizeof err, "No bars in %s to test on", ss->t);
    pthread_mutex_lock(&tl);
    if (best) {
        snprintf(ss->best, sizeof ss->best, "%s", best->name);
        snprintf(ss->msg, SV_ERRLEN, "Best: %s with %s, profit %.2f", best->name, ss->xstrategy->name, profit);
    } else
        snprintf(ss->msg, SV_ERRLEN, "%s", err);
    ss->progress = 1;
    ss->status = best || ss->stop ? 0 : -1;
    pthread_mutex_unlock(&tl);
    free(col);
    unload(&b);
    return NULL;
}

/* without buffers, starts the expert on the table; with them, gives its best predictor and strategy once done */
EE_API int EESolverExpert(const char *s, const char *d, const char *t, int period, char *best, char *strategy, int max)
{
    session *ss;
    const attached *st;
    int r = 1, i;
    if (!best && !strategy) {
        if (!OpenTable(s, d, t))
            return 0;
        EESolverStop(s, d, t, period);
        pthread_mutex_lock(&tl);
        ss = get(s, d, t, period);
        st = first(ss, ST_STRATEGY);
        ss->xstrategy = st ? st->def : sv_find("Safe Balance");
        sv_free_pairs(&ss->xown);
        for (i = 0; st && i < st->own.n; i++)
            sv_set(&ss->xown, st->own.name[i], st->own.value[i]);
        ss->stop = 0, ss->progress = 0, ss->status = 1, ss->best[0] = 0;
        snprintf(ss->msg, SV_ERRLEN, "Starting the expert");
        r = ss->started = !pthread_create(&ss->th, NULL, expert, ss);
        if (!r)
            ss->status = -1;
        pthread_mutex_unlock(&tl);
        return r;
    }
    pthread_mutex_lock(&tl);
    ss = get(s, d, t, period);
    if ((r = ss->status == 0 && *ss->best)) {
        if (best && max > 0)
            snprintf(best, max, "%s", ss->best);
        if (strategy && max > 0)
            snprintf(strategy, max, "%s", ss->xstrategy->name);
    }
    pthread_mutex_unlock(&tl);
    return r;
}

EE_API int EESolverStop(const char *s, const char *d, const char *t, int period)
{
    session *ss;
    int join;
    pthread_mutex_lock(&tl);
    ss = get(s, d, t, period);
    ss->stop = 1;
    join = ss->started;
    ss->started = 0;
    pthread_mutex_unlock(&tl);
    if (join)
        pthread_join(ss->th, NULL);
    return 1;
}

EE_API int EESolverStatus(const char *s, const char *d, const char *t, int period)
{
    int r;
    pthread_mutex_lock(&tl);
    r = get(s, d, t, period)->status;
    pthread_mutex_unlock(&tl);
    return r;
}

EE_API double EESolverProgress(const char *s, const char *d, const char *t, int period)
{
    double r;
    pthread_mutex_lock(&tl);
    r = get(s, d, t, period)->progress;
    pthread_mutex_unlock(&tl);
    return r;
}

/* portfolio summary */

static void summary_row(session *ss, FILE *f)
{
    const attached *st;
    sv_bars b;
    sv_test test = {0};
    double *cols, sig = 0;
    int ok, n = table(ss, &b, &cols, &ok);
    if (n > 0 && (st = first(ss, ST_STRATEGY))) {
        sv_ctx c = {st->def, NULL, &st->own};
        sv_backtest(&c, &b, cols + offset(ss, st) * n, 0, 0, &test);
        sig = cols[offset(ss, st) * n + n - 1];
    } else
        st = NULL;
    fprintf(f, "\n%s\t%s\t%d\t%.8f\t%d\t%.2f\t%.2f\t%d", ss->t, st ? st->def->name : "", ss->period, n > 0 ? b.date[n - 1] : 0.0,
            test.ntrades, test.profit, test.openprofit, (int)sig);
    sv_free_test(&test);
    free(cols);
    unload(&b);
}

EE_API int EESolverSummary(const char *s, const char *d, const char *tables, char *buf, int max)
{
    session *ss;
    char *list = strdup(str(tables)), *name, *save, *out = NULL;
    size_t len = 0;
    int found = 0, r;
    FILE *f = open_memstream(&out, &len);
    locale_t old = uselocale(cloc());
    fputs("Symbol\tStrategy\tPeriod\tTime\tTrades\tTotal Profit\tOpen Profit\tSignal", f);
    pthread_mutex_lock(&tl);
    for (name = strtok_r(list, "\n", &save); name; name = strtok_r(NULL, "\n", &save))
        for (ss = sessions; ss; ss = ss->next)
            if (ss->nsol && !strcmp(ss->t, name) && (!*str(s) || !strcmp(ss->s, s)) && (!*str(d) || !strcmp(ss->d, d))) {
                found++;
                if (buf)
                    summary_row(ss, f);
            }
    pthread_mutex_unlock(&tl);
    fclose(f);
    uselocale(old);
    r = found > 0;
    if (r && buf && max > 0)
        r = snprintf(buf, max, "%s", out) < max ? (int)len : max - 1;
    free(list);
    free(out);
    return r;
}
