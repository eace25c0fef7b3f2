/* Preload library for the stand-in modem (not part of the kiosk): Mono 6.8's SerialPort reads
 * and sets the modem lines (DTR, RTS) when it opens a port, and a pseudo-terminal has none: the
 * ioctls fail (ENOTTY since Linux 5.13, EINVAL before) and so does the open. Later Mono takes
 * those errors for "no lines"; this library does the same for Mono 6.8: on a terminal, reading
 * the lines gives none and setting them succeeds.
 * Mono 6.8's ReadExisting also counts the waiting bytes (FIONREAD) and then reads that many
 * after waiting for the terminal to be readable, with no end by default: with nothing waiting
 * it never returns, where .NET's returns at once. So a count of none on a terminal makes the
 * same thread's next wait on it without end report it readable, and the read of no bytes that
 * follows returns at once. Every other call goes on to the C library.
 *   gcc -shared -fPIC -o libptysignals.so ptysignals.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <poll.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

/* The terminal whose last count on this thread was none, or -1. */
static __thread int emptyTerminal = -1;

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
    if (request == FIONREAD)
        emptyTerminal = result == 0 && *(int *)arg == 0 && isatty(fd) ? fd : -1;
    if (result == -1 && (errno == ENOTTY || errno == EINVAL) && isatty(fd)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}

int poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    static int (*next)(struct pollfd *, nfds_t, int);
    int empty = emptyTerminal;

    emptyTerminal = -1;
    if (nfds == 1 && fds[0].fd == empty && timeout < 0) {
        fds[0].revents = POLLIN;
        return 1;
    }
    if (!next)
        next = (int (*)(struct pollfd *, nfds_t, int))dlsym(RTLD_NEXT, "poll");
    return next(fds, nfds, timeout);
}
