/* Stand-in for the native solver engines (EESolver.dll, EESlvMgr.dll): what its files share. */
#ifndef EESOLVER_H
#define EESOLVER_H

#include "../EEData/eedata.h"

#define SV_MAXIO 5          /* inputs and outputs of a forecast at most */
#define SV_ERRLEN 4096

enum { ST_INDICATOR = 1, ST_PREDICTOR = 2, ST_STRATEGY = 3, ST_TEST = 4 };   /* Properties.Type (006 SolverType) */
enum { CS_FREE, CS_TODO, CS_BUSY, CS_DONE, CS_FAIL };                        /* CalcStatus */

/* interop structs of 006/008 (Properties.cs, Setting.cs, Line.cs, Input.cs) */
typedef struct {
    int ID, Type;
    char Name[256], Label[256], Formula[1024], Description[4096];
    int NumLines, NumSettings, NumInputs, MinNumInputs, MaxNumInputs, MinInputLength, MinForecastLength, MaxForecastLength, CalculationDepth;
} sv_props;

typedef struct {
    int ID, Type, Length;
    char Name[256], Label[256], Minimum[256], Maximum[256], Default[256], Format[256], Hint[4096], ValueList[8192];
    int Visible, ReadOnly, Group, Level;
} sv_setting;

typedef struct { char Name[256], Panel[256]; unsigned Color; int Style, Thickness; } sv_line;
typedef struct { int Type; char Source[256], Channel[256], Settings[4096]; } sv_input;

/* a price series: bars of a table, or the inputs of a forecast */
typedef struct { int n; double *date, *close, *high, *low, *open, *volume; } sv_bars;

/* name=value pairs: settings of a solver on a table, or the global ones */
typedef struct { int n; char **name, **value; } sv_pairs;

struct sv_def;
/* where a solver's settings come from: the param text of a call, its own (per table), the global ones, its defaults */
typedef struct { const struct sv_def *def; const char *param; const sv_pairs *own; } sv_ctx;

typedef struct { const char *name; int type; const char *def, *min, *max, *list, *hint; } sv_setdef;
typedef struct { const char *name, *panel; unsigned color; } sv_linedef;
typedef struct { int type; const char *source; } sv_indef;

typedef struct { int nin, n, nout, flen; const double *in; const char *names; double *out, *var; } sv_io;

typedef struct sv_def {
    const char *name, *label, *formula, *description;
    int type, kind;                        /* kind: EESolverList bits (1 trader, 2 expert, 32 regression) */
    int minin, maxin, mininlen, minfore, maxfore, maxout, buflen;
    const char *magic;                     /* first 4 bytes of its model buffer; NULL: no model */
    int nsettings, nlines, ninputs;
    const sv_setdef *settings;
    const sv_linedef *lines;
    const sv_indef *inputs;
    /* one output line over a series (per table): forecast is the table's first predictor, for strategies */
    int (*column)(const sv_ctx *c, const sv_bars *b, const double *forecast, double *out, char *err);
    /* forecast call: in is column-major n x nin; out, var are (n + flen) x nout, slots holding +Inf to fill;
       prior: the model to forecast from instead of fitting; model (may be NULL) receives the model */
    int (*forecast)(const sv_ctx *c, const sv_io *io, const unsigned char *prior, unsigned char *model, char *param, int paramlen, char *err);
} sv_def;

/* trades made from signals: 1 long entry, -1 long exit, 2 short entry, -2 short exit */
typedef struct { int dir; double edate, xdate, eprice, xprice, ecap, xcap, qty; } sv_trade;
typedef struct { int ntrades; sv_trade *trades; int open; sv_trade last; double profit, openprofit; } sv_test;

int sv_count(void);
const sv_def *sv_at(int i);
const sv_def *sv_find(const char *name);
const char *sv_get(const sv_ctx *c, const char *setting);
double sv_num(const sv_ctx *c, const char *setting);
void sv_set(sv_pairs *p, const char *name, const char *value);
const char *sv_pair(const sv_pairs *p, const char *name);
void sv_free_pairs(sv_pairs *p);
void sv_error(const sv_def *d, const char *msg);
void sv_lock(void);
void sv_unlock(void);

/* back test of signals at the bars' closes, within [begin, end] (0 = open ended); c gives the strategy's settings */
double sv_backtest(const sv_ctx *c, const sv_bars *b, const double *sig, double begin, double end, sv_test *t);
void sv_free_test(sv_test *t);
/* the best predictor for a strategy over the bars, by back test profit; its column in out */
const sv_def *sv_best(const sv_bars *b, const sv_ctx *strategy, double *out, volatile int *stop,
                      void (*step)(void *arg, const sv_def *p, int i, int n), void *arg, double *profit, char *err);

/* Trade Script: the settings' four scripts checked and run over the bars into signals; 0 with the errors in err */
int ts_signals(const sv_ctx *c, const sv_bars *b, double *sig, char *err);

#endif
