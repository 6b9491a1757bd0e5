/* Stand-in helper for the plotter's serial link (not a device): an LD_PRELOAD library.
 * A pseudo-terminal refuses the modem-line ioctls TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, so Mono's
 * SerialPort.Open() fails on a socat pty pair. For those four requests only, when the real ioctl
 * fails, this answers success (and no modem lines set for TIOCMGET). Everything else is untouched.
 * Build: gcc -shared -fPIC -o ptyioctl.so ptyioctl.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = real_ioctl(fd, request, arg);
    if (r == -1 && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return r;
}
