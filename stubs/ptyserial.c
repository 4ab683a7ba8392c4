/*
 * Stand-in for the serial port's line settings on a pseudo-terminal (LD_PRELOAD library).
 * A real serial port needs none of this. On a pseudo-terminal, Mono's SerialPort fails where a pty has
 * no line to set: tcsetattr reports EINVAL because the pty drops the parity bit, and the modem signal
 * ioctls fail with ENOTTY. On a pseudo-terminal only, this lets that EINVAL pass and answers the modem
 * signal requests as a line with no signals set; every other call goes to the C library unchanged.
 * Build: gcc -shared -fPIC -o ptyserial.so ptyserial.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

/* pty slaves (/dev/pts/N) have the majors 136 to 143 */
static int is_pty(int fd)
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int tcsetattr(int fd, int optional_actions, const struct termios *termios_p)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    if (!real_tcsetattr)
        real_tcsetattr = dlsym(RTLD_NEXT, "tcsetattr");

    int ret = real_tcsetattr(fd, optional_actions, termios_p);
    if (ret == -1 && errno == EINVAL && is_pty(fd))
        return 0;
    return ret;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    if (!real_ioctl)
        real_ioctl = dlsym(RTLD_NEXT, "ioctl");

    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);

    if ((request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC) && is_pty(fd))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return real_ioctl(fd, request, arg);
}
