/*
 * Stand-in for the programming cable's modem lines, not a driver: an LD_PRELOAD library for
 * running the program against stubs/radio.py. Mono sets DTR and RTS when it opens a port (Mono
 * 6.8 with TIOCMGET and TIOCMSET), and a pseudo-terminal refuses such modem-line calls with
 * ENOTTY; this answers them as done, with no line set, when, and only when, the terminal
 * refuses them.
 *
 * Build: gcc -shared -fPIC -o stubs/ttyshim.so stubs/ttyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && request == TIOCMGET)
    {
        *(int *)arg = 0;
        return 0;
    }
    if (result == -1 && errno == ENOTTY && (request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
        return 0;
    return result;
}
