/* Stand-in for the dongle's modem lines, loaded with LD_PRELOAD: Linux pseudo-terminals
   refuse the modem-line ioctls, so where the real ioctl refuses one on a terminal, this
   answers instead. Setting and clearing lines succeed; TIOCMGET reports CTS held while the
   file that DONGLE_CTS names exists, and no line otherwise. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stdlib.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;
    const char *key;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result != -1 || errno != ENOTTY || !isatty(fd))
        return result;
    switch (request)
    {
    case TIOCMGET:
        key = getenv("DONGLE_CTS");
        *(int *)arg = key && access(key, F_OK) == 0 ? TIOCM_CTS : 0;
        return 0;
    case TIOCMSET:
    case TIOCMBIS:
    case TIOCMBIC:
        return 0;
    default:
        return result;
    }
}
