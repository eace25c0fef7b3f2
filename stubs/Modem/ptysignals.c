/* Preload library for the stand-in modem (not part of the kiosk): Mono 6.8's SerialPort reads
 * and sets the modem lines (DTR, RTS) when it opens a port, and a pseudo-terminal has none: the
 * ioctls fail (ENOTTY since Linux 5.13, EINVAL before) and so does the open. Later Mono takes
 * those errors for "no lines"; this library does the same for Mono 6.8: on a terminal, reading
 * the lines gives none and setting them succeeds. Every other call goes on to the C library.
 *   gcc -shared -fPIC -o libptysignals.so ptysignals.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*next)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!next)
        next = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = next(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL) && isatty(fd)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
