/* Stand-in for the native solver engines: the "Trade Script" strategy, checking and running its four scripts. */
/*
 * A script is lines of "SET name = expression" and conditions; it holds on a bar when all its conditions do.
 * Expressions: numbers, OPEN HIGH LOW CLOSE VOLUME, TRUE FALSE UP DOWN SIDEWAYS, SET names, + - * /,
 * = == <> != < > <= >=, AND OR NOT, parentheses and the functions below (any case). Each value is a series
 * over the bars; a Periods argument takes the argument's last value.
 * Signals: flat, BuyScript enters long (1) and SellScript short (2); long, SellScript reverses (2) and
 * ExitLongScript exits (-1); short, BuyScript reverses (1) and ExitShortScript exits (-2).
 * Errors found (one per line: unknown names or functions, wrong argument counts, syntax) go to the
 * solver's message as "<Script> line <n>: <what>"; a script with errors does not run.
 */
#define _GNU_SOURCE
#include "eesolver.h"
#include <locale.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

enum { F_IF, F_REF, F_SUM, F_AVERAGE, F_AVG, F_MAX, F_MIN, F_MAXOF, F_MINOF, F_ABS, F_EXP, F_LOG, F_LOG10, F_SIN, F_COS,
       F_TAN, F_ATN, F_SMAL, F_SMA, F_EMAL, F_EMA, F_WMAL, F_WMA, F_CROSSOVER, F_COUNTIF, F_LASTIF, F_SUMIF, F_TREND,
       F_SLOPE, F_INTERCEPT, F_FORECAST, F_COUNT };
static const struct { const char *name; int min, max; } fns[F_COUNT] = {
    {"IF", 3, 3}, {"REF", 2, 2}, {"SUM", 2, 2}, {"AVERAGE", 2, 2}, {"AVG", 2, 2}, {"MAX", 2, 2}, {"MIN", 2, 2},
    {"MAXOF", 2, 8}, {"MINOF", 2, 8}, {"ABS", 1, 1}, {"EXP", 1, 1}, {"LOG", 1, 1}, {"LOG10", 1, 1}, {"SIN", 1, 1},
    {"COS", 1, 1}, {"TAN", 1, 1}, {"ATN", 1, 1}, {"SimpleMovingAverage", 2, 2}, {"SMA", 2, 2},
    {"ExponentialMovingAverage", 2, 2}, {"EMA", 2, 2}, {"WeightedMovingAverage", 2, 2}, {"WMA", 2, 2},
    {"CROSSOVER", 2, 2}, {"COUNTIF", 1, 1}, {"LASTIF", 1, 1}, {"SUMIF", 2, 2}, {"TREND", 1, 1},
    {"Slope", 2, 2}, {"Intercept", 2, 2}, {"Forecast", 2, 2}};
static const char *vecs[] = {"OPEN", "HIGH", "LOW", "CLOSE", "VOLUME"};
static const struct { const char *name; double v; } consts[] = {{"TRUE", 1}, {"FALSE", 0}, {"UP", 1}, {"DOWN", -1}, {"SIDEWAYS", 0}};
static const char *scripts[] = {"BuyScript", "SellScript", "ExitLongScript", "ExitShortScript"};

enum { N_NUM, N_VEC, N_VAR, N_FN, N_NEG, N_NOT, N_BIN };
typedef struct { int kind, op, nargs, arg[8]; double num; } node;
enum { T_END, T_NUM, T_ID, T_OP };

typedef struct {
    const char *p;                  /* the rest of the line */
    int tok;
    double num;
    char text[64];
    char *err;                      /* this line's error, or "" */
    node *nodes;
    int nn;
    char (*vars)[64];
    int *varnode, nvars;
    int *conds, nconds;
} parser;

static int fail(parser *ps, const char *what, const char *name)
{
    if (!*ps->err)
        snprintf(ps->err, 256, "%s%s%s", what, name ? " " : "", name ? name : "");
    return -1;
}

static void next(parser *ps)
{
    static locale_t c;
    const char *s = ps->p;
    size_t len;
    while (*s == ' ' || *s == '\t' || *s == '\r')
        s++;
    ps->text[0] = 0;
    if (!*s)
        ps->tok = T_END;
    else if ((*s >= '0' && *s <= '9') || (*s == '.' && s[1] >= '0' && s[1] <= '9')) {
        if (!c)
            c = newlocale(LC_ALL_MASK, "C", (locale_t)0);
        ps->tok = T_NUM;
        ps->num = strtod_l(s, (char **)&s, c);
    } else if ((*s >= 'A' && *s <= 'Z') || (*s >= 'a' && *s <= 'z') || *s == '_') {
        for (len = 0; (s[len] >= 'A' && s[len] <= 'Z') || (s[len] >= 'a' && s[len] <= 'z') || (s[len] >= '0' && s[len] <= '9') || s[len] == '_'; len++)
            ;
        ps->tok = T_ID;
        snprintf(ps->text, sizeof ps->text, "%.*s", (int)len, s);
        s += len;
    } else {
        len = s[1] && (!strncmp(s, "<=", 2) || !strncmp(s, ">=", 2) || !strncmp(s, "<>", 2) || !strncmp(s, "!=", 2) || !strncmp(s, "==", 2)) ? 2 : 1;
        ps->tok = T_OP;
        snprintf(ps->text, sizeof ps->text, "%.*s", (int)len, s);
        if (!strchr("+-*/(),=<>", *s) || !strcmp(ps->text, "!"))
            fail(ps, "unexpected character", ps->text);
        s += len;
    }
    ps->p = s;
}

static int is(parser *ps, const char *op) { return ps->tok != T_END && !strcasecmp(ps->text, op); }

static int add(parser *ps, int kind, int op, double num, int a, int b)
{
    node *n;
    if (a < 0 || b < 0 || *ps->err)
        return -1;
    ps->nodes = realloc(ps->nodes, (ps->nn + 1) * sizeof(node));
    n = ps->nodes + ps->nn;
    memset(n, 0, sizeof *n);
    n->kind = kind, n->op = op, n->num = num, n->arg[0] = a, n->arg[1] = b;
    return ps->nn++;
}

static int find(const char *name, const char *const *list, int n, size_t stride)
{
    int i;
    for (i = 0; i < n; i++)
        if (!strcasecmp(*(const char *const *)((const char *)list + i * stride), name))
            return i;
    return -1;
}

static int reserved(const char *name)
{
    return find(name, vecs, 5, sizeof vecs[0]) >= 0 || find(name, &consts[0].name, 5, sizeof consts[0]) >= 0 ||
           find(name, &fns[0].name, F_COUNT, sizeof fns[0]) >= 0 || !strcasecmp(name, "AND") || !strcasecmp(name, "OR") ||
           !strcasecmp(name, "NOT") || !strcasecmp(name, "SET");
}

static int expr(parser *ps);

static int primary(parser *ps)
{
    char name[64];
    int k, r;
    if (*ps->err)
        return -1;
    if (ps->tok == T_NUM) {
        r = add(ps, N_NUM, 0, ps->num, 0, 0);
        next(ps);
        return r;
    }
    if (is(ps, "(")) {
        next(ps);
        r = expr(ps);
        if (!is(ps, ")"))
            return fail(ps, "missing )", NULL);
        next(ps);
        return r;
    }
    if (ps->tok != T_ID)
        return fail(ps, ps->tok == T_END ? "expression expected at the end" : "unexpected", ps->tok == T_END ? NULL : ps->text);
    snprintf(name, sizeof name, "%s", ps->text);
    next(ps);
    if (is(ps, "(")) {
        node *n;
        int args[8], na = 0, f = find(name, &fns[0].name, F_COUNT, sizeof fns[0]);
        if (f < 0)
            return fail(ps, "unknown function", name);
        next(ps);
        while (!is(ps, ")") && !*ps->err) {
            if (na == 8)
                return fail(ps, "too many arguments to", fns[f].name);
            args[na++] = expr(ps);
            if (!is(ps, ",") && !is(ps, ")"))
                return fail(ps, ps->tok == T_END ? "missing ) after the arguments of" : "unexpected", ps->tok == T_END ? fns[f].name : ps->text);
            if (is(ps, ","))
                next(ps);
        }
        if (*ps->err)
            return -1;
        next(ps);
        if (na < fns[f].min || na > fns[f].max) {
            if (fns[f].min == fns[f].max)
                snprintf(ps->err, 256, "%s takes %d argument%s, not %d", fns[f].name, fns[f].min, fns[f].min > 1 ? "s" : "", na);
            else
                snprintf(ps->err, 256, "%s takes %d to %d arguments, not %d", fns[f].name, fns[f].min, fns[f].max, na);
            return -1;
        }
        if ((r = add(ps, N_FN, f, 0, 0, 0)) >= 0) {
            n = ps->nodes + r;
            n->nargs = na;
            memcpy(n->arg, args, na * sizeof(int));
        }
        return r;
    }
    if ((k = find(name, vecs, 5, sizeof vecs[0])) >= 0)
        return add(ps, N_VEC, k, 0, 0, 0);
    if ((k = find(name, &consts[0].name, 5, sizeof consts[0])) >= 0)
        return add(ps, N_NUM, 0, consts[k].v, 0, 0);
    for (k = ps->nvars - 1; k >= 0; k--)
        if (!strcasecmp(ps->vars[k], name))
            return add(ps, N_VAR, 0, 0, ps->varnode[k], 0);
    return fail(ps, reserved(name) ? "unexpected" : "unknown name", name);
}

static int unary(parser *ps)
{
    if (is(ps, "-")) {
        next(ps);
        return add(ps, N_NEG, 0, 0, unary(ps), 0);
    }
    if (is(ps, "+"))
        next(ps);
    return primary(ps);
}

/* binary levels, loosest first */
static const char *const levels[][9] = {{"OR"}, {"AND"}, {"NOT"}, {"=", "==", "<>", "!=", "<", ">", "<=", ">="}, {"+", "-"}, {"*", "/"}};

static int level(parser *ps, int lv)
{
    int l, k;
    if (lv == 6)
        return unary(ps);
    if (lv == 2) {
        if (!is(ps, "NOT"))
            return level(ps, 3);
        next(ps);
        return add(ps, N_NOT, 0, 0, level(ps, 2), 0);
    }
    l = level(ps, lv + 1);
    for (;;) {
        for (k = 0; k < 9 && levels[lv][k] && !is(ps, levels[lv][k]); k++)
            ;
        if (k == 9 || !levels[lv][k] || *ps->err)
            return l;
        next(ps);
        l = add(ps, N_BIN, lv * 10 + k, 0, l, level(ps, lv + 1));
        if (lv == 3)
            return l;
    }
}

static int expr(parser *ps) { return level(ps, 0); }

/* one line: a SET or a condition */
static void statement(parser *ps)
{
    char name[64] = "";
    int r;
    next(ps);
    if (ps->tok == T_END || *ps->err)
        return;
    if (ps->tok == T_ID && !strcasecmp(ps->text, "SET")) {
        next(ps);
        if (ps->tok != T_ID) {
            fail(ps, "SET needs a name", NULL);
            return;
        }
        snprintf(name, sizeof name, "%s", ps->text);
        if (reserved(name)) {
            fail(ps, "SET of a reserved name", name);
            return;
        }
        next(ps);
        if (!is(ps, "=")) {
            fail(ps, "SET needs = after", name);
            return;
        }
        next(ps);
    }
    r = expr(ps);
    if (!*ps->err && ps->tok != T_END)
        fail(ps, "unexpected", ps->text);
    if (*ps->err || r < 0)
        return;
    if (*name) {
        ps->vars = realloc(ps->vars, (ps->nvars + 1) * sizeof *ps->vars);
        ps->varnode = realloc(ps->varnode, (ps->nvars + 1) * sizeof(int));
        snprintf(ps->vars[ps->nvars], 64, "%s", name);
        ps->varnode[ps->nvars++] = r;
    } else {
        ps->conds = realloc(ps->conds, (ps->nconds + 1) * sizeof(int));
        ps->conds[ps->nconds++] = r;
    }
}

/* parses a script; its errors appended to err; 1 if none */
static int parse(parser *ps, const char *script, const char *src, char *err)
{
    char *text = strdup(src), *line, *save = NULL, msg[256];
    int no = 0, ok = 1;
    memset(ps, 0, sizeof *ps);
    for (line = text; line; line = save) {
        save = strchr(line, '\n');
        if (save)
            *save++ = 0;
        no++;
        msg[0] = 0;
        ps->p = line, ps->err = msg;
        statement(ps);
        if (*msg) {
            ok = 0;
            snprintf(err + strlen(err), SV_ERRLEN - strlen(err), "%s%s line %d: %s", *err ? "\n" : "", script, no, msg);
        }
    }
    free(text);
    return ok;
}

static void release(parser *ps)
{
    free(ps->nodes);
    free(ps->vars);
    free(ps->varnode);
    free(ps->conds);
}

/* evaluation */

static int truth(double v) { return !isnan(v) && v != 0; }

static int periods(const double *v, int n) { return n > 0 && v[n - 1] >= 1 && v[n - 1] < 1e7 ? (int)v[n - 1] : 0; }

/* rolling over p points: 0 sum, 1 average, 2 max, 3 min */
static void roll(const double *x, int n, int p, int kind, double *out)
{
    int i, k;
    for (i = 0; i < n; i++) {
        double r = kind == 2 ? -INFINITY : kind == 3 ? INFINITY : 0;
        for (k = 0; p && i + 1 >= p && k < p; k++)
            r = kind == 2 ? fmax(r, x[i - k]) : kind == 3 ? fmin(r, x[i - k]) : r + x[i - k];
        out[i] = !p || i + 1 < p ? NAN : kind == 1 ? r / p : r;
    }
}

/* line through the p points up to i, t = 0..p-1: 0 slope, 1 intercept, 2 value at t = p */
static void line(const double *x, int n, int p, int kind, double *out)
{
    int i, t;
    for (i = 0; i < n; i++) {
        double tb = (p - 1) / 2.0, yb = 0, sxy = 0, sxx = 0, b;
        if (p < 2 || i + 1 < p) {
            out[i] = NAN;
            continue;
        }
        for (t = 0; t < p; t++)
            yb += x[i - p + 1 + t] / p;
        for (t = 0; t < p; t++)
            sxy += (t - tb) * (x[i - p + 1 + t] - yb), sxx += (t - tb) * (t - tb);
        b = sxy / sxx;
        out[i] = kind == 0 ? b : kind == 1 ? yb - b * tb : yb + b * (p - tb);
    }
}

static double *eval(const parser *ps, int k, const sv_bars *b);

static void ema(const double *x, int n, int p, double *out)
{
    int i;
    double e = NAN;
    for (i = 0; i < n; i++) {
        e = isnan(e) ? x[i] : e + 2.0 / (p + 1) * (x[i] - e);
        out[i] = i + 1 < p ? NAN : e;
    }
}

static void wma(const double *x, int n, int p, double *out)
{
    int i, k;
    for (i = 0; i < n; i++) {
        double s = 0, w = 0;
        for (k = 0; p && i + 1 >= p && k < p; k++)
            s += (p - k) * x[i - k], w += p - k;
        out[i] = !p || i + 1 < p ? NAN : s / w;
    }
}

static void function(const node *f, double **a, int n, double *o)
{
    int i, k, p = f->nargs > 1 ? periods(a[1], n) : 0;
    double run = 0, last = NAN;
    switch (f->op) {
    case F_SUM: roll(a[0], n, p, 0, o); return;
    case F_AVERAGE: case F_AVG: case F_SMAL: case F_SMA: roll(a[0], n, p, 1, o); return;
    case F_MAX: roll(a[0], n, p, 2, o); return;
    case F_MIN: roll(a[0], n, p, 3, o); return;
    case F_EMAL: case F_EMA: ema(a[0], n, p, o); return;
    case F_WMAL: case F_WMA: wma(a[0], n, p, o); return;
    case F_SLOPE: case F_INTERCEPT: case F_FORECAST: line(a[0], n, p, f->op - F_SLOPE, o); return;
    case F_TREND:
        line(a[0], n, 10, 0, o);
        for (i = 0; i < n; i++)
            if (!isnan(o[i]))
                o[i] = fabs(o[i]) <= 0.001 * fabs(a[0][i]) ? 0 : o[i] > 0 ? 1 : -1;
        return;
    }
    for (i = 0; i < n; i++) {
        double x = a[0][i];
        switch (f->op) {
        case F_IF: o[i] = truth(x) ? a[1][i] : a[2][i]; break;
        case F_REF: o[i] = p && i >= p ? a[0][i - p] : NAN; break;
        case F_MAXOF: case F_MINOF:
            o[i] = x;
            for (k = 1; k < f->nargs; k++)
                o[i] = f->op == F_MAXOF ? fmax(o[i], a[k][i]) : fmin(o[i], a[k][i]);
            break;
        case F_ABS: o[i] = fabs(x); break;
        case F_EXP: o[i] = exp(x); break;
        case F_LOG: o[i] = log(x); break;
        case F_LOG10: o[i] = log10(x); break;
        case F_SIN: o[i] = sin(x); break;
        case F_COS: o[i] = cos(x); break;
        case F_TAN: o[i] = tan(x); break;
        case F_ATN: o[i] = atan(x); break;
        case F_CROSSOVER: o[i] = i > 0 && x > a[1][i] && a[0][i - 1] <= a[1][i - 1]; break;
        case F_COUNTIF: o[i] = run += truth(x); break;
        case F_LASTIF: o[i] = last = truth(x) ? 0 : last + 1; break;
        case F_SUMIF: o[i] = run += truth(x) && !isnan(a[1][i]) ? a[1][i] : 0; break;
        }
    }
}

static double *eval(const parser *ps, int k, const sv_bars *b)
{
    const node *e = ps->nodes + k;
    const double *vec[] = {b->open, b->high, b->low, b->close, b->volume};
    double *o = malloc((b->n + 1) * sizeof(double)), *a[8] = {0};
    int i, j, n = b->n;
    if (e->kind == N_VAR)
        return free(o), eval(ps, e->arg[0], b);
    for (j = 0; j < (e->kind == N_FN ? e->nargs : e->kind >= N_NEG) + (e->kind == N_BIN); j++)
        a[j] = eval(ps, e->arg[j], b);
    if (e->kind == N_FN)
        function(e, a, n, o);
    for (i = 0; e->kind != N_FN && i < n; i++) {
        double x = a[0] ? a[0][i] : 0, y = a[1] ? a[1][i] : 0, c = isnan(x) || isnan(y);
        switch (e->kind) {
        case N_NUM: o[i] = e->num; break;
        case N_VEC: o[i] = vec[e->op][i]; break;
        case N_NEG: o[i] = -x; break;
        case N_NOT: o[i] = !truth(x); break;
        default:
            switch (e->op) {
            case 0: o[i] = truth(x) || truth(y); break;
            case 10: o[i] = truth(x) && truth(y); break;
            case 30: case 31: o[i] = !c && x == y; break;
            case 32: case 33: o[i] = !c && x != y; break;
            case 34: o[i] = !c && x < y; break;
            case 35: o[i] = !c && x > y; break;
            case 36: o[i] = !c && x <= y; break;
            case 37: o[i] = !c && x >= y; break;
            case 40: o[i] = x + y; break;
            case 41: o[i] = x - y; break;
            case 50: o[i] = x * y; break;
            case 51: o[i] = y != 0 ? x / y : NAN; break;
            }
        }
    }
    for (j = 0; j < 8; j++)
        free(a[j]);
    return o;
}

int ts_signals(const sv_ctx *c, const sv_bars *b, double *sig, char *err)
{
    parser ps[4];
    double *cond[4] = {0};
    int i, k, pos = 0, ok = 1;
    char msg[SV_ERRLEN] = "";
    for (k = 0; k < 4; k++)
        ok &= parse(ps + k, scripts[k], sv_get(c, scripts[k]), msg);
    if (ok && !ps[0].nconds && !ps[1].nconds)
        ok = 0, snprintf(msg, sizeof msg, "BuyScript and SellScript hold no condition: no trade can be entered");
    for (k = 0; k < 4; k++) {
        for (i = 0; ok && i < ps[k].nconds; i++) {
            double *v = eval(ps + k, ps[k].conds[i], b);
            int t;
            if (cond[k])
                for (t = 0; t < b->n; t++)
                    v[t] = truth(v[t]) && truth(cond[k][t]);
            free(cond[k]);
            cond[k] = v;
        }
        release(ps + k);
    }
    if (!ok)
        snprintf(err, SV_ERRLEN, "%s: %s", c->def->name, msg);
    for (i = 0; ok && i < b->n; i++) {
        int buy = cond[0] && truth(cond[0][i]), sell = cond[1] && truth(cond[1][i]);
        int xl = cond[2] && truth(cond[2][i]), xs = cond[3] && truth(cond[3][i]), s = 0;
        if (pos <= 0 && buy)
            s = 1, pos = 1;
        else if (pos >= 0 && sell)
            s = 2, pos = -1;
        else if (pos > 0 && xl)
            s = -1, pos = 0;
        else if (pos < 0 && xs)
            s = -2, pos = 0;
        sig[i] = s;
    }
    for (k = 0; k < 4; k++)
        free(cond[k]);
    return ok;
}
