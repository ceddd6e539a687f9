/* Stand-in for the two Windows kernel32 calls of the XLFiX add-in (043, Connect's HighResTimer): the performance
   counter on the monotonic clock, in nanoseconds. Built into libkernel32.so beside the assemblies, where Mono finds
   it for [DllImport("kernel32")]. */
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
