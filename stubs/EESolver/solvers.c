/* Stand-in for the native solver engines (EESolver.dll, EESlvMgr.dll): the solver catalogue, its forecasts and back test. */
/*
 * Catalogue (names the callers ask for):
 *  "Moving Average"    indicator: simple, exponential or weighted average of the last Period points.
 *  "Linear Regression" predictor: least squares line over the last Period points (0 = all); forecasts the line
 *                      ahead with the variance of a regression forecast; per table, each bar holds the forecast
 *                      of the next bar from the bars up to it, and a fit gives each bar its forecast from the bars
 *                      before it (an update, the prior line).
 *  "Aura Expert"       expert: back tests every predictor with its Strategy and forecasts with the best one.
 *  "Safe Balance"      strategy: from a price and a forecast; enters long (1) when the forecast rose over the last
 *                      two bars by more than EntryToleranceValue each and lies above the price by more than
 *                      EntryPriceThreshold, short (2) the other way round; exits a long (-1) when the forecast turns
 *                      down (by more than ExitToleranceValue) below the price by more than ExitPriceThreshold, a
 *                      short (-2) the other way round; an entry the other way reverses the position.
 *  "Trade Script"      strategy: BuyScript/SellScript/ExitLongScript/ExitShortScript conditions (script.c).
 *  "Correlation"       test: Pearson correlation of the input with the series the caller gives in the output.
 * Back test: trades at the closes of the signal bars, TradeVolume units from a capital of 10000, slippage
 * against the trader and commission on each entry and exit.
 * Settings: the param text of a call ("Name=Value" lines, or <Name>Value</Name> items as the expert's), else a
 * table solver's own ones, else the global ones (EESetSolverSetting, kept while the library is loaded), else the
 * defaults. Model buffers hold the fitted lines;
 * a calculation fits anew, an update forecasts from the prior model: the caller's buffer when it holds one, else
 * the solver's last or loaded one.
 * Models are saved as files "<solver>/<model>.mdl" in the folder EEOpenSolverPath names (else ModelDrv beside
 * this library). Calculations run at once in the calling thread; the status calls report the last one
 * (008 CalcStatus), its progress in percent.
 */
#define _GNU_SOURCE
#include "eesolver.h"
#include <dirent.h>
#include <dlfcn.h>
#include <limits.h>
#include <locale.h>
#include <math.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define CAPITAL 10000.0
#define PARAMLEN 4096
#define REPORTLEN 65536

typedef struct { char magic[4]; int nout, period, m; double a[SV_MAXIO], b[SV_MAXIO], s2[SV_MAXIO], tbar[SV_MAXIO], sxx[SV_MAXIO]; } lr_model;
typedef struct { char magic[4]; int predictor; lr_model inner; } ae_model;

static int col_ma(const sv_ctx *, const sv_bars *, const double *, double *, char *);
static int col_lr(const sv_ctx *, const sv_bars *, const double *, double *, char *);
static int col_ae(const sv_ctx *, const sv_bars *, const double *, double *, char *);
static int col_sb(const sv_ctx *, const sv_bars *, const double *, double *, char *);
static int col_ts(const sv_ctx *c, const sv_bars *b, const double *f, double *out, char *err) { return ts_signals(c, b, out, err); }
static int fc_ma(const sv_ctx *, const sv_io *, const unsigned char *, unsigned char *, char *, int, char *);
static int fc_lr(const sv_ctx *, const sv_io *, const unsigned char *, unsigned char *, char *, int, char *);
static int fc_ae(const sv_ctx *, const sv_io *, const unsigned char *, unsigned char *, char *, int, char *);
static int fc_strategy(const sv_ctx *, const sv_io *, const unsigned char *, unsigned char *, char *, int, char *);
static int fc_corr(const sv_ctx *, const sv_io *, const unsigned char *, unsigned char *, char *, int, char *);

#define TRADE_SETTINGS \
    {"EntryPriceThreshold", 2, "0", "0", "", "", "Least distance of the forecast from the price to enter a trade"}, \
    {"ExitPriceThreshold", 2, "0", "0", "", "", "Least distance of the forecast from the price to exit a trade"}, \
    {"EntryToleranceValue", 2, "0", "0", "", "", "Least forecast step counted as a rise or fall on entry"}, \
    {"ExitToleranceValue", 2, "0", "0", "", "", "Least forecast step counted as a turn on exit"}, \
    {"EntryComissionValue", 2, "0", "0", "", "", "Commission paid on each entry"}, \
    {"ExitComissionValue", 2, "0", "0", "", "", "Commission paid on each exit"}, \
    {"EntrySlippageValue", 2, "0", "0", "", "", "Price slippage against the trader on each entry"}, \
    {"ExitSlippageValue", 2, "0", "0", "", "", "Price slippage against the trader on each exit"}, \
    {"TradeVolume", 1, "100", "1", "", "", "Units bought or sold in each trade"}

static const sv_setdef ma_set[] = {
    {"Period", 1, "10", "1", "100000", "", "Number of points averaged"},
    {"Type", 5, "Simple", "", "", "Simple\nExponential\nWeighted", "Kind of average"}};
static const sv_setdef lr_set[] = {{"Period", 1, "20", "0", "100000", "", "Number of latest points fitted; 0 fits all"}};
static const sv_setdef ae_set[] = {{"Strategy", 5, "Safe Balance", "", "", "Safe Balance\nTrade Script", "Strategy the predictors are back tested with"}};
static const sv_setdef ts_set[] = {
    {"BuyScript", 0, "", "", "", "", "Condition to enter long"},
    {"SellScript", 0, "", "", "", "", "Condition to enter short"},
    {"ExitLongScript", 0, "", "", "", "", "Condition to exit a long position"},
    {"ExitShortScript", 0, "", "", "", "", "Condition to exit a short position"},
    TRADE_SETTINGS};
static const sv_linedef ma_line[] = {{"Moving Average", "", 0xFF0000FF}}, lr_line[] = {{"Forecast", "", 0xFF8B008B}},
                        ae_line[] = {{"Forecast", "", 0xFFFF8C00}}, sig_line[] = {{"Signal", "Signals", 0xFF008000}};
static const sv_indef one_in[] = {{1, "Close"}}, sb_in[] = {{1, "Close"}, {2, "Forecast"}},
                      ts_in[] = {{1, "Close"}, {1, "High"}, {1, "Low"}, {1, "Open"}, {1, "Volume"}};

static const sv_def defs[] = {
    {"Moving Average", "MA", "SMA, EMA or WMA of Period points", "Moving average of a series.", ST_INDICATOR, 0,
     1, SV_MAXIO, 1, 0, 0, SV_MAXIO, 0, NULL, 2, 1, 1, ma_set, ma_line, one_in, col_ma, fc_ma},
    {"Linear Regression", "LR", "y = a + b t", "Least squares line through the latest points, forecast ahead with its variance.",
     ST_PREDICTOR, 32, 1, SV_MAXIO, 3, 1, 10000, SV_MAXIO, sizeof(lr_model), "EELR", 1, 1, 1, lr_set, lr_line, one_in, col_lr, fc_lr},
    {"Aura Expert", "Expert", "best predictor by back test", "Back tests each predictor with the strategy and forecasts with the best.",
     ST_PREDICTOR, 2, 1, SV_MAXIO, 10, 1, 10000, SV_MAXIO, sizeof(ae_model), "EEAE", 1, 1, 1, ae_set, ae_line, one_in, col_ae, fc_ae},
    {"Safe Balance", "SB", "signal from a trending forecast", "Trades when the forecast trends away from the price.",
     ST_STRATEGY, 1, 2, 2, 3, 0, -1, 1, 0, NULL, 9, 1, 2, ts_set + 4, sig_line, sb_in, col_sb, fc_strategy},
    {"Trade Script", "Script", "script conditions", "Trades on the conditions of its buy, sell and exit scripts.",
     ST_STRATEGY, 1, 1, SV_MAXIO, 1, 0, -1, 1, 0, NULL, 13, 1, 5, ts_set, sig_line, ts_in, col_ts, fc_strategy},
    {"Correlation", "Corr", "r = cov(x, y) / (sd x sd y)", "Pearson correlation of the input with the series given as output.",
     ST_TEST, 0, 1, 1, 3, 0, -1, 1, 0, NULL, 0, 0, 1, NULL, NULL, one_in, NULL, fc_corr}};
#define NDEFS ((int)(sizeof defs / sizeof defs[0]))

static pthread_mutex_t lk = PTHREAD_MUTEX_INITIALIZER;
static sv_pairs global[NDEFS];
static char lasterr[NDEFS][SV_ERRLEN];
static int status[NDEFS], closed[NDEFS];
static double progress[NDEFS];
static volatile int cancel[NDEFS];
static unsigned char *curmodel[NDEFS];
static char *curparam[NDEFS];
static char modeldir[PATH_MAX];

void sv_lock(void) { pthread_mutex_lock(&lk); }
void sv_unlock(void) { pthread_mutex_unlock(&lk); }

static locale_t cloc(void)
{
    static locale_t c;
    if (!c)
        c = newlocale(LC_ALL_MASK, "C", (locale_t)0);
    return c;
}

/* snprintf in the C locale */
static int fmt(char *buf, size_t max, const char *f, ...)
{
    va_list ap;
    locale_t old = uselocale(cloc());
    int r;
    va_start(ap, f);
    r = vsnprintf(buf, max, f, ap);
    va_end(ap);
    uselocale(old);
    return r;
}

static int copyout(char *buf, int max, const char *s)
{
    if (!buf || max <= 0)
        return 0;
    snprintf(buf, max, "%s", s ? s : "");
    return 1;
}

/* catalogue */

int sv_count(void) { return NDEFS; }
const sv_def *sv_at(int i) { return i >= 0 && i < NDEFS ? defs + i : NULL; }

const sv_def *sv_find(const char *name)
{
    int i;
    for (i = 0; name && i < NDEFS; i++)
        if (!strcmp(defs[i].name, name))
            return defs + i;
    return NULL;
}

static int idx(const sv_def *d) { return (int)(d - defs); }

static const sv_setdef *setdef(const sv_def *d, const char *name)
{
    int i;
    for (i = 0; d && name && i < d->nsettings; i++)
        if (!strcmp(d->settings[i].name, name))
            return d->settings + i;
    return NULL;
}

void sv_error(const sv_def *d, const char *msg)
{
    if (d)
        snprintf(lasterr[idx(d)], SV_ERRLEN, "%s", msg);
}

/* settings */

const char *sv_pair(const sv_pairs *p, const char *name)
{
    int i;
    for (i = 0; p && i < p->n; i++)
        if (!strcmp(p->name[i], name))
            return p->value[i];
    return NULL;
}

void sv_set(sv_pairs *p, const char *name, const char *value)
{
    int i;
    for (i = 0; i < p->n && strcmp(p->name[i], name); i++)
        ;
    if (i == p->n) {
        p->name = realloc(p->name, (p->n + 1) * sizeof(char *));
        p->value = realloc(p->value, (p->n + 1) * sizeof(char *));
        p->name[p->n++] = strdup(name);
    } else
        free(p->value[i]);
    p->value[i] = strdup(value ? value : "");
}

void sv_free_pairs(sv_pairs *p)
{
    while (p->n-- > 0) {
        free(p->name[p->n]);
        free(p->value[p->n]);
    }
    free(p->name);
    free(p->value);
    memset(p, 0, sizeof *p);
}

/* the value of "name=value" in a param text, into a buffer of this thread */
static const char *inparam(const char *param, const char *name)
{
    static __thread char val[4][1024];
    static __thread int k;
    size_t len = strlen(name);
    const char *l, *e;
    char tag[300];
    for (l = param; l && *l; l = e + (*e != 0)) {
        e = l + strcspn(l, "\n;");
        while (*l == ' ' || *l == '\r')
            l++;
        if (!strncmp(l, name, len) && l[len] == '=') {
            k = (k + 1) % 4;
            snprintf(val[k], sizeof val[k], "%.*s", (int)(e - l - len - 1), l + len + 1);
            val[k][strcspn(val[k], "\r")] = 0;
            return val[k];
        }
    }
    snprintf(tag, sizeof tag, "<%s>", name);
    if ((l = strstr(param, tag)) && (e = strstr(l += strlen(tag), "</"))) {
        k = (k + 1) % 4;
        snprintf(val[k], sizeof val[k], "%.*s", (int)(e - l), l);
        return val[k];
    }
    return NULL;
}

const char *sv_get(const sv_ctx *c, const char *name)
{
    const sv_setdef *s = setdef(c->def, name);
    const char *v = c->param ? inparam(c->param, name) : NULL;
    if (!v)
        v = sv_pair(c->own, name);
    if (!v && c->def)
        v = sv_pair(&global[idx(c->def)], name);
    return v ? v : s ? s->def : "";
}

/* a number, with '.' or ',' for the decimal point */
double sv_num(const sv_ctx *c, const char *name)
{
    char buf[64], *p;
    snprintf(buf, sizeof buf, "%s", sv_get(c, name));
    if (!strchr(buf, '.') && (p = strchr(buf, ',')))
        *p = '.';
    return strtod_l(buf, NULL, cloc());
}

/* algorithms */

/* average of the last period points: 0 simple, 1 exponential, 2 weighted; NaN before period points */
static void moving_average(const double *x, int n, int period, int type, double *out)
{
    int i, k;
    double e = 0;
    for (i = 0; i < n; i++) {
        double s = 0, w = 0;
        if (type == 1)
            e = i == 0 ? x[0] : e + 2.0 / (period + 1) * (x[i] - e);
        if (i + 1 < period) {
            out[i] = NAN;
            continue;
        }
        for (k = 0; type != 1 && k < period; k++) {
            double wk = type == 2 ? period - k : 1;
            s += wk * x[i - k];
            w += wk;
        }
        out[i] = type == 1 ? e : s / w;
    }
}

static int ma_type(const sv_ctx *c)
{
    const char *t = sv_get(c, "Type");
    return !strcasecmp(t, "Exponential") ? 1 : !strcasecmp(t, "Weighted") ? 2 : 0;
}

static int ma_period(const sv_ctx *c, char *err)
{
    int p = (int)sv_num(c, "Period");
    if (p < 1)
        snprintf(err, SV_ERRLEN, "%s: Period must be at least 1", c->def->name);
    return p;
}

/* least squares line through the points from..to-1 of x, t being the index; output k of the model */
static void lr_fit(const double *x, int from, int to, lr_model *m, int k)
{
    int t, n = to - from;
    double tb = 0, yb = 0, sxx = 0, sxy = 0, sse = 0;
    for (t = from; t < to; t++)
        tb += t, yb += x[t];
    tb /= n, yb /= n;
    for (t = from; t < to; t++)
        sxx += (t - tb) * (t - tb), sxy += (t - tb) * (x[t] - yb);
    m->b[k] = sxx > 0 ? sxy / sxx : 0;
    m->a[k] = yb - m->b[k] * tb;
    for (t = from; t < to; t++)
        sse += pow(x[t] - m->a[k] - m->b[k] * t, 2);
    m->s2[k] = n > 2 ? sse / (n - 2) : 0;
    m->tbar[k] = tb, m->sxx[k] = sxx, m->m = n;
}

static double lr_var(const lr_model *m, int k, int t, int ahead)
{
    return m->s2[k] * (ahead + 1.0 / m->m + (m->sxx[k] > 0 ? pow(t - m->tbar[k], 2) / m->sxx[k] : 0));
}

static int lr_period(const sv_ctx *c, char *err)
{
    int p = (int)sv_num(c, "Period");
    if (p < 0 || p == 1 || p == 2)
        snprintf(err, SV_ERRLEN, "%s: Period must be 0 (all points) or at least 3", c->def->name);
    return p;
}

/* per-table columns */

static int col_ma(const sv_ctx *c, const sv_bars *b, const double *f, double *out, char *err)
{
    int p = ma_period(c, err);
    if (p >= 1)
        moving_average(b->close, b->n, p, ma_type(c), out);
    return p >= 1;
}

/* at each bar, the forecast of the next one from the line through the last Period bars up to it */
static int col_lr(const sv_ctx *c, const sv_bars *b, const double *f, double *out, char *err)
{
    int t, p = lr_period(c, err);
    lr_model m;
    if (p < 0 || p == 1 || p == 2)
        return 0;
    for (t = 0; t < b->n; t++) {
        int from = p && t + 1 > p ? t + 1 - p : 0;
        if (t + 1 - from < 3) {
            out[t] = NAN;
            continue;
        }
        lr_fit(b->close, from, t + 1, &m, 0);
        out[t] = m.a[0] + m.b[0] * (t + 1);
    }
    return 1;
}

static int sgn_step(double d, double tol) { return d > tol ? 1 : -d > tol ? -1 : 0; }

static int col_sb(const sv_ctx *c, const sv_bars *b, const double *f, double *out, char *err)
{
    double thre = sv_num(c, "EntryPriceThreshold"), thrx = sv_num(c, "ExitPriceThreshold");
    double tole = sv_num(c, "EntryToleranceValue"), tolx = sv_num(c, "ExitToleranceValue");
    const double *p = b->close;
    int t, pos = 0;
    if (!f) {
        snprintf(err, SV_ERRLEN, "%s: no forecast to trade on (add a predictor)", c->def->name);
        return 0;
    }
    for (t = 0; t < b->n; t++) {
        int s = 0, trend = 0, turn = 0;
        if (t >= 2 && !isnan(f[t]) && !isnan(f[t - 1]) && !isnan(f[t - 2]) && !isnan(p[t])) {
            int s1 = sgn_step(f[t] - f[t - 1], tole), s2 = sgn_step(f[t - 1] - f[t - 2], tole);
            trend = s1 == s2 ? s1 : 0;
            turn = sgn_step(f[t] - f[t - 1], tolx);
        }
        if (trend > 0 && f[t] - p[t] > thre && pos <= 0)
            s = 1, pos = 1;
        else if (trend < 0 && p[t] - f[t] > thre && pos >= 0)
            s = 2, pos = -1;
        else if (pos > 0 && turn < 0 && p[t] - f[t] > thrx)
            s = -1, pos = 0;
        else if (pos < 0 && turn > 0 && f[t] - p[t] > thrx)
            s = -2, pos = 0;
        out[t] = s;
    }
    return 1;
}

/* the expert's strategy, with its global settings */
static int ae_strategy(const sv_ctx *c, sv_ctx *s, char *err)
{
    s->def = sv_find(sv_get(c, "Strategy"));
    s->param = c->param;
    s->own = NULL;
    if (!s->def || s->def->type != ST_STRATEGY)
        snprintf(err, SV_ERRLEN, "%s: unknown strategy \"%s\"", c->def->name, sv_get(c, "Strategy"));
    return s->def && s->def->type == ST_STRATEGY;
}

static int col_ae(const sv_ctx *c, const sv_bars *b, const double *f, double *out, char *err)
{
    sv_ctx s;
    double profit;
    return ae_strategy(c, &s, err) && sv_best(b, &s, out, NULL, NULL, NULL, &profit, err);
}

/* back test */

double sv_backtest(const sv_ctx *c, const sv_bars *b, const double *sig, double begin, double end, sv_test *t)
{
    double qty = sv_num(c, "TradeVolume"), ecom = sv_num(c, "EntryComissionValue"), xcom = sv_num(c, "ExitComissionValue");
    double eslip = sv_num(c, "EntrySlippageValue"), xslip = sv_num(c, "ExitSlippageValue"), cap = CAPITAL, last = NAN;
    sv_trade tr = {0};
    int i, pos = 0;
    if (t)
        memset(t, 0, sizeof *t);
    if (!(qty > 0))
        qty = 1;
    for (i = 0; i < b->n; i++) {
        int s = isnan(sig[i]) ? 0 : (int)sig[i];
        double p = b->close[i];
        if (isnan(p) || (begin > 0 && b->date[i] < begin) || (end > 0 && b->date[i] > end))
            continue;
        last = p;
        if ((pos > 0 && (s == -1 || s == 2)) || (pos < 0 && (s == -2 || s == 1))) {
            tr.xdate = b->date[i];
            tr.xprice = p - pos * xslip;
            tr.xcap = tr.ecap + pos * (tr.xprice - tr.eprice) * qty - ecom - xcom;
            cap = tr.xcap;
            pos = 0;
            if (t) {
                t->trades = realloc(t->trades, (t->ntrades + 1) * sizeof tr);
                t->trades[t->ntrades++] = tr;
            }
        }
        if (pos == 0 && (s == 1 || s == 2)) {
            pos = s == 1 ? 1 : -1;
            tr.dir = pos, tr.qty = qty, tr.edate = b->date[i], tr.eprice = p + pos * eslip, tr.ecap = cap;
        }
    }
    if (t) {
        t->profit = cap - CAPITAL;
        if ((t->open = pos != 0)) {
            t->last = tr;
            t->openprofit = pos * (last - tr.eprice) * qty - ecom + 0.0;   /* + 0.0: no -0 */
        }
    }
    return cap - CAPITAL;
}

void sv_free_test(sv_test *t)
{
    free(t->trades);
    memset(t, 0, sizeof *t);
}

const sv_def *sv_best(const sv_bars *b, const sv_ctx *strategy, double *out, volatile int *stop,
                      void (*step)(void *arg, const sv_def *p, int i, int n), void *arg, double *profit, char *err)
{
    const sv_def *best = NULL;
    double *col = malloc((b->n + 1) * sizeof(double)), *sig = malloc((b->n + 1) * sizeof(double));
    int i, k = 0, n = 0;
    for (i = 0; i < NDEFS; i++)
        n += defs[i].type == ST_PREDICTOR && !(defs[i].kind & 2);
    for (i = 0; i < NDEFS && !(stop && *stop); i++) {
        sv_ctx pc = {defs + i, NULL, NULL};
        double pr;
        if (defs[i].type != ST_PREDICTOR || defs[i].kind & 2)
            continue;
        if (step)
            step(arg, defs + i, k++, n);
        if (!defs[i].column(&pc, b, NULL, col, err) || !strategy->def->column(strategy, b, col, sig, err))
            continue;
        pr = sv_backtest(strategy, b, sig, 0, 0, NULL);
        if (!best || pr > *profit) {
            best = defs + i;
            *profit = pr;
            memcpy(out, col, b->n * sizeof(double));
        }
    }
    free(col);
    free(sig);
    if (!best && !*err)
        snprintf(err, SV_ERRLEN, stop && *stop ? "Stopped" : "No predictor could be tested");
    return stop && *stop ? NULL : best;
}

/* forecast calls */

static int todo(double v) { return isinf(v) && v > 0; }

static int fc_ma(const sv_ctx *c, const sv_io *io, const unsigned char *prior, unsigned char *model, char *param, int paramlen, char *err)
{
    int i, j, k, p = ma_period(c, err), type = ma_type(c), rows = io->n + io->flen;
    double *ma = malloc(io->n * sizeof(double));
    for (j = 0; p >= 1 && j < io->nout; j++) {
        const double *x = io->in + (j < io->nin ? j : io->nin - 1) * io->n;
        double *o = io->out + j * rows, *v = io->var + j * rows;
        moving_average(x, io->n, p, type, ma);
        for (i = 0; i < rows; i++) {
            double s = 0;
            for (k = 0; i < io->n && !isnan(ma[i]) && k < p; k++)
                s += pow(x[i - k] - ma[i], 2);
            if (todo(o[i]))
                o[i] = i < io->n ? ma[i] : NAN;
            if (todo(v[i]))
                v[i] = i < io->n && !isnan(ma[i]) ? s / p : NAN;
        }
    }
    free(ma);
    if (p >= 1 && param && paramlen > 0)
        fmt(param, paramlen, "Period=%d\nType=%s", p, sv_get(c, "Type"));
    return p >= 1;
}

static int fc_lr(const sv_ctx *c, const sv_io *io, const unsigned char *prior, unsigned char *model, char *param, int paramlen, char *err)
{
    int i, j, p = lr_period(c, err), rows = io->n + io->flen;
    lr_model m = {{'E', 'E', 'L', 'R'}, io->nout, p};
    if (prior && ((const lr_model *)prior)->nout >= io->nout)
        memcpy(&m, prior, sizeof m);
    else if (p < 0 || p == 1 || p == 2)
        return 0;
    else
        for (j = 0; j < io->nout; j++) {
            int from = p && io->n > p ? io->n - p : 0;
            lr_fit(io->in + (j < io->nin ? j : io->nin - 1) * io->n, from, io->n, &m, j);
        }
    for (j = 0; j < io->nout; j++)
        for (i = 0; i < rows; i++) {
            double *o = io->out + j * rows + i, *v = io->var + j * rows + i;
            lr_model h;
            int from = p && i > p ? i - p : 0;
            if (!prior && i < io->n && todo(*o)) {      /* a fit: each bar its forecast from the bars before it */
                if (i - from >= 3)
                    lr_fit(io->in + (j < io->nin ? j : io->nin - 1) * io->n, from, i, &h, 0);
                *o = i - from >= 3 ? h.a[0] + h.b[0] * i : NAN;
            }
            if (todo(*o))
                *o = m.a[j] + m.b[j] * i;
            if (todo(*v))
                *v = lr_var(&m, j, i, i >= io->n);
        }
    if (model)
        memcpy(model, &m, sizeof m);
    if (param && paramlen > 0)
        fmt(param, paramlen, "Period=%d\nPoints=%d\nSlope=%.10g\nIntercept=%.10g\nResidualVariance=%.10g",
            m.period, m.m, m.b[0], m.a[0], m.s2[0]);
    return 1;
}

/* the inputs as bars: by their names (Close, High, Low, Open, Volume, any case), else the first input stands in */
static void in_bars(const sv_io *io, sv_bars *b, double *zero)
{
    static const char *nm[] = {"Close", "High", "Low", "Open", "Volume"};
    double **col[] = {&b->close, &b->high, &b->low, &b->open, &b->volume};
    int i, k;
    memset(b, 0, sizeof *b);
    b->n = io->n;
    b->date = zero;
    for (i = 0; i < 5; i++) {
        const char *s = io->names;
        for (k = 0; s && *s && k < io->nin; k++, s += strcspn(s, "\n"), s += *s == '\n')
            if (!strncasecmp(s, nm[i], strlen(nm[i])) && strchr("\r\n", s[strlen(nm[i])]))
                *col[i] = (double *)io->in + k * io->n;
        if (!*col[i])
            *col[i] = i == 4 ? zero : i == 0 || !b->close ? (double *)io->in : b->close;
    }
}

static int fc_ae(const sv_ctx *c, const sv_io *io, const unsigned char *prior, unsigned char *model, char *param, int paramlen, char *err)
{
    ae_model m = {{'E', 'E', 'A', 'E'}, -1};
    const sv_def *best = NULL;
    double profit = 0, *zero = calloc(io->n + 1, sizeof(double)), *col = malloc((io->n + 1) * sizeof(double));
    sv_bars b;
    sv_ctx s, pc = {NULL, NULL, NULL};
    int r;
    if (prior)
        best = sv_at(((const ae_model *)prior)->predictor);
    else if (ae_strategy(c, &s, err)) {
        in_bars(io, &b, zero);
        best = sv_best(&b, &s, col, NULL, NULL, NULL, &profit, err);
    }
    free(zero);
    free(col);
    if (!best)
        return 0;
    pc.def = best;
    r = best->forecast(&pc, io, prior ? (const unsigned char *)&((const ae_model *)prior)->inner : NULL,
                       (unsigned char *)&m.inner, NULL, 0, err);
    m.predictor = idx(best);
    if (r && model)
        memcpy(model, &m, sizeof m);
    if (r && param && paramlen > 0)
        fmt(param, paramlen, "Predictor=%s\nStrategy=%s\nProfit=%.2f", best->name, sv_get(c, "Strategy"), profit);
    return r;
}

/* signals in the history rows (0 ahead), the back test profit in every variance row */
static int fc_strategy(const sv_ctx *c, const sv_io *io, const unsigned char *prior, unsigned char *model, char *param, int paramlen, char *err)
{
    double *zero = calloc(io->n + 1, sizeof(double)), profit = 0;
    int i, rows = io->n + io->flen, r;
    sv_bars b;
    sv_test t = {0};
    in_bars(io, &b, zero);
    if (c->def->column == col_sb)
        b.close = (double *)io->in;
    r = c->def->column(c, &b, c->def->column == col_sb ? io->in + io->n : NULL, io->out, err);
    for (i = 0; r && i < rows; i++) {
        if (i >= io->n)
            io->out[i] = 0;
        io->var[i] = i ? profit : (profit = sv_backtest(c, &b, io->out, 0, 0, &t));
    }
    if (r && param && paramlen > 0)
        fmt(param, paramlen, "Profit=%.2f\nTrades=%d", profit, t.ntrades);
    sv_free_test(&t);
    free(zero);
    return r;
}

/* a test: the input against the series the caller put in the output rows; the measure in every variance row */
static int fc_corr(const sv_ctx *c, const sv_io *io, const unsigned char *prior, unsigned char *model, char *param, int paramlen, char *err)
{
    double mx = 0, my = 0, sxy = 0, sxx = 0, syy = 0, r;
    int i;
    for (i = 0; i < io->n; i++)
        if (todo(io->out[i])) {
            snprintf(err, SV_ERRLEN, "%s needs a second series in the output", c->def->name);
            return 0;
        }
    for (i = 0; i < io->n; i++)
        mx += io->in[i] / io->n, my += io->out[i] / io->n;
    for (i = 0; i < io->n; i++) {
        sxy += (io->in[i] - mx) * (io->out[i] - my);
        sxx += (io->in[i] - mx) * (io->in[i] - mx);
        syy += (io->out[i] - my) * (io->out[i] - my);
    }
    r = sxx > 0 && syy > 0 ? sxy / sqrt(sxx * syy) : 0;
    for (i = 0; i < io->n + io->flen; i++)
        io->var[i] = r;
    return 1;
}

/* exported: metadata */

EE_API int EEGetSolverProperties(const char *name, sv_props *p)
{
    const sv_def *d = sv_find(name);
    if (!d || !p)
        return 0;
    memset(p, 0, sizeof *p);
    p->ID = idx(d) + 1;
    p->Type = d->type;
    copyout(p->Name, sizeof p->Name, d->name);
    copyout(p->Label, sizeof p->Label, d->label);
    copyout(p->Formula, sizeof p->Formula, d->formula);
    copyout(p->Description, sizeof p->Description, d->description);
    p->NumLines = d->nlines, p->NumSettings = d->nsettings, p->NumInputs = d->ninputs;
    p->MinNumInputs = d->minin, p->MaxNumInputs = d->maxin, p->MinInputLength = d->mininlen;
    p->MinForecastLength = d->minfore, p->MaxForecastLength = d->maxfore;
    return 1;
}

EE_API int EEGetSolverSettingInfo(const char *name, int i, sv_setting *s)
{
    const sv_def *d = sv_find(name);
    const sv_setdef *e;
    if (!d || i < 0 || i >= d->nsettings || !s)
        return 0;
    e = d->settings + i;
    memset(s, 0, sizeof *s);
    s->ID = i + 1, s->Type = e->type, s->Length = 0, s->Visible = 1;
    copyout(s->Name, sizeof s->Name, e->name);
    copyout(s->Label, sizeof s->Label, e->name);
    copyout(s->Minimum, sizeof s->Minimum, e->min);
    copyout(s->Maximum, sizeof s->Maximum, e->max);
    copyout(s->Default, sizeof s->Default, e->def);
    copyout(s->Hint, sizeof s->Hint, e->hint);
    copyout(s->ValueList, sizeof s->ValueList, e->list);
    return 1;
}

EE_API int EEGetSolverInputInfo(const char *name, int i, sv_input *in)
{
    const sv_def *d = sv_find(name);
    if (!d || i < 0 || i >= d->ninputs || !in)
        return 0;
    memset(in, 0, sizeof *in);
    in->Type = d->inputs[i].type;
    copyout(in->Source, sizeof in->Source, d->inputs[i].source);
    return 1;
}

EE_API int EEGetSolverLineInfo(const char *name, int i, sv_line *l)
{
    const sv_def *d = sv_find(name);
    if (!d || i < 0 || i >= d->nlines || !l)
        return 0;
    memset(l, 0, sizeof *l);
    copyout(l->Name, sizeof l->Name, d->lines[i].name);
    copyout(l->Panel, sizeof l->Panel, d->lines[i].panel);
    l->Color = d->lines[i].color, l->Style = 1, l->Thickness = 1;
    return 1;
}

EE_API int EEGetSolverSetting(const char *name, const char *setting, char *buf, int max)
{
    sv_ctx c = {sv_find(name), NULL, NULL};
    int r;
    if (!c.def || !setdef(c.def, setting))
        return 0;
    sv_lock();
    r = copyout(buf, max, sv_get(&c, setting));
    sv_unlock();
    return r;
}

EE_API int EESetSolverSetting(const char *name, const char *setting, const char *value)
{
    const sv_def *d = sv_find(name);
    if (!d || !setdef(d, setting))
        return 0;
    sv_lock();
    sv_set(&global[idx(d)], setting, value);
    sv_unlock();
    return 1;
}

/* the names of the solvers of a kind ('\n'-separated; 0 = all); returns the bytes the list takes, 0 if none */
EE_API int EESolverList(int type, char *buf, int max)
{
    char out[4096] = "";
    int i;
    for (i = 0; i < NDEFS; i++)
        if (!type || defs[i].kind & type)
            snprintf(out + strlen(out), sizeof out - strlen(out), "%s%s", *out ? "\n" : "", defs[i].name);
    copyout(buf, max, out);
    return *out ? (int)strlen(out) + 1 : 0;
}

/* exported: solver registry (EESlvMgr) */

static int isopen(const sv_def *d) { return d && !closed[idx(d)]; }

EE_API int EEOpenSolver(const char *name)
{
    const sv_def *d = sv_find(name);
    if (d)
        closed[idx(d)] = 0;
    return d != NULL;
}

EE_API int EECloseSolver(const char *name)
{
    const sv_def *d = sv_find(name);
    int r = isopen(d);
    if (d)
        closed[idx(d)] = 1;
    return r;
}

/* the solvers are built in: a solver path opens them all and keeps their models */
EE_API int EEOpenSolverPath(const char *path)
{
    char *c;
    if (!path || !*path)
        return 0;
    snprintf(modeldir, sizeof modeldir, "%s", path);
    for (c = modeldir; *c; c++)
        if (*c == '\\')
            *c = '/';
    memset(closed, 0, sizeof closed);
    return NDEFS;
}

EE_API int EECloseSolverPath(const char *path)
{
    int i, n = 0;
    for (i = 0; i < NDEFS; i++)
        n += !closed[i], closed[i] = 1;
    return path ? n : 0;
}

EE_API int EENumSolvers(void)
{
    int i, n = 0;
    for (i = 0; i < NDEFS; i++)
        n += !closed[i];
    return n;
}

EE_API int EEMaxSolverName(void) { return 256; }

EE_API int EEGetSolverName(int index, char *buf, int max)
{
    int i;
    for (i = 0; i < NDEFS; i++)
        if (!closed[i] && index-- == 0)
            return copyout(buf, max, defs[i].name);
    return 0;
}

/* exported: forecasts */

static int calc(int update, const char *name, int nin, int n, double *in, int nout, int flen, double *out, double *var,
                double *dates, const char *names, int buflen, unsigned char *model, int paramlen, char *param)
{
    const sv_def *d = sv_find(name);
    char err[SV_ERRLEN] = "", *settings = param && paramlen > 0 ? strndup(param, paramlen) : NULL;
    const unsigned char *prior = NULL;
    sv_io io = {nin, n, nout, flen, in, names, out, var};
    sv_ctx c = {d, settings, NULL};
    int i, k, r = 0;
    if (!isopen(d)) {
        free(settings);
        return 0;
    }
    k = idx(d);
    sv_lock();
    status[k] = CS_BUSY, progress[k] = 0, cancel[k] = 0;
    if (nin < d->minin || nin > d->maxin)
        snprintf(err, sizeof err, "%s takes %d to %d inputs", d->name, d->minin, d->maxin);
    else if (n < d->mininlen || !in)
        snprintf(err, sizeof err, "%s needs at least %d points", d->name, d->mininlen);
    else if (nout < 1 || nout > d->maxout || !out || !var)
        snprintf(err, sizeof err, "%s gives 1 to %d outputs", d->name, d->maxout);
    else if (flen < 0 || (d->maxfore > 0 && flen > d->maxfore))
        snprintf(err, sizeof err, "%s forecasts 0 to %d points ahead", d->name, d->maxfore);
    else {
        if (update && d->magic)
            prior = model && buflen >= d->buflen && !memcmp(model, d->magic, 4) ? model
                  : curmodel[k] && !memcmp(curmodel[k], d->magic, 4) ? curmodel[k] : NULL;
        if (prior && prior != model && model && buflen >= d->buflen)
            prior = memcpy(model, prior, d->buflen);
        r = d->forecast(&c, &io, prior, model && buflen >= d->buflen ? model : NULL, param, paramlen, err);
    }
    for (i = n; r && dates && i < n + flen; i++)
        if (todo(dates[i]))
            dates[i] = dates[n - 1] + (i - n + 1) * (n > 1 ? dates[n - 1] - dates[n - 2] : 1);
    if (r && d->magic && model && buflen >= d->buflen) {
        curmodel[k] = realloc(curmodel[k], d->buflen);
        memcpy(curmodel[k], model, d->buflen);
        free(curparam[k]);
        curparam[k] = strdup(param && paramlen > 0 ? param : "");
    }
    status[k] = r ? CS_DONE : CS_FAIL, progress[k] = 100;
    snprintf(lasterr[k], SV_ERRLEN, "%s", r ? "" : err);
    sv_unlock();
    free(settings);
    return r;
}

EE_API int EESolverCalculateForecasts(const char *name, int nin, int n, double *in, int nout, int flen, double *out, double *var,
                                      double *dates, char *names, int buflen, unsigned char *model, int paramlen, char *param)
{
    return calc(0, name, nin, n, in, nout, flen, out, var, dates, names, buflen, model, paramlen, param);
}

EE_API int EESolverUpdateForecasts(const char *name, int nin, int n, double *in, int nout, int flen, double *out, double *var,
                                   double *dates, char *names, int buflen, unsigned char *model, int paramlen, char *param)
{
    return calc(1, name, nin, n, in, nout, flen, out, var, dates, names, buflen, model, paramlen, param);
}

EE_API int EESolverMaxBufferLen(const char *name, int nin, int len, int nout, int flen) { return sv_find(name) ? sv_find(name)->buflen : -1; }
EE_API int EESolverMaxParamLen(const char *name, int nin, int len, int nout, int flen) { return sv_find(name) ? PARAMLEN : -1; }
EE_API int EESolverMaxReportLen(const char *name, int nin, int len, int nout, int flen) { return sv_find(name) ? REPORTLEN : -1; }
EE_API int EESolverMaxSettingsLen(const char *name, int nin, int len, int nout, int flen) { return sv_find(name) ? PARAMLEN : -1; }
EE_API int EESolverMinInputLen(const char *name) { return sv_find(name) ? sv_find(name)->mininlen : -1; }
EE_API int EESolverMaxInputLen(const char *name) { return sv_find(name) ? 1000000 : -1; }
EE_API int EESolverMinForecastLen(const char *name) { return sv_find(name) ? sv_find(name)->minfore : -1; }
EE_API int EESolverMaxForecastLen(const char *name) { return sv_find(name) ? sv_find(name)->maxfore : 0; }
EE_API int EESolverMinNumInputs(const char *name) { return sv_find(name) ? sv_find(name)->minin : -1; }
EE_API int EESolverMaxNumInputs(const char *name) { return sv_find(name) ? sv_find(name)->maxin : -1; }
EE_API int EESolverMinNumOutputs(const char *name) { return sv_find(name) ? 1 : -1; }
EE_API int EESolverMaxNumOutputs(const char *name) { return sv_find(name) ? sv_find(name)->maxout : -1; }

static void report_rows(FILE *f, const sv_def *d, const unsigned char *model)
{
    const lr_model *m = (const lr_model *)model;
    int j;
    if (d->forecast == fc_ae) {
        const sv_def *p = sv_at(((const ae_model *)model)->predictor);
        fprintf(f, "<tr><td>Predictor</td><td>%s</td></tr>\n", p ? p->name : "");
        m = &((const ae_model *)model)->inner;
    }
    fprintf(f, "<tr><td>Points fitted</td><td>%d</td></tr>\n", m->m);
    for (j = 0; j < m->nout && j < SV_MAXIO; j++)
        fprintf(f, "<tr><td>Output %d</td><td>y = %.10g + %.10g t, residual variance %.10g</td></tr>\n", j + 1, m->a[j], m->b[j], m->s2[j]);
}

/* an HTML report of the model in the buffer and the "Name=Value" lines of the parameters; with no model,
   the solver's last error */
EE_API int EESolverModelReport(const char *name, int replen, char *buf, int buflen, unsigned char *model, int paramlen,
                               unsigned char *params, int pathlen, const char *respath)
{
    const sv_def *d = sv_find(name);
    char *out = NULL, *line, *save, *text;
    size_t len = 0;
    FILE *f;
    locale_t old;
    if (!d)
        return 0;
    if (!model || !d->magic || buflen < d->buflen || memcmp(model, d->magic, 4)) {
        sv_lock();
        copyout(buf, replen + 1, lasterr[idx(d)]);
        sv_unlock();
        return 1;
    }
    old = uselocale(cloc());
    f = open_memstream(&out, &len);
    fprintf(f, "<html><head><title>%s</title></head><body>\n<h2>%s</h2>\n<p>%s</p>\n<table border=\"1\">\n", d->name, d->name, d->description);
    report_rows(f, d, model);
    text = params ? strndup((const char *)params, paramlen > 0 ? paramlen : 0) : strdup("");
    for (line = strtok_r(text, "\n", &save); line; line = strtok_r(NULL, "\n", &save))
        if (strchr(line, '='))
            fprintf(f, "<tr><td>%.*s</td><td>%s</td></tr>\n", (int)(strchr(line, '=') - line), line, strchr(line, '=') + 1);
    fputs("</table>\n</body></html>\n", f);
    fclose(f);
    uselocale(old);
    copyout(buf, replen + 1, out);
    free(text);
    free(out);
    return 1;
}

/* the settings form: a "Name=Value" line for each setting */
EE_API int EESolverSettingsForm(const char *name, int formlen, char *form, int buflen, unsigned char *model, int paramlen,
                                unsigned char *params, int pathlen, const char *respath, const char *server)
{
    sv_ctx c = {sv_find(name), NULL, NULL};
    char out[PARAMLEN] = "";
    int i;
    if (!c.def)
        return 0;
    sv_lock();
    for (i = 0; i < c.def->nsettings; i++)
        snprintf(out + strlen(out), sizeof out - strlen(out), "%s=%s\n", c.def->settings[i].name, sv_get(&c, c.def->settings[i].name));
    sv_unlock();
    return copyout(form, formlen + 1, out);
}

EE_API int EESolverCalculationStatus(const char *name) { return sv_find(name) ? status[idx(sv_find(name))] : CS_FAIL; }
EE_API double EESolverCalculationProgress(const char *name) { return sv_find(name) ? progress[idx(sv_find(name))] : 0; }

EE_API int EESolverCalculationMessage(const char *name, char *buf, int max)
{
    int r;
    if (!sv_find(name))
        return 0;
    sv_lock();
    r = copyout(buf, max, lasterr[idx(sv_find(name))]);
    sv_unlock();
    return r;
}

EE_API int EESolverCalculationCancel(const char *name)
{
    if (!sv_find(name))
        return 0;
    cancel[idx(sv_find(name))] = 1;
    return 1;
}

/* models */

static void models_dir(const sv_def *d, char *out)
{
    Dl_info info;
    char *slash;
    if (!*modeldir && dladdr((void *)models_dir, &info) && info.dli_fname) {
        snprintf(modeldir, sizeof modeldir - 8, "%s", info.dli_fname);
        slash = strrchr(modeldir, '/');
        strcpy(slash ? slash + 1 : modeldir, "ModelDrv");
    }
    snprintf(out, PATH_MAX + 256, "%s/%s", modeldir, d->name);
}

static int okname(const char *n) { return n && *n && !strchr(n, '/') && !strchr(n, '\\') && strcmp(n, ".") && strcmp(n, ".."); }

static int cmpstr(const void *a, const void *b) { return strcmp(*(char *const *)a, *(char *const *)b); }

/* the model names of a solver, sorted */
static int models(const sv_def *d, char ***names)
{
    char dir[PATH_MAX + 256];
    DIR *dp;
    struct dirent *e;
    int n = 0;
    *names = NULL;
    models_dir(d, dir);
    if (!(dp = opendir(dir)))
        return 0;
    while ((e = readdir(dp))) {
        size_t len = strlen(e->d_name);
        if (len > 4 && !strcmp(e->d_name + len - 4, ".mdl")) {
            *names = realloc(*names, (n + 1) * sizeof(char *));
            (*names)[n++] = strndup(e->d_name, len - 4);
        }
    }
    closedir(dp);
    if (n)
        qsort(*names, n, sizeof(char *), cmpstr);
    return n;
}

static void freelist(char **names, int n)
{
    while (n-- > 0)
        free(names[n]);
    free(names);
}

EE_API int EESolverNumModels(const char *name)
{
    char **names;
    int n;
    if (!sv_find(name))
        return -1;
    n = models(sv_find(name), &names);
    freelist(names, n);
    return n;
}

EE_API int EESolverModelName(const char *name, int i, char *buf, int max)
{
    char **names;
    int n, r;
    if (!sv_find(name))
        return 0;
    n = models(sv_find(name), &names);
    r = i >= 0 && i < n && copyout(buf, max, names[i]);
    freelist(names, n);
    return r;
}

/* the solver's last (or loaded) model into "<solver>/<model>.mdl": the model buffer, then its parameters */
EE_API int EESolverModelSave(const char *name, const char *model)
{
    const sv_def *d = sv_find(name);
    char path[PATH_MAX + 256];
    FILE *f;
    int r = 0;
    if (!d || !okname(model))
        return 0;
    sv_lock();
    models_dir(d, path);
    mkdir(modeldir, 0777);
    mkdir(path, 0777);
    snprintf(path + strlen(path), sizeof path - strlen(path), "/%s.mdl", model);
    if (curmodel[idx(d)] && (f = fopen(path, "wb"))) {
        r = fwrite(curmodel[idx(d)], d->buflen, 1, f) == 1 && fputs(curparam[idx(d)], f) >= 0;
        r &= !fclose(f);
    }
    sv_unlock();
    return r;
}

/* a saved model becomes the solver's current one, which updates forecast from */
EE_API int EESolverModelLoad(const char *name, const char *model)
{
    const sv_def *d = sv_find(name);
    char path[PATH_MAX + 256], text[PARAMLEN] = "";
    unsigned char *buf;
    FILE *f;
    size_t len;
    int r;
    if (!d || !d->buflen || !okname(model))
        return 0;
    models_dir(d, path);
    snprintf(path + strlen(path), sizeof path - strlen(path), "/%s.mdl", model);
    if (!(f = fopen(path, "rb")))
        return 0;
    buf = malloc(d->buflen);
    r = fread(buf, d->buflen, 1, f) == 1 && !memcmp(buf, d->magic, 4);
    len = fread(text, 1, sizeof text - 1, f);
    text[len] = 0;
    fclose(f);
    sv_lock();
    if (r) {
        free(curmodel[idx(d)]);
        free(curparam[idx(d)]);
        curmodel[idx(d)] = buf;
        curparam[idx(d)] = strdup(text);
    } else
        free(buf);
    sv_unlock();
    return r;
}
