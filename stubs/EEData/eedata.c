/* Stand-in for the native data manager (EEDtMgr.dll, GalleVoData.dll and the data calls of EESolver.dll): a table store in plain files. */
/*
 * Layout: a data folder holds one folder per driver module, each a server named after its folder;
 * a server folder holds one folder per database, a database folder one text file per table,
 * "<table>.tbl": its columns, comments, the table it is linked to, and dated records.
 * OpenModulePath(dir) opens every server folder in dir (the Studio passes <exe dir>\DataDrv); when no
 * module was ever opened, the first call opens the DataDrv folder beside this library. Paths may use '\'.
 * Every call reads the table file and writes it back on a change, so all libraries built from this file
 * (libEEDtMgr.so, libGalleVoData.so, libEESolver.so) see the same data.
 * Dates are OLE Automation dates; NaN when missing. A range (begin, end) of (0, 0) means all records.
 * Bars of a period (seconds) group the records in spans of that length counted from Monday 1 January 1900, timed
 * at the span's start: open of the first, highest high, lowest low, close of the last, summed volume,
 * from the columns Open/High/Low/Close/Volume (Close or else the first column stands in for a missing
 * price). Period 0 gives one bar per record; a table's own period is its shortest step between records.
 * Software lock: as in the free version, one server session at a time; OpenServer of another server
 * fails until CloseServer ends the open one.
 * The *Dlg calls stand for native modal dialogs; with no window system here they pick plainly: the name
 * already in the buffer if it exists, else the first one, and return 1 (0 when there is none).
 */
#define _GNU_SOURCE
#include "eedata.h"
#include <dirent.h>
#include <dlfcn.h>
#include <limits.h>
#include <locale.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define MAXMOD 64
#define EPS 1e-8        /* days: two dates closer than this are the same */

static char *mods[MAXMOD];          /* open driver modules: folder paths */
static int nmods, tried;
static char session[EE_NAMELEN];    /* the server of the open session */
static char lastdb[EE_NAMELEN];     /* the database opened last: a provider's index adds new symbols there */

EE_API int OpenModulePath(const char *path);

static locale_t cloc(void)
{
    static locale_t c;
    if (!c)
        c = newlocale(LC_ALL_MASK, "C", (locale_t)0);
    return c;
}

static int isdir(const char *p) { struct stat st; return !stat(p, &st) && S_ISDIR(st.st_mode); }
static int isfile(const char *p) { struct stat st; return !stat(p, &st) && S_ISREG(st.st_mode); }
static const char *base(const char *p) { const char *b = strrchr(p, '/'); return b ? b + 1 : p; }
static int okname(const char *n) { return n && *n && !strchr(n, '/') && strcmp(n, ".") && strcmp(n, "..") && strlen(n) < EE_NAMELEN; }

static int copyout(char *buf, int max, const char *s)
{
    if (!buf || max <= 0)
        return 0;
    snprintf(buf, max, "%s", s);
    return 1;
}

/* '\' to '/', no trailing '/', the real path where it exists */
static char *fixpath(const char *path)
{
    char *s = strdup(path), *c, real[PATH_MAX];
    for (c = s; *c; c++)
        if (*c == '\\')
            *c = '/';
    while ((c = strrchr(s, '/')) && c != s && !c[1])
        *c = 0;
    if (realpath(s, real)) {
        free(s);
        s = strdup(real);
    }
    return s;
}

static int cmpstr(const void *a, const void *b) { return strcmp(*(char *const *)a, *(char *const *)b); }

/* sorted names of the folders (dirs) or tables in dir; -1 if dir is missing */
static int listdir(const char *dir, int dirs, char ***names)
{
    DIR *dp = opendir(dir);
    struct dirent *e;
    char p[PATH_MAX];
    int n = 0;
    *names = NULL;
    if (!dp)
        return -1;
    while ((e = readdir(dp))) {
        size_t len = strlen(e->d_name);
        snprintf(p, sizeof p, "%s/%s", dir, e->d_name);
        if (e->d_name[0] == '.' || !(dirs ? isdir(p) : len > 4 && !strcmp(e->d_name + len - 4, ".tbl") && isfile(p)))
            continue;
        *names = realloc(*names, (n + 1) * sizeof(char *));
        (*names)[n++] = dirs ? strdup(e->d_name) : strndup(e->d_name, len - 4);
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

static void ensure(void)
{
    Dl_info info;
    char p[PATH_MAX], *slash;
    if (tried)
        return;
    tried = 1;
    if (!dladdr((void *)ensure, &info) || !info.dli_fname)
        return;
    snprintf(p, sizeof p - 8, "%s", info.dli_fname);
    slash = strrchr(p, '/');
    strcpy(slash ? slash + 1 : p, "DataDrv");
    OpenModulePath(p);
}

const char *ee_server_dir(const char *server)
{
    int i;
    ensure();
    for (i = 0; server && i < nmods; i++)
        if (!strcmp(base(mods[i]), server))
            return mods[i];
    return NULL;
}

/* the folder of a server (level 1), database (2) or the file of a table (3) */
static int mkpath(char *out, int level, const char *s, const char *d, const char *t)
{
    const char *dir = ee_server_dir(s);
    if (!dir || (level > 1 && !okname(d)) || (level > 2 && !okname(t)))
        return 0;
    if (level == 1)
        snprintf(out, PATH_MAX, "%s", dir);
    else if (level == 2)
        snprintf(out, PATH_MAX, "%s/%s", dir, d);
    else
        snprintf(out, PATH_MAX, "%s/%s/%s.tbl", dir, d, t);
    return 1;
}

/* names of the servers (level 0), databases of s (1) or tables of s/d (2); -1 if missing */
static int names(int level, const char *s, const char *d, char ***out)
{
    char p[PATH_MAX];
    int i;
    *out = NULL;
    if (level == 0) {
        ensure();
        *out = malloc((nmods + 1) * sizeof(char *));
        for (i = 0; i < nmods; i++)
            (*out)[i] = strdup(base(mods[i]));
        return nmods;
    }
    return mkpath(p, level, s, d, NULL) ? listdir(p, level == 1, out) : -1;
}

static int count(int level, const char *s, const char *d)
{
    char **list;
    int n = names(level, s, d, &list);
    freelist(list, n);
    return n;
}

static int nameat(int level, const char *s, const char *d, int i, char *buf, int max)
{
    char **list;
    int n = names(level, s, d, &list), r = i >= 0 && i < n && copyout(buf, max, list[i]);
    freelist(list, n);
    return r;
}

/* '\n'-separated names into buf; returns their number */
static int joined(int level, const char *s, char *buf, int max)
{
    char **list, *out = NULL;
    size_t len = 0;
    int i, n = names(level, s, NULL, &list);
    FILE *f = open_memstream(&out, &len);
    for (i = 0; i < n; i++)
        fprintf(f, "%s%s", i ? "\n" : "", list[i]);
    fclose(f);
    copyout(buf, max, out);
    free(out);
    freelist(list, n);
    return n;
}

/* the dialogs' plain pick */
static int pick(int level, const char *s, char *buf, int max)
{
    char **list;
    int n = names(level, s, NULL, &list), i, r;
    for (i = 0; i < n; i++)
        if (buf && !strcmp(buf, list[i]))
            break;
    r = i < n ? 1 : n > 0 && copyout(buf, max, list[0]);
    freelist(list, n);
    return r;
}

/* tables in memory */

int ee_col(const ee_table *t, const char *name)
{
    int i;
    for (i = 0; name && i < t->ncol; i++)
        if (!strcmp(t->col[i], name))
            return i;
    return -1;
}

static int findcom(const ee_table *t, const char *name)
{
    int i;
    for (i = 0; name && i < t->ncom; i++)
        if (!strcmp(t->cname[i], name))
            return i;
    return -1;
}

static int findrow(const ee_table *t, double date)
{
    int i;
    for (i = 0; i < t->nrow; i++)
        if (fabs(t->row[i].date - date) < EPS)
            return i;
    return -1;
}

int ee_in_range(double date, double begin, double end)
{
    if (begin == 0 && end == 0)
        return 1;
    return date >= (begin == 0 ? -INFINITY : begin - EPS) && date <= (end == 0 ? INFINITY : end + EPS);
}

static void addcol(ee_table *t, const char *name)
{
    int i;
    t->col = realloc(t->col, (t->ncol + 1) * sizeof(char *));
    t->col[t->ncol++] = strdup(name);
    for (i = 0; i < t->nrow; i++) {
        t->row[i].v = realloc(t->row[i].v, t->ncol * sizeof(double));
        t->row[i].v[t->ncol - 1] = NAN;
    }
}

static void delcol(ee_table *t, int k)
{
    int i;
    free(t->col[k]);
    memmove(t->col + k, t->col + k + 1, (t->ncol - k - 1) * sizeof(char *));
    for (i = 0; i < t->nrow; i++)
        memmove(t->row[i].v + k, t->row[i].v + k + 1, (t->ncol - k - 1) * sizeof(double));
    t->ncol--;
}

static int insrow(ee_table *t, int at, double date)
{
    int k;
    t->row = realloc(t->row, (t->nrow + 1) * sizeof(ee_row));
    memmove(t->row + at + 1, t->row + at, (t->nrow - at) * sizeof(ee_row));
    t->nrow++;
    t->row[at].date = date;
    t->row[at].v = malloc((t->ncol + 1) * sizeof(double));
    for (k = 0; k < t->ncol; k++)
        t->row[at].v[k] = NAN;
    return at;
}

/* the record of that date, added in date order if missing */
static int newrow(ee_table *t, double date)
{
    int i = findrow(t, date);
    if (i >= 0)
        return i;
    for (i = 0; i < t->nrow && t->row[i].date < date; i++)
        ;
    return insrow(t, i, date);
}

static void delrow(ee_table *t, int i)
{
    free(t->row[i].v);
    memmove(t->row + i, t->row + i + 1, (t->nrow - i - 1) * sizeof(ee_row));
    t->nrow--;
}

static int cmprow(const void *a, const void *b)
{
    double x = ((const ee_row *)a)->date, y = ((const ee_row *)b)->date;
    return (x > y) - (x < y);
}

static void setcom(ee_table *t, const char *name, const char *text, int max)
{
    int k = findcom(t, name);
    if (k < 0) {
        t->cname = realloc(t->cname, (t->ncom + 1) * sizeof(char *));
        t->ctext = realloc(t->ctext, (t->ncom + 1) * sizeof(char *));
        t->cname[k = t->ncom++] = strdup(name);
    } else
        free(t->ctext[k]);
    t->ctext[k] = max > 0 ? strndup(text ? text : "", max) : strdup(text ? text : "");
}

void ee_free(ee_table *t)
{
    int i;
    for (i = 0; i < t->ncol; i++)
        free(t->col[i]);
    for (i = 0; i < t->nrow; i++)
        free(t->row[i].v);
    for (i = 0; i < t->ncom; i++) {
        free(t->cname[i]);
        free(t->ctext[i]);
    }
    free(t->col);
    free(t->row);
    free(t->cname);
    free(t->ctext);
    memset(t, 0, sizeof *t);
}

/* the table file */

static void unescape(char *s)
{
    char *o = s;
    for (; *s; s++)
        *o++ = *s != '\\' || !s[1] ? *s : *++s == 'n' ? '\n' : *s == 't' ? '\t' : *s == 'r' ? '\r' : *s;
    *o = 0;
}

int ee_load(const char *s, const char *d, const char *t, ee_table *tb)
{
    char p[PATH_MAX], *line = NULL, *a, *b, *c;
    size_t cap = 0;
    ssize_t len;
    FILE *fp;
    locale_t old;
    int k;
    memset(tb, 0, sizeof *tb);
    if (!mkpath(p, 3, s, d, t) || !(fp = fopen(p, "r")))
        return 0;
    old = uselocale(cloc());
    while ((len = getline(&line, &cap, fp)) > 0) {
        while (len && (line[len - 1] == '\n' || line[len - 1] == '\r'))
            line[--len] = 0;
        if (!strncmp(line, "column\t", 7))
            addcol(tb, line + 7);
        else if (!strncmp(line, "comment\t", 8) && (a = strchr(line + 8, '\t'))) {
            *a++ = 0;
            unescape(a);
            setcom(tb, line + 8, a, 0);
        } else if (!strncmp(line, "link\t", 5) && (b = strchr(a = line + 5, '\t')) && (c = strchr(b + 1, '\t'))) {
            *b++ = *c++ = 0;
            snprintf(tb->link[0], EE_NAMELEN, "%s", a);
            snprintf(tb->link[1], EE_NAMELEN, "%s", b);
            snprintf(tb->link[2], EE_NAMELEN, "%s", c);
        } else if (!strncmp(line, "row\t", 4)) {
            int i = insrow(tb, tb->nrow, strtod(line + 4, &c));
            for (k = 0; k < tb->ncol && *c == '\t'; k++)
                tb->row[i].v[k] = strtod(c + 1, &c);
        }
    }
    uselocale(old);
    free(line);
    fclose(fp);
    return 1;
}

int ee_save(const char *s, const char *d, const char *t, const ee_table *tb)
{
    char p[PATH_MAX], tmp[PATH_MAX + 8];
    const char *c;
    FILE *fp;
    locale_t old;
    int i, k, ok;
    if (!mkpath(p, 3, s, d, t))
        return 0;
    snprintf(tmp, sizeof tmp, "%s.tmp", p);
    if (!(fp = fopen(tmp, "w")))
        return 0;
    old = uselocale(cloc());
    if (tb->link[0][0])
        fprintf(fp, "link\t%s\t%s\t%s\n", tb->link[0], tb->link[1], tb->link[2]);
    for (i = 0; i < tb->ncol; i++)
        fprintf(fp, "column\t%s\n", tb->col[i]);
    for (i = 0; i < tb->ncom; i++) {
        fprintf(fp, "comment\t%s\t", tb->cname[i]);
        for (c = tb->ctext[i]; *c; c++)
            fputs(*c == '\\' ? "\\\\" : *c == '\n' ? "\\n" : *c == '\t' ? "\\t" : *c == '\r' ? "\\r" : (char[]){*c, 0}, fp);
        fputc('\n', fp);
    }
    for (i = 0; i < tb->nrow; i++) {
        fprintf(fp, "row\t%.17g", tb->row[i].date);
        for (k = 0; k < tb->ncol; k++)
            fprintf(fp, "\t%.17g", tb->row[i].v[k]);
        fputc('\n', fp);
    }
    uselocale(old);
    ok = !ferror(fp);
    ok &= !fclose(fp);
    return ok && !rename(tmp, p);
}

/* save a changed table, then free it */
static int store(const char *s, const char *d, const char *t, ee_table *tb, int ok)
{
    ok = ok && ee_save(s, d, t, tb);
    ee_free(tb);
    return ok;
}

int ee_bars(const ee_table *t, int period, double **bars)
{
    int c = ee_col(t, "Close") >= 0 ? ee_col(t, "Close") : t->ncol ? 0 : -1;
    int o = ee_col(t, "Open"), h = ee_col(t, "High"), l = ee_col(t, "Low"), vc = ee_col(t, "Volume");
    int i, n = 0;
    long long key = 0, span = (long long)period * 1000;
    double *b = NULL;
    *bars = malloc((t->nrow + 1) * 6 * sizeof(double));
    for (i = 0; i < t->nrow; i++) {
        const double *v = t->row[i].v;
        double close = c < 0 ? NAN : v[c], vol = vc < 0 || isnan(v[vc]) ? 0 : v[vc];
        double open = o < 0 ? close : v[o], high = h < 0 ? close : v[h], low = l < 0 ? close : v[l];
        long long ms = llround((t->row[i].date - 2) * 86400000.0), k = period > 0 ? ms / span - (ms % span < 0) : i;
        if (n == 0 || k != key) {
            b = *bars + 6 * n++;
            b[0] = period > 0 ? 2 + (double)(k * span) / 86400000.0 : t->row[i].date;
            b[1] = close, b[2] = high, b[3] = low, b[4] = open, b[5] = vol;
            key = k;
        } else {
            b[1] = close;
            b[2] = fmax(b[2], high);
            b[3] = fmin(b[3], low);
            b[5] += vol;
        }
    }
    return n;
}

/* the bars of a table; -1 if there is no table */
static int loadbars(const char *s, const char *d, const char *t, int period, double **bars)
{
    ee_table tb;
    int n;
    *bars = NULL;
    if (!ee_load(s, d, t, &tb))
        return -1;
    n = ee_bars(&tb, period, bars);
    ee_free(&tb);
    return n;
}

static void putbar(const double *b, double *close, double *high, double *low, double *open, double *volume)
{
    *close = b[1], *high = b[2], *low = b[3], *open = b[4], *volume = b[5];
}

/* modules */

EE_API int NumModules(void) { ensure(); return nmods; }
EE_API int MaxModuleName(void) { return PATH_MAX; }
EE_API int GetModuleName(int i, char *buf, int max) { ensure(); return i >= 0 && i < nmods && copyout(buf, max, mods[i]); }

EE_API int OpenModule(const char *path)
{
    char *p;
    int i, r;
    tried = 1;
    if (!path)
        return 0;
    p = fixpath(path);
    for (i = 0; i < nmods; i++)
        if (!strcmp(base(mods[i]), base(p))) {     /* open already, or another server of that name */
            r = !strcmp(mods[i], p);
            free(p);
            return r;
        }
    if (!isdir(p) || nmods == MAXMOD || strlen(base(p)) >= EE_NAMELEN) {
        free(p);
        return 0;
    }
    mods[nmods++] = p;
    return 1;
}

static void dropmod(int i)
{
    if (!strcmp(session, base(mods[i])))
        session[0] = 0;
    free(mods[i]);
    memmove(mods + i, mods + i + 1, (nmods - i - 1) * sizeof(char *));
    nmods--;
}

/* NULL closes all */
EE_API int CloseModule(const char *path)
{
    char *p;
    int i, n = 0;
    if (!path) {
        while (nmods)
            dropmod(0);
        return 1;
    }
    p = fixpath(path);
    for (i = nmods - 1; i >= 0; i--)
        if (!strcmp(mods[i], p))
            dropmod(i), n++;
    free(p);
    return n;
}

/* opens every server folder in the folder; returns their number */
EE_API int OpenModulePath(const char *path)
{
    char *dir, **list, p[PATH_MAX];
    int i, n, r = 0;
    tried = 1;
    if (!path)
        return 0;
    dir = fixpath(path);
    n = listdir(dir, 1, &list);
    for (i = 0; i < n; i++) {
        snprintf(p, sizeof p, "%s/%s", dir, list[i]);
        r += OpenModule(p);
    }
    freelist(list, n);
    free(dir);
    return r;
}

/* closes the modules opened from a folder, named by its path or, as Engine.Stop does, by its name */
EE_API int CloseModulePath(const char *path)
{
    char *dir, parent[PATH_MAX];
    int i, n = 0;
    if (!path)
        return 0;
    dir = fixpath(path);
    for (i = nmods - 1; i >= 0; i--) {
        snprintf(parent, sizeof parent, "%s", mods[i]);
        *strrchr(parent, '/') = 0;
        if (!strcmp(parent, dir) || (!strchr(dir, '/') && !strcmp(base(parent), dir)))
            dropmod(i), n++;
    }
    free(dir);
    return n;
}

/* dialogs */

EE_API int SelectServerDlg(void *hwnd, char *server, int max) { return pick(0, NULL, server, max); }
EE_API int SelectDatabaseDlg(void *hwnd, const char *server, char *db, int max) { return pick(1, server, db, max); }

/* opens (creates) the database named in the buffer, else picks the first one */
EE_API int OpenDatabaseDlg(void *hwnd, const char *server, char *db, int max)
{
    char p[PATH_MAX];
    if (db && *db)
        return mkpath(p, 2, server, db, NULL) && (isdir(p) || !mkdir(p, 0777));
    return pick(1, server, db, max);
}

/* servers */

EE_API int NumServers(void) { return count(0, NULL, NULL); }
EE_API int MaxServerName(void) { return EE_NAMELEN; }
EE_API int GetServerName(int i, char *buf, int max) { return nameat(0, NULL, NULL, i, buf, max); }
EE_API int EEServerList(char *buf, int max) { return joined(0, NULL, buf, max); }

EE_API int OpenServer(const char *s)
{
    if (!ee_server_dir(s) || (session[0] && strcmp(session, s)))
        return 0;
    snprintf(session, sizeof session, "%s", s);
    return 1;
}

EE_API int CloseServer(const char *s)
{
    if (!ee_server_dir(s))
        return 0;
    if (!strcmp(session, s))
        session[0] = 0;
    return 1;
}

/* databases */

EE_API int NumDatabases(const char *s) { return count(1, s, NULL); }
EE_API int MaxDatabaseName(const char *s) { return EE_NAMELEN; }
EE_API int GetDatabaseName(const char *s, int i, char *buf, int max) { return nameat(1, s, NULL, i, buf, max); }
EE_API int EEDatabaseList(const char *s, char *buf, int max) { return joined(1, s, buf, max); }

/* opens a database, creating its folder if missing */
EE_API int OpenDatabase(const char *s, const char *d)
{
    char p[PATH_MAX];
    int r = mkpath(p, 2, s, d, NULL) && (isdir(p) || !mkdir(p, 0777));
    if (r)
        snprintf(lastdb, sizeof lastdb, "%s", d);
    return r;
}

EE_API int CloseDatabase(const char *s, const char *d)
{
    char p[PATH_MAX];
    return mkpath(p, 2, s, d, NULL) && isdir(p);
}

EE_API int CreateDatabase(const char *s, const char *d)
{
    char p[PATH_MAX];
    return mkpath(p, 2, s, d, NULL) && !mkdir(p, 0777);
}

EE_API int DeleteDatabase(const char *s, const char *d)
{
    char p[PATH_MAX], f[PATH_MAX], **list;
    int i, n;
    if (!mkpath(p, 2, s, d, NULL))
        return 0;
    n = listdir(p, 0, &list);
    for (i = 0; i < n; i++)
        if (mkpath(f, 3, s, d, list[i]))
            unlink(f);
    freelist(list, n);
    return !rmdir(p);
}

/* tables */

EE_API int NumTables(const char *s, const char *d) { return count(2, s, d); }
EE_API int MaxTableName(const char *s, const char *d) { return EE_NAMELEN; }
EE_API int GetTableName(const char *s, const char *d, int i, char *buf, int max) { return nameat(2, s, d, i, buf, max); }

EE_API int OpenTable(const char *s, const char *d, const char *t)
{
    char p[PATH_MAX];
    return mkpath(p, 3, s, d, t) && isfile(p);
}

/* a NULL table closes every table of the database; no table stays open between calls here */
EE_API int CloseTable(const char *s, const char *d, const char *t)
{
    char p[PATH_MAX];
    return t ? OpenTable(s, d, t) : mkpath(p, 2, s, d, NULL) && isdir(p);
}

/* a new empty table, overwriting one of that name; with no database, the provider adds the symbol t to its
   index: a table of that symbol in the database opened last */
EE_API int CreateTable(const char *s, const char *d, const char *t)
{
    ee_table tb = {0};
    int r;
    if (!*d)
        setcom(&tb, "Symbol", t, 0);
    r = ee_save(s, *d ? d : lastdb, t, &tb);
    ee_free(&tb);
    return r;
}

EE_API int DeleteTable(const char *s, const char *d, const char *t)
{
    char p[PATH_MAX];
    return mkpath(p, 3, s, d, t) && !unlink(p);
}

static double enddate(const char *s, const char *d, const char *t, int last)
{
    ee_table tb;
    double r = NAN;
    if (ee_load(s, d, t, &tb) && tb.nrow)
        r = tb.row[last ? tb.nrow - 1 : 0].date;
    ee_free(&tb);
    return r;
}

EE_API double FirstDateTime(const char *s, const char *d, const char *t) { return enddate(s, d, t, 0); }
EE_API double LastDateTime(const char *s, const char *d, const char *t) { return enddate(s, d, t, 1); }

EE_API int GetDates(const char *s, const char *d, const char *t, double begin, double end, double *dates, int max)
{
    ee_table tb;
    int i, n = 0, r = ee_load(s, d, t, &tb);
    for (i = 0; i < tb.nrow && n < max; i++)
        if (ee_in_range(tb.row[i].date, begin, end))
            dates[n++] = tb.row[i].date;
    ee_free(&tb);
    return r;
}

/* the records in range take the given dates in order; extra records go, extra dates become new records */
EE_API int SetDates(const char *s, const char *d, const char *t, double begin, double end, const double *dates, int max)
{
    ee_table tb;
    int i, k = 0, r = ee_load(s, d, t, &tb);
    for (i = 0; i < tb.nrow; i++)
        if (ee_in_range(tb.row[i].date, begin, end)) {
            if (k < max)
                tb.row[i].date = dates[k++];
            else
                delrow(&tb, i--);
        }
    while (k < max)
        insrow(&tb, tb.nrow, dates[k++]);
    qsort(tb.row, tb.nrow, sizeof(ee_row), cmprow);
    return store(s, d, t, &tb, r);
}

/* columns */

EE_API int NumColumns(const char *s, const char *d, const char *t)
{
    ee_table tb;
    int n = ee_load(s, d, t, &tb) ? tb.ncol : -1;
    ee_free(&tb);
    return n;
}

EE_API int MaxColumnName(const char *s, const char *d, const char *t) { return EE_NAMELEN; }

EE_API int GetColumnName(const char *s, const char *d, const char *t, int i, char *buf, int max)
{
    ee_table tb;
    int r = ee_load(s, d, t, &tb) && i >= 0 && i < tb.ncol && copyout(buf, max, tb.col[i]);
    ee_free(&tb);
    return r;
}

EE_API int CreateColumn(const char *s, const char *d, const char *t, const char *c)
{
    ee_table tb;
    int r = ee_load(s, d, t, &tb) && okname(c) && ee_col(&tb, c) < 0;
    if (r)
        addcol(&tb, c);
    return store(s, d, t, &tb, r);
}

EE_API int DeleteColumn(const char *s, const char *d, const char *t, const char *c)
{
    ee_table tb;
    int r = ee_load(s, d, t, &tb) && ee_col(&tb, c) >= 0;
    if (r)
        delcol(&tb, ee_col(&tb, c));
    return store(s, d, t, &tb, r);
}

EE_API int GetColumn(const char *s, const char *d, const char *t, const char *c, double begin, double end, double *values, int max)
{
    ee_table tb;
    int i, n = 0, k = ee_load(s, d, t, &tb) ? ee_col(&tb, c) : -1;
    for (i = 0; k >= 0 && i < tb.nrow && n < max; i++)
        if (ee_in_range(tb.row[i].date, begin, end))
            values[n++] = tb.row[i].v[k];
    ee_free(&tb);
    return k >= 0;
}

EE_API int SetColumn(const char *s, const char *d, const char *t, const char *c, double begin, double end, const double *values, int max)
{
    ee_table tb;
    int i, n = 0, k = ee_load(s, d, t, &tb) ? ee_col(&tb, c) : -1;
    for (i = 0; k >= 0 && i < tb.nrow && n < max; i++)
        if (ee_in_range(tb.row[i].date, begin, end))
            tb.row[i].v[k] = values[n++];
    return store(s, d, t, &tb, k >= 0);
}

/* bulk write of the listed columns ("Date,Open,..."), column after column, max/columns records each;
   the records in (begin, end) are replaced; missing columns are added */
EE_API int SetData(const char *s, const char *d, const char *t, const char *columns, double begin, double end, const double *data, int max)
{
    ee_table tb;
    char *list, *name, *save;
    int idx[256], nc = 0, dc = -1, num, i, j, r = columns && ee_load(s, d, t, &tb);
    if (!r)
        return 0;
    list = strdup(columns);
    for (name = strtok_r(list, ",", &save); name && nc < 256; name = strtok_r(NULL, ",", &save), nc++) {
        if (!strcmp(name, "Date"))
            dc = nc;
        else if ((idx[nc] = ee_col(&tb, name)) < 0) {
            addcol(&tb, name);
            idx[nc] = tb.ncol - 1;
        }
    }
    free(list);
    num = nc ? max / nc : 0;
    for (i = tb.nrow - 1; dc >= 0 && i >= 0; i--)
        if (ee_in_range(tb.row[i].date, begin, end))
            delrow(&tb, i);
    for (j = 0; dc >= 0 && j < num; j++) {
        int r = newrow(&tb, data[dc * num + j]);
        for (i = 0; i < nc; i++)
            if (i != dc)
                tb.row[r].v[idx[i]] = data[i * num + j];
    }
    return store(s, d, t, &tb, dc >= 0);
}

/* records */

EE_API int NumRecords(const char *s, const char *d, const char *t, double begin, double end)
{
    ee_table tb;
    int i, n = ee_load(s, d, t, &tb) ? 0 : -1;
    for (i = 0; i < tb.nrow; i++)
        n += ee_in_range(tb.row[i].date, begin, end);
    ee_free(&tb);
    return n;
}

EE_API double GetRecordDate(const char *s, const char *d, const char *t, int i)
{
    ee_table tb;
    double r = ee_load(s, d, t, &tb) && i >= 0 && i < tb.nrow ? tb.row[i].date : NAN;
    ee_free(&tb);
    return r;
}

/* 0 when a record of that date exists */
EE_API int CreateRecord(const char *s, const char *d, const char *t, double date)
{
    ee_table tb;
    int r = ee_load(s, d, t, &tb) && !isnan(date) && findrow(&tb, date) < 0;
    if (r)
        newrow(&tb, date);
    return store(s, d, t, &tb, r);
}

EE_API int DeleteRecord(const char *s, const char *d, const char *t, double date)
{
    ee_table tb;
    int i = ee_load(s, d, t, &tb) ? findrow(&tb, date) : -1;
    if (i >= 0)
        delrow(&tb, i);
    return store(s, d, t, &tb, i >= 0);
}

EE_API int GetRecord(const char *s, const char *d, const char *t, double date, double *values, int max)
{
    ee_table tb;
    int k, i = ee_load(s, d, t, &tb) ? findrow(&tb, date) : -1;
    for (k = 0; i >= 0 && k < tb.ncol && k < max; k++)
        values[k] = tb.row[i].v[k];
    ee_free(&tb);
    return i >= 0;
}

EE_API int SetRecord(const char *s, const char *d, const char *t, double date, const double *values, int max)
{
    ee_table tb;
    int k, i = ee_load(s, d, t, &tb) ? findrow(&tb, date) : -1;
    for (k = 0; i >= 0 && k < tb.ncol && k < max; k++)
        tb.row[i].v[k] = values[k];
    return store(s, d, t, &tb, i >= 0);
}

/* comments */

EE_API int NumComments(const char *s, const char *d, const char *t)
{
    ee_table tb;
    int n = ee_load(s, d, t, &tb) ? tb.ncom : -1;
    ee_free(&tb);
    return n;
}

/* room for the longest comment text, at least EE_NAMELEN (comment names use it too) */
EE_API int MaxCommentText(const char *s, const char *d, const char *t)
{
    ee_table tb;
    int i, n = EE_NAMELEN;
    ee_load(s, d, t, &tb);
    for (i = 0; i < tb.ncom; i++)
        if ((int)strlen(tb.ctext[i]) >= n)
            n = strlen(tb.ctext[i]) + 1;
    ee_free(&tb);
    return n;
}

EE_API int GetCommentName(const char *s, const char *d, const char *t, int i, char *buf, int max)
{
    ee_table tb;
    int r = ee_load(s, d, t, &tb) && i >= 0 && i < tb.ncom && copyout(buf, max, tb.cname[i]);
    ee_free(&tb);
    return r;
}

EE_API int GetCommentText(const char *s, const char *d, const char *t, const char *c, char *buf, int max)
{
    ee_table tb;
    int k = ee_load(s, d, t, &tb) ? findcom(&tb, c) : -1, r = k >= 0 && copyout(buf, max, tb.ctext[k]);
    ee_free(&tb);
    return r;
}

/* the text is cut to max characters when max > 0 */
EE_API int SetCommentText(const char *s, const char *d, const char *t, const char *c, const char *text, int max)
{
    ee_table tb;
    int r = ee_load(s, d, t, &tb) && okname(c) && !strpbrk(c, "\t\n");
    if (r)
        setcom(&tb, c, text, max);
    return store(s, d, t, &tb, r);
}

/* the named comment of every table of the database that has it, a "table<TAB>text" line each */
EE_API int GetComments(const char *s, const char *d, const char *t, const char *c, char *buf, int max)
{
    ee_table tb;
    char **list, *out = NULL;
    size_t len = 0;
    int i, k, n = names(2, s, d, &list);
    FILE *f = open_memstream(&out, &len);
    for (i = 0; i < n; i++) {
        if (ee_load(s, d, list[i], &tb) && (k = findcom(&tb, c)) >= 0)
            fprintf(f, "%s%s\t%s", ftell(f) ? "\n" : "", list[i], tb.ctext[k]);
        ee_free(&tb);
    }
    fclose(f);
    k = n >= 0 && copyout(buf, max, out);
    free(out);
    freelist(list, n);
    return k;
}

/* sets the named comment of each table given by a "table<TAB>text" line, as GetComments writes them */
EE_API int SetComments(const char *s, const char *d, const char *t, const char *c, const char *text, int max)
{
    char *all, *line, *save, *tab;
    int r = text != NULL;
    if (!r)
        return 0;
    all = max > 0 ? strndup(text, max) : strdup(text);
    for (line = strtok_r(all, "\n", &save); line; line = strtok_r(NULL, "\n", &save))
        if ((tab = strchr(line, '\t'))) {
            *tab = 0;
            r &= SetCommentText(s, d, line, c, tab + 1, 0);
        }
    free(all);
    return r;
}

/* bars */

/* the table's own period, in seconds: 1 period, or 0 with fewer than two records */
EE_API int EEBarPeriods(const char *s, const char *d, const char *t, int *periods, int max)
{
    ee_table tb;
    double step = 0, sec;
    int i;
    ee_load(s, d, t, &tb);
    for (i = 1; i < tb.nrow; i++)
        if ((sec = (tb.row[i].date - tb.row[i - 1].date) * 86400) >= 0.5 && (step == 0 || sec < step))
            step = sec;
    ee_free(&tb);
    if (step == 0 || max < 1 || !periods)
        return 0;
    periods[0] = (int)lround(step);
    return 1;
}

/* bars are made from the records on each call: nothing to refresh */
EE_API int EEUpdateBars(const char *s, const char *d, const char *t, int period) { return period >= 0 && OpenTable(s, d, t); }

EE_API int EENumBars(const char *s, const char *d, const char *t, int period, double begin, double end)
{
    double *b;
    int i, n = 0, nb = loadbars(s, d, t, period, &b);
    for (i = 0; i < nb; i++)
        n += ee_in_range(b[6 * i], begin, end);
    free(b);
    return nb < 0 ? -1 : n;
}

/* the time of a bar; index -1 is the last */
static double bartime(const char *s, const char *d, const char *t, int period, int index)
{
    double *b, r;
    int nb = loadbars(s, d, t, period, &b);
    if (index == -1)
        index = nb - 1;
    r = index >= 0 && index < nb ? b[6 * index] : NAN;
    free(b);
    return r;
}

EE_API double EEBarTime(const char *s, const char *d, const char *t, int period, int index) { return index < 0 ? NAN : bartime(s, d, t, period, index); }
EE_API double EEFirstBarTime(const char *s, const char *d, const char *t, int period) { return bartime(s, d, t, period, 0); }
EE_API double EELastBarTime(const char *s, const char *d, const char *t, int period) { return bartime(s, d, t, period, -1); }

EE_API int EEGetBar(const char *s, const char *d, const char *t, int period, double date, double *close, double *high, double *low, double *open, double *volume)
{
    double *b;
    int i, nb = loadbars(s, d, t, period, &b);
    for (i = 0; i < nb && fabs(b[6 * i] - date) >= EPS; i++)
        ;
    if (i < nb)
        putbar(b + 6 * i, close, high, low, open, volume);
    free(b);
    return i < nb;
}

EE_API int EEGetLastBar(const char *s, const char *d, const char *t, int period, double *date, double *close, double *high, double *low, double *open, double *volume)
{
    double *b;
    int nb = loadbars(s, d, t, period, &b);
    if (nb > 0) {
        *date = b[6 * (nb - 1)];
        putbar(b + 6 * (nb - 1), close, high, low, open, volume);
    }
    free(b);
    return nb > 0;
}

/* the bars in range, up to max; a 0 date after the last one marks the end */
EE_API int EEGetBars(const char *s, const char *d, const char *t, int period, double begin, double end,
                     double *dates, double *close, double *high, double *low, double *open, double *volume, int max)
{
    double *b;
    int i, n = 0, nb = loadbars(s, d, t, period, &b);
    for (i = 0; i < nb && n < max; i++)
        if (ee_in_range(b[6 * i], begin, end)) {
            dates[n] = b[6 * i];
            putbar(b + 6 * i, close + n, high + n, low + n, open + n, volume + n);
            n++;
        }
    if (n < max)
        dates[n] = 0;
    free(b);
    return nb >= 0;
}

/* operations */

EE_API int EECopyTable(const char *ss, const char *sd, const char *st, const char *ts, const char *td, const char *tt)
{
    ee_table tb;
    int r = ee_load(ss, sd, st, &tb);
    tb.link[0][0] = 0;
    return store(ts, td, tt, &tb, r);
}

/* the target becomes a copy of the source that EEUpdateTable refreshes */
EE_API int EELinkTable(const char *ts, const char *td, const char *tt, const char *ss, const char *sd, const char *st)
{
    ee_table tb;
    int r = ee_load(ss, sd, st, &tb);
    snprintf(tb.link[0], EE_NAMELEN, "%s", ss);
    snprintf(tb.link[1], EE_NAMELEN, "%s", sd);
    snprintf(tb.link[2], EE_NAMELEN, "%s", st);
    return store(ts, td, tt, &tb, r);
}

EE_API int EEUpdateTable(const char *s, const char *d, const char *t)
{
    ee_table tb;
    char link[3][EE_NAMELEN];
    int r = ee_load(s, d, t, &tb);
    memcpy(link, tb.link, sizeof link);
    ee_free(&tb);
    return r && (!link[0][0] || EELinkTable(s, d, t, link[0], link[1], link[2]));
}

/* table properties (006 TableProperties): from the table's comments of those names, its columns and dates */
typedef struct {
    char Name[256], Symbol[32], Country[64], Exchange[64], Sector[64], Industry[64], Category[64];
    int Optionable, MaturityYear, MaturityMonth, IsActive, Intraday, RealTime, NumberOfColumns;
    double FirstDateTime, LastDateTime, LastUpdateTime;
} ee_props;

static int tableinfo(const char *s, const char *d, const char *t, ee_props *p)
{
    static const char *txt[] = {"Symbol", "Country", "Exchange", "Sector", "Industry", "Category"};
    static const char *num[] = {"Optionable", "MaturityYear", "MaturityMonth", "IsActive", "Intraday", "RealTime"};
    char *field[] = {p->Symbol, p->Country, p->Exchange, p->Sector, p->Industry, p->Category}, path[PATH_MAX];
    int size[] = {32, 64, 64, 64, 64, 64}, *ival[] = {&p->Optionable, &p->MaturityYear, &p->MaturityMonth, &p->IsActive, &p->Intraday, &p->RealTime};
    ee_table tb;
    struct stat st;
    struct tm tm;
    int i, k;
    if (!ee_load(s, d, t, &tb))
        return 0;
    memset(p, 0, sizeof *p);
    snprintf(p->Name, sizeof p->Name, "%s", t);
    for (i = 0; i < 6; i++) {
        if ((k = findcom(&tb, txt[i])) >= 0)
            snprintf(field[i], size[i], "%s", tb.ctext[k]);
        if ((k = findcom(&tb, num[i])) >= 0)
            *ival[i] = atoi(tb.ctext[k]);
    }
    p->NumberOfColumns = tb.ncol;
    p->FirstDateTime = tb.nrow ? tb.row[0].date : NAN;
    p->LastDateTime = tb.nrow ? tb.row[tb.nrow - 1].date : NAN;
    mkpath(path, 3, s, d, t);
    stat(path, &st);
    localtime_r(&st.st_mtime, &tm);
    p->LastUpdateTime = 25569.0 + (double)(st.st_mtime + tm.tm_gmtoff) / 86400.0;
    ee_free(&tb);
    return 1;
}

EE_API int EETableInfo(const char *s, const char *d, const char *t, ee_props *p) { return tableinfo(s, d, t, p); }

static int match(const char *want, const char *have) { return !*want || strcasestr(have, want); }

/* a header line, then "Name,Symbol,Exchange,Category,Industry,Sector,Country" of each table whose
   properties hold every non-empty field of the filter (any case) */
EE_API int EEFindTable(const char *s, const char *d, ee_props filter, char *buf, int max)
{
    ee_props p;
    char **list, *out = NULL;
    size_t len = 0;
    int i, r, n = names(2, s, d, &list);
    FILE *f = open_memstream(&out, &len);
    fputs("Name,Symbol,Exchange,Category,Industry,Sector,Country", f);
    for (i = 0; i < n; i++)
        if (tableinfo(s, d, list[i], &p) && match(filter.Name, p.Name) && match(filter.Symbol, p.Symbol) &&
            match(filter.Exchange, p.Exchange) && match(filter.Category, p.Category) && match(filter.Industry, p.Industry) &&
            match(filter.Sector, p.Sector) && match(filter.Country, p.Country))
            fprintf(f, "\n%s,%s,%s,%s,%s,%s,%s", p.Name, p.Symbol, p.Exchange, p.Category, p.Industry, p.Sector, p.Country);
    fclose(f);
    r = n >= 0 && copyout(buf, max, out);
    free(out);
    freelist(list, n);
    return r;
}
