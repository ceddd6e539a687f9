/* Stand-in for the native quotes manager shim (quotesmgr2_shim.dll): what its C files share. */
#ifndef QUOTESMGR2_H
#define QUOTESMGR2_H

#define API __attribute__((visibility("default")))

/* QuotesManagerError.ErrorCode (048) */
enum { QM_LOCKED, QM_CATALOG_BUSY, QM_CACHE_BUSY, QM_CACHE_CORRUPTED, QM_SERVER_ERROR, QM_LOADING_ERROR,
       QM_LOADER_ERROR, QM_NOT_FOUND, QM_BAD_ARGUMENT, QM_OTHER };

typedef struct { char *message; int code, subCode; } qm_error;

/* CandlePeriod.Unit (048) */
enum { U_TICK, U_MINUTE, U_HOUR, U_DAY, U_WEEK, U_MONTH };

/* the entry points the price history shim calls */
API void *QuotesManagerFactory_createManager(const char *host, int port, const char *dataPath, void **outError, int dayOffset, int weekOffset);
API void *QuotesManager_addRef(void *m);
API void QuotesManager_release(void *m);
API void *QuotesManager_createUpdateQuotesCatalogTask(void *m, const char *instrument, const char *tf, void *cb, void **outError);
API void *QuotesManager_createPrepareQuotesTask(void *m, const char *instrument, double start, double end, int minCount, const char *tf, void *cb, void **outError);
API void *QuotesManager_createReceiveBarQuotesTask(void *m, const char *instrument, double start, double end, int count, const char *tf, void *cb, void **outError);
API int QuotesManager_executeTask(void *m, void *t, void **outError);
API void QuotesManager_cancelTask(void *m, void *t);
API void *UpdateQuotesCatalogCallback_create(void *failed, void *completed, void *canceled);
API void *PrepareQuotesCallback_create(void *update, void *completed, void *canceled);
API void *ReceiveBarQuotesCallback_create(void *next, void *failed, void *completed, void *canceled);
API void UpdateQuotesCatalogCallback_release(void *cb);
API void PrepareQuotesCallback_release(void *cb);
API void ReceiveBarQuotesCallback_release(void *cb);
API void UpdateQuotesCatalogTask_release(void *t);
API void PrepareQuotesTask_release(void *t);
API void ReceiveBarQuotesTask_release(void *t);
API void QuotesManagerError_release(void *e);
API int CandlePeriod_parsePeriod(const char *name, int *unit, int *unitLength);

#endif
