/* Stand-in for the three Windows loader calls of kernel32.dll that 042 declares (LoadLibrary, GetProcAddress,
   FreeLibrary), built to libkernel32.so: Mono is sent to it for 042's [DllImport("kernel32.dll")] by the dllmap of
   RUISDK_5_3_0.dll.config. */
/*
 * A Windows path comes in with backslashes: they become slashes. As Mono does for a DllImport, a file "<name>.dll"
 * that is not there is looked for as "lib<name>.so" in the same folder.
 */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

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
