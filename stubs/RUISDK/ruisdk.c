/* Stand-in for the usage-telemetry SDK's native library (ruiSDK_5.3.0.x64.dll), built to libruiSDK_5.3.0.x64.so:
   the exports 042 binds, on an instance that keeps in memory what the program tells it. */
/*
 * Results and states are those of 042's RUIResult and RUIState. An instance is created; CreateConfig gives it the
 * product and the server; StartSDK starts it; events, exceptions and sessions are tracked only while it runs and
 * wait in the instance until a sync hands them to the server, which can't be had: the instance keeps what it sent.
 * Sync and TestConnection need a config (the server's address). OptOut drops what waits and ends the tracking.
 * The server holds no reach-out messages. The licence-key calls refuse. Strings handed out are freed by ruiFree.
 */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define API __attribute__((visibility("default")))

enum { OK, ERR, INVALID_PARAMETER, INVALID_STATE, NO_CONFIG, NOT_STARTED, LICENSE_INVALID };
enum { CREATED, CONFIG_CREATED, STARTED, STOPPED, OPTED_OUT };

typedef struct { char *text; size_t len; } Buf;

typedef struct
{
    int state;
    char *configPath, *productID, *appName, *serverURL, *aesKey;
    int protocol, multiSession, reachOutOnAutoSync;
    char *proxy, *edition, *language, *version, *build, *clientID;
    unsigned short proxyPort;
    int license[5];
    Buf properties, sessions, pending, sent;
    void *handler, *closer, *getReadyForNext, *arg;
} Instance;

typedef struct { const char *className, *methodName, *message, *stackTrace; } ExceptionEvent;
typedef struct { const char *name, *value; } NameValue;

static void set(char **field, const char *value)
{
    free(*field);
    *field = strdup(value ? value : "");
}

static void append(Buf *b, const char *format, ...)
{
    va_list args;
    int n;
    va_start(args, format);
    n = vsnprintf(NULL, 0, format, args);
    va_end(args);
    b->text = realloc(b->text, b->len + n + 1);
    va_start(args, format);
    vsnprintf(b->text + b->len, n + 1, format, args);
    va_end(args);
    b->len += n;
}

static void clear(Buf *b)
{
    b->len = 0;
    if (b->text)
        *b->text = 0;
}

static int empty(const char *s) { return !s || !*s; }

/* The line of an open session in the sessions buffer ("id\n"), or NULL. */
static char *findSession(Instance *i, const char *id)
{
    size_t n = strlen(id);
    char *p = i->sessions.text;
    while (p && *p)
    {
        char *end = strchr(p, '\n');
        if ((size_t)(end - p) == n && strncmp(p, id, n) == 0)
            return p;
        p = end + 1;
    }
    return NULL;
}

/* Whether an event may be tracked now in the session given ("" for none). */
static int trackable(Instance *i, const char *category, const char *name, const char *session)
{
    if (i->state != STARTED)
        return NOT_STARTED;
    if (empty(category) || empty(name) || (!empty(session) && !findSession(i, session)))
        return INVALID_PARAMETER;
    return OK;
}

/* Hands what waits to the server; the server gives the instance its client ID on the first sync. */
static void sync(Instance *i)
{
    static int clients;
    char id[16];
    if (i->pending.len)
        append(&i->sent, "%s", i->pending.text);
    clear(&i->pending);
    if (!i->clientID)
    {
        snprintf(id, sizeof id, "%d", ++clients);
        set(&i->clientID, id);
    }
}

API void *ruiCreateInstanceShimToShim(unsigned shimType, int defaultGraphicalReachOutHandler)
{
    Instance *i = calloc(1, sizeof(Instance));
    memset(i->license, -1, sizeof i->license);
    return i;
}

API int ruiDestroyInstance(Instance *i)
{
    char **strings[] = { &i->configPath, &i->productID, &i->appName, &i->serverURL, &i->aesKey, &i->proxy,
        &i->edition, &i->language, &i->version, &i->build, &i->clientID };
    for (size_t k = 0; k < sizeof strings / sizeof *strings; k++)
        free(*strings[k]);
    free(i->properties.text); free(i->sessions.text); free(i->pending.text); free(i->sent.text);
    free(i);
    return OK;
}

API int ruiFree(void *p)
{
    free(p);
    return OK;
}

API int ruiGetSDKVersion(Instance *i, char **version)
{
    *version = strdup("5.3.0");
    return OK;
}

API int ruiGetState(Instance *i) { return i->state; }

API int ruiGetClientID(Instance *i, char **id)
{
    *id = i->clientID ? strdup(i->clientID) : NULL;
    return i->clientID ? OK : INVALID_STATE;
}

API int ruiCreateConfig(Instance *i, const char *path, const char *productID, const char *appName, const char *serverURL,
    int protocol, const char *aesKeyHex, int multiSession, int reachOutOnAutoSync)
{
    if (i->state != CREATED && i->state != CONFIG_CREATED)
        return INVALID_STATE;
    if (empty(path) || empty(productID) || empty(appName) || empty(serverURL))
        return INVALID_PARAMETER;
    set(&i->configPath, path); set(&i->productID, productID); set(&i->appName, appName);
    set(&i->serverURL, serverURL); set(&i->aesKey, aesKeyHex);
    i->protocol = protocol; i->multiSession = multiSession; i->reachOutOnAutoSync = reachOutOnAutoSync;
    i->state = CONFIG_CREATED;
    return OK;
}

API int ruiSetProxy(Instance *i, const char *address, unsigned short port, const char *user, const char *password)
{
    set(&i->proxy, address);
    i->proxyPort = port;
    return OK;
}

API int ruiSetProductEdition(Instance *i, const char *s) { set(&i->edition, s); return OK; }
API int ruiSetProductLanguage(Instance *i, const char *s) { set(&i->language, s); return OK; }
API int ruiSetProductVersion(Instance *i, const char *s) { set(&i->version, s); return OK; }
API int ruiSetProductBuildNumber(Instance *i, const char *s) { set(&i->build, s); return OK; }

API int ruiSetProductData(Instance *i, const char *edition, const char *language, const char *version, const char *build)
{
    set(&i->edition, edition); set(&i->language, language); set(&i->version, version); set(&i->build, build);
    return OK;
}

API int ruiSetLicenseData(Instance *i, int type, int expired, int activated, int blacklisted, int whitelisted, const char *session)
{
    int values[5] = { type, expired, activated, blacklisted, whitelisted };
    memcpy(i->license, values, sizeof values);
    return OK;
}

API int ruiSetCustomProperty(Instance *i, unsigned id, const char *value)
{
    append(&i->properties, "%u=%s\n", id, value);
    return OK;
}

API int ruiSetReachOutHandler(Instance *i, void *handler, void *closer, void *getReadyForNext, void *arg)
{
    i->handler = handler; i->closer = closer; i->getReadyForNext = getReadyForNext; i->arg = arg;
    return OK;
}

API int ruiStartSDK(Instance *i)
{
    if (i->state == STARTED || i->state == OPTED_OUT)
        return INVALID_STATE;
    i->state = STARTED;
    return OK;
}

API int ruiStopSDK(Instance *i, int doSync)
{
    if (i->state != STARTED)
        return NOT_STARTED;
    if (doSync && i->serverURL)
        sync(i);
    clear(&i->sessions);
    i->state = STOPPED;
    return OK;
}

API int ruiSync(Instance *i, int getReachOut)
{
    if (i->state != STARTED)
        return NOT_STARTED;
    if (!i->serverURL)
        return NO_CONFIG;
    sync(i);
    return OK;
}

API int ruiTestConnection(Instance *i)
{
    return i->serverURL ? OK : NO_CONFIG;
}

API int ruiOptOut(Instance *i)
{
    clear(&i->pending);
    clear(&i->sessions);
    i->state = OPTED_OUT;
    return OK;
}

API int ruiStartSession(Instance *i, const char *id)
{
    if (i->state != STARTED)
        return NOT_STARTED;
    if (empty(id))
        return INVALID_PARAMETER;
    if (findSession(i, id) || (!i->multiSession && i->sessions.len))
        return INVALID_STATE;
    append(&i->sessions, "%s\n", id);
    return OK;
}

API int ruiStopSession(Instance *i, const char *id)
{
    char *line;
    if (i->state != STARTED)
        return NOT_STARTED;
    if (empty(id) || !(line = findSession(i, id)))
        return INVALID_PARAMETER;
    size_t n = strlen(id) + 1;
    memmove(line, line + n, i->sessions.len - (line - i->sessions.text) - n + 1);
    i->sessions.len -= n;
    return OK;
}

API int ruiTrackEvent(Instance *i, const char *category, const char *name, const char *session)
{
    int result = trackable(i, category, name, session);
    if (result == OK)
        append(&i->pending, "%s\t%s\t\t%s\n", category, name, session);
    return result;
}

API int ruiTrackEventNumeric(Instance *i, const char *category, const char *name, double value, const char *session)
{
    int result = trackable(i, category, name, session);
    if (result == OK)
        append(&i->pending, "%s\t%s\t%g\t%s\n", category, name, value, session);
    return result;
}

API int ruiTrackEventText(Instance *i, const char *category, const char *name, const char *value, const char *session)
{
    int result = trackable(i, category, name, session);
    if (result == OK)
        append(&i->pending, "%s\t%s\t%s\t%s\n", category, name, value, session);
    return result;
}

API int ruiTrackEventCustom(Instance *i, const char *category, const char *name, const NameValue *values, unsigned count, const char *session)
{
    int result = trackable(i, category, name, session);
    if (result != OK)
        return result;
    append(&i->pending, "%s\t%s\t", category, name);
    for (unsigned k = 0; k < count; k++)
        append(&i->pending, "%s%s=%s", k ? "&" : "", values[k].name, values[k].value);
    append(&i->pending, "\t%s\n", session);
    return OK;
}

API int ruiTrackException(Instance *i, ExceptionEvent e, const char *session)
{
    int result = trackable(i, "Exception", e.className, session);
    if (result == OK)
        append(&i->pending, "Exception\t%s.%s\t%s\t%s\n", e.className, e.methodName, e.message, session);
    return result;
}

API int ruiCheckForReachOut(Instance *i, char **message, int *count, int *type)
{
    *message = NULL;
    if (i->state != STARTED)
        return NOT_STARTED;
    *message = strdup("");
    *count = 0;
    *type = 0;
    return OK;
}

API int ruiCheckForReachOutOfType(Instance *i, char **message, int *count, int type)
{
    int actual;
    return ruiCheckForReachOut(i, message, count, &actual);
}

API int ruiCheckLicenseKey(Instance *i, const char *key, int **licenseArray)
{
    *licenseArray = NULL;
    return LICENSE_INVALID;
}

API int ruiSetLicenseKey(Instance *i, const char *key, int **licenseArray, const char *session)
{
    *licenseArray = NULL;
    return LICENSE_INVALID;
}
