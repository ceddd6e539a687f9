/* Stand-in for the Windows kernel32 calls of the project, built into libkernel32.so beside the assemblies: the two of
   the XLFiX add-in (043, Connect's HighResTimer), the performance counter on the monotonic clock in nanoseconds, where
   Mono finds it for [DllImport("kernel32")]; and the three loader calls that 042 declares (LoadLibrary,
   GetProcAddress, FreeLibrary), where the dllmap of stubs/RUISDK/RUISDK_5_3_0.dll.config sends 042's
   [DllImport("kernel32.dll")]. */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

__attribute__((visibility("default"))) long long QueryPerformanceFrequency(long long *frequency)
{
    *frequency = 1000000000LL;
    return 1;
}

__attribute__((visibility("default"))) long long QueryPerformanceCounter(long long *count)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    *count = now.tv_sec * 1000000000LL + now.tv_nsec;
    return 1;
}

/*
 * A Windows path comes in with backslashes: they become slashes. As Mono does for a DllImport, a file "<name>.dll"
 * that is not there is looked for as "lib<name>.so" in the same folder.
 */
#define API __attribute__((visibility("default")))

API void *LoadLibrary(const char *name)
{
    size_t n = strlen(name);
    char *path = malloc(n + 8), *p, *base;
    void *handle;
    strcpy(path, name);
    for (p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    handle = dlopen(path, RTLD_NOW | RTLD_LOCAL);
    if (!handle && n > 4 && strcmp(path + n - 4, ".dll") == 0)
    {
        base = strrchr(path, '/');
        base = base ? base + 1 : path;
        memmove(base + 3, base, strlen(base) - 4);
        memcpy(base, "lib", 3);
        strcpy(path + n - 1, ".so");
        handle = dlopen(path, RTLD_NOW | RTLD_LOCAL);
    }
    free(path);
    return handle;
}

API void *GetProcAddress(void *module, const char *name)
{
    return dlsym(module, name);
}

API int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}
