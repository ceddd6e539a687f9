/* Stand-in for the native price history shim (pricehistorymgr_shim.dll), built to libpricehistorymgr_shim.so. */
/*
 * A communicator works on the session of the fxcore2 stand-in (stubs/fxcore2): its native session is the price
 * server's address (a quotes server folder, see quotesmgr2.c) and whether it is logged in. The communicator is
 * ready while its session is; when it first sees it ready it opens its quotes manager on that server and its data
 * folder (trading day from 17:00). Readiness is looked at on isReady and sendRequest, which tell the status
 * listeners of a change. A request runs as three tasks of that quotes manager: the quotes catalogue of its
 * instrument, the quotes to prepare, then its bars; the listeners hear it completed with its bars, cancelled or
 * failed. Its count: 0 takes the bars from `from` to `to`, N > 0 the first N from `from`, -N the last N up to `from`.
 * The timeframe factory makes timeframes from candle period names ("m1", "H1", "D1"...), kept for the process.
 */
#define _GNU_SOURCE
#include "quotesmgr2.h"
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { PH_QUOTES_MANAGER, PH_NOT_READY, PH_BAD_ARGUMENTS, PH_OTHER };   /* PriceHistoryError.ErrorCode (047) */

typedef struct { const char *url; intptr_t connected; } o2g_session;       /* the fxcore2 stand-in's session */
typedef struct { char id[16]; int unit, len; } o2g_timeframe;
typedef struct { int code; char *message; qm_error *qm; } ph_error;
typedef struct { void (*completed)(void *req, void *resp); void (*cancelled)(void *req); void (*failed)(void *req, void *err); } ph_listener;
typedef struct { void (*changed)(char ready); void (*initFailed)(void *err); } ph_status_listener;
typedef struct { int refs, n, cap; double (*bars)[10]; } ph_response;
typedef struct ph_comm { int refs, ready, nls, nsls; o2g_session *session; char *data; void *qm; pthread_mutex_t mu;
                         ph_listener *ls[16]; ph_status_listener *sls[16]; } ph_comm;
typedef struct ph_req { int refs, busy, stage, count; volatile int cancelled; char instr[32]; o2g_timeframe *tf;
                        double from, to; ph_comm *comm; void *task, *cb; ph_response *resp; qm_error *error; struct ph_req *next; } ph_req;
enum { ST_CATALOG, ST_PREPARE, ST_RECEIVE };
enum { DONE_COMPLETED, DONE_CANCELLED, DONE_FAILED, DONE_UNSENT };

static pthread_mutex_t g_mu = PTHREAD_MUTEX_INITIALIZER;
static ph_req *g_inflight;
static struct { int n; o2g_timeframe *items[64]; } g_timeframes;

/* ---- errors ---- */
static qm_error *qm_copy(qm_error *e)
{
    qm_error *c = malloc(sizeof *c);
    *c = *e;
    c->message = strdup(e->message ? e->message : "");
    return c;
}
static ph_error *ph_err(int code, const char *message, qm_error *qm)
{
    ph_error *e = calloc(1, sizeof *e);
    e->code = qm ? PH_QUOTES_MANAGER : code;
    e->message = strdup(qm && qm->message ? qm->message : message);
    e->qm = qm;
    return e;
}
static int fail(void **out, ph_error *e) { *out = e; return 0; }
API const char *PriceHistoryError_getMessage(ph_error *e) { return e->message; }
API int PriceHistoryError_getCode(ph_error *e) { return e->code; }
API void *PriceHistoryError_getQuotesManagerError(ph_error *e) { return e->qm ? qm_copy(e->qm) : NULL; }
API void PriceHistoryError_release(ph_error *e) { if (e) { QuotesManagerError_release(e->qm); free(e->message); free(e); } }

/* ---- communicator ---- */
API void *PriceHistoryCommunicatorFactory_createCommunicator(o2g_session *session, const char *dataPath, void **outError)
{
    ph_comm *c;
    if (!session || !dataPath || !*dataPath) return fail(outError, ph_err(PH_BAD_ARGUMENTS, "A session and a data path are required", NULL)), NULL;
    c = calloc(1, sizeof *c);
    c->refs = 1; c->session = session; c->data = strdup(dataPath);
    pthread_mutex_init(&c->mu, NULL);
    return c;
}
static void comm_unref(ph_comm *c)
{
    if (__atomic_sub_fetch(&c->refs, 1, __ATOMIC_ACQ_REL)) return;
    if (c->qm) QuotesManager_release(c->qm);
    free(c->data); free(c);
}
API void PriceHistoryCommunicator_release(ph_comm *c)
{
    pthread_mutex_lock(&c->mu);
    c->nls = c->nsls = 0;   /* its requests still running tell no one */
    pthread_mutex_unlock(&c->mu);
    comm_unref(c);
}

static int check_ready(ph_comm *c)
{
    ph_status_listener *sls[16];
    int ready, changed, n, i;
    void *e = NULL;
    pthread_mutex_lock(&c->mu);
    ready = c->session->connected != 0;
    if (ready && !c->qm && !(c->qm = QuotesManagerFactory_createManager(c->session->url, 0, c->data, &e, -7, 0))) ready = 0;
    changed = ready != c->ready;
    c->ready = ready;
    memcpy(sls, c->sls, sizeof sls);
    n = c->nsls;
    pthread_mutex_unlock(&c->mu);
    if (e) {
        ph_error *pe = ph_err(PH_OTHER, "", e);
        for (i = 0; i < n; i++) sls[i]->initFailed(pe);
        PriceHistoryError_release(pe);
    } else if (changed) for (i = 0; i < n; i++) sls[i]->changed((char) ready);
    return ready;
}
API int PriceHistoryCommunicator_isReady(ph_comm *c) { return check_ready(c); }
API void *PriceHistoryCommunicator_getQuotesManager(ph_comm *c) { return check_ready(c) ? QuotesManager_addRef(c->qm) : NULL; }
API void PriceHistoryCommunicator_releaseQuotesManager(void *qm) { QuotesManager_release(qm); }

/* ---- listeners ---- */
API void *PriceHistoryCommunicator_createNativeCommunicatorListener(void *completed, void *cancelled, void *failed)
{
    ph_listener *l = malloc(sizeof *l);
    l->completed = completed; l->cancelled = cancelled; l->failed = failed;
    return l;
}
API void PriceHistoryCommunicator_releaseNativeCommunicatorListener(void *l) { free(l); }
API void *PriceHistoryCommunicator_createNativeCommunicatorStatusListener(void *changed, void *initFailed)
{
    ph_status_listener *l = malloc(sizeof *l);
    l->changed = changed; l->initFailed = initFailed;
    return l;
}
API void PriceHistoryCommunicator_releaseNativeCommunicatorStatusListener(void *l) { free(l); }
static void add(ph_comm *c, void **list, int *n, void *l)
{
    pthread_mutex_lock(&c->mu);
    if (*n < 16) list[(*n)++] = l;
    pthread_mutex_unlock(&c->mu);
}
static void remove_from(ph_comm *c, void **list, int *n, void *l)
{
    int i;
    pthread_mutex_lock(&c->mu);
    for (i = 0; i < *n; i++) if (list[i] == l) { list[i] = list[--*n]; break; }
    pthread_mutex_unlock(&c->mu);
}
API void PriceHistoryCommunicator_addListener(ph_comm *c, void *l) { add(c, (void **) c->ls, &c->nls, l); }
API void PriceHistoryCommunicator_removeListener(ph_comm *c, void *l) { remove_from(c, (void **) c->ls, &c->nls, l); }
API void PriceHistoryCommunicator_addStatusListener(ph_comm *c, void *l) { add(c, (void **) c->sls, &c->nsls, l); }
API void PriceHistoryCommunicator_removeStatusListener(ph_comm *c, void *l) { remove_from(c, (void **) c->sls, &c->nsls, l); }

/* ---- timeframes ---- */
API void *PriceHistoryCommunicator_getTimeframeFactory(ph_comm *c) { return &g_timeframes; }
API void *TimeframeFactory_create(void *factory, const char *id)
{
    int unit, len, i;
    o2g_timeframe *t = NULL;
    if (!id || !CandlePeriod_parsePeriod(id, &unit, &len) || strlen(id) >= sizeof t->id) return NULL;
    pthread_mutex_lock(&g_mu);
    for (i = 0; i < g_timeframes.n && !t; i++) if (!strcmp(g_timeframes.items[i]->id, id)) t = g_timeframes.items[i];
    if (!t && g_timeframes.n < 64) {
        t = g_timeframes.items[g_timeframes.n++] = malloc(sizeof *t);
        strcpy(t->id, id); t->unit = unit; t->len = len;
    }
    pthread_mutex_unlock(&g_mu);
    return t;
}

/* ---- responses ---- */
static void resp_unref(ph_response *r) { if (r && __atomic_sub_fetch(&r->refs, 1, __ATOMIC_ACQ_REL) == 0) { free(r->bars); free(r); } }
API void PriceHistoryCommunicatorResponse_release(ph_response *r) { resp_unref(r); }
API int PriceHistoryCommunicatorResponse_getBars(ph_comm *c, ph_response *r, double **bars) { *bars = (double *) r->bars; return r->n; }

/* ---- requests ---- */
API void *PriceHistoryCommunicator_createRequest(ph_comm *c, const char *instr, o2g_timeframe *tf, double from, double to, int count, void **outError)
{
    ph_req *r;
    if (!instr || !*instr || strlen(instr) >= sizeof r->instr || !tf || (!count && to && to < from))
        return fail(outError, ph_err(PH_BAD_ARGUMENTS, "Bad request arguments", NULL)), NULL;
    r = calloc(1, sizeof *r);
    r->refs = 1; r->tf = tf; r->from = from; r->to = to; r->count = count;
    strcpy(r->instr, instr);
    return r;
}
static void req_unref(ph_req *r) { if (__atomic_sub_fetch(&r->refs, 1, __ATOMIC_ACQ_REL) == 0) { resp_unref(r->resp); free(r); } }
API void PriceHistoryCommunicatorRequest_release(ph_req *r) { req_unref(r); }

static ph_req *find(void *task)
{
    ph_req *r;
    pthread_mutex_lock(&g_mu);
    for (r = g_inflight; r && r->task != task; r = r->next) ;
    pthread_mutex_unlock(&g_mu);
    return r;
}
static void drop_task(ph_req *r)
{
    void (*release_task[])(void *) = { UpdateQuotesCatalogTask_release, PrepareQuotesTask_release, ReceiveBarQuotesTask_release };
    void (*release_cb[])(void *) = { UpdateQuotesCatalogCallback_release, PrepareQuotesCallback_release, ReceiveBarQuotesCallback_release };
    if (r->task) release_task[r->stage](r->task);
    if (r->cb) release_cb[r->stage](r->cb);
    r->task = r->cb = NULL;
}
/* ends a request: out of the in-flight list, then its listeners are told (none when it was not sent) */
static void done(ph_req *r, int how)
{
    ph_comm *c = r->comm;
    ph_listener *ls[16];
    ph_req **p;
    ph_response *resp = r->resp;
    ph_error *e = NULL;
    int n, i;
    pthread_mutex_lock(&g_mu);
    for (p = &g_inflight; *p && *p != r; p = &(*p)->next) ;
    if (*p) *p = r->next;
    drop_task(r);
    r->busy = 0;
    r->resp = NULL;
    pthread_mutex_unlock(&g_mu);
    pthread_mutex_lock(&c->mu);
    memcpy(ls, c->ls, sizeof ls);
    n = c->nls;
    pthread_mutex_unlock(&c->mu);
    if (how == DONE_FAILED) e = ph_err(PH_OTHER, "The request failed", r->error);
    r->error = NULL;
    for (i = 0; i < n && how != DONE_UNSENT; i++)
        if (how == DONE_COMPLETED) { __atomic_add_fetch(&resp->refs, 1, __ATOMIC_ACQ_REL); ls[i]->completed(r, resp); }
        else if (how == DONE_CANCELLED) ls[i]->cancelled(r);
        else ls[i]->failed(r, e);
    PriceHistoryError_release(e);
    resp_unref(resp);
    req_unref(r);
    comm_unref(c);
}

static void on_stage_done(void *task);
static void on_failed(void *task, void *e) { ph_req *r = find(task); if (r) { if (!r->error) r->error = qm_copy(e); done(r, DONE_FAILED); } }
static void on_cancelled(void *task) { ph_req *r = find(task); if (r) done(r, DONE_CANCELLED); }
static void on_update(void *task, void *e) { ph_req *r = find(task); if (r && e && !r->error) r->error = qm_copy(e); }
static void on_bar(void *task, double date, double bo, double bh, double bl, double bc, double bv, double ao, double ah,
                   double al, double ac, double av)
{
    ph_req *r = find(task);
    ph_response *s = r ? r->resp : NULL;
    if (!s || (r->count > 0 && s->n >= r->count)) return;
    if (s->n == s->cap) s->bars = realloc(s->bars, (s->cap = s->cap ? 2 * s->cap : 256) * sizeof *s->bars);
    memcpy(s->bars[s->n++], (double[10]) { date, bo, bh, bl, bc, ao, ah, al, ac, bv }, sizeof *s->bars);
}
static void on_received(void *task, double lastMinute, double lastMinuteVolume) { ph_req *r = find(task); if (r) done(r, DONE_COMPLETED); }

/* starts the request's stage as a task of its quotes manager; 0 with the error when it cannot */
static int start_stage(ph_req *r, qm_error **e)
{
    void *qm = r->comm->qm;
    double start = r->count < 0 ? 0 : r->from, end = r->count < 0 ? r->from : r->count > 0 ? 0 : r->to;
    pthread_mutex_lock(&g_mu);
    if (r->stage == ST_CATALOG) {
        r->cb = UpdateQuotesCatalogCallback_create(on_failed, on_stage_done, on_cancelled);
        r->task = QuotesManager_createUpdateQuotesCatalogTask(qm, r->instr, "m1", r->cb, (void **) e);
    } else if (r->stage == ST_PREPARE) {
        r->cb = PrepareQuotesCallback_create(on_update, on_stage_done, on_cancelled);
        r->task = QuotesManager_createPrepareQuotesTask(qm, r->instr, start, end, 0, r->tf->id, r->cb, (void **) e);
    } else {
        r->cb = ReceiveBarQuotesCallback_create(on_bar, on_failed, on_received, on_cancelled);
        r->task = QuotesManager_createReceiveBarQuotesTask(qm, r->instr, start, end, r->count < 0 ? -r->count : 0, r->tf->id, r->cb, (void **) e);
    }
    pthread_mutex_unlock(&g_mu);
    return r->task && QuotesManager_executeTask(qm, r->task, (void **) e);
}
static void on_stage_done(void *task)
{
    ph_req *r = find(task);
    qm_error *e = NULL;
    if (!r) return;
    if (r->cancelled || r->error) { done(r, r->error ? DONE_FAILED : DONE_CANCELLED); return; }
    pthread_mutex_lock(&g_mu);
    drop_task(r);
    r->stage++;
    pthread_mutex_unlock(&g_mu);
    if (!start_stage(r, &e)) { r->error = e; done(r, DONE_FAILED); }
}

API int PriceHistoryCommunicator_sendRequest(ph_comm *c, ph_req *r, void **outError)
{
    qm_error *e = NULL;
    if (!check_ready(c)) return fail(outError, ph_err(PH_NOT_READY, "The communicator is not ready", NULL));
    pthread_mutex_lock(&g_mu);
    if (r->busy) { pthread_mutex_unlock(&g_mu); return fail(outError, ph_err(PH_OTHER, "The request is sent already", NULL)); }
    r->busy = 1; r->cancelled = 0; r->stage = ST_CATALOG; r->comm = c;
    r->resp = calloc(1, sizeof *r->resp);
    r->resp->refs = 1;
    r->next = g_inflight;
    g_inflight = r;
    __atomic_add_fetch(&r->refs, 1, __ATOMIC_ACQ_REL);
    __atomic_add_fetch(&c->refs, 1, __ATOMIC_ACQ_REL);
    pthread_mutex_unlock(&g_mu);
    if (start_stage(r, &e)) return 1;
    done(r, DONE_UNSENT);
    return fail(outError, ph_err(PH_OTHER, "The request cannot be sent", e));
}
API void PriceHistoryCommunicator_cancelRequest(ph_comm *c, ph_req *r)
{
    pthread_mutex_lock(&g_mu);
    r->cancelled = 1;
    if (r->busy && r->task) QuotesManager_cancelTask(c->qm, r->task);
    pthread_mutex_unlock(&g_mu);
}
