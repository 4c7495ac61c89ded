/* Stand-in for a real serial port's modem lines and line settings: an LD_PRELOAD shim so
   that Mono's System.IO.Ports.SerialPort can open a pseudo-terminal (socat pty pair).
   - Mono asks the modem signals with TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, which a pty
     refuses (ENOTTY). On a pty these succeed as on a cable without modem lines: the bits
     last set are remembered and TIOCMGET returns them.
   - A pty drops parity and character size (PARENB, CSIZE) from its settings, and glibc's
     tcsetattr then fails with EINVAL. On a pty tcsetattr sets what a pty holds (no parity,
     CS8) and remembers the c_cflag asked for; tcgetattr gives that back.
   Everything else goes to the real functions. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

static struct { dev_t dev; int bits; int has_cflag; tcflag_t cflag; } line[1024];

/* the fd's slot when it is a Unix98 pty slave (/dev/pts/N), else 0 */
static void *pty(int fd)
{
    struct stat st;
    if (fd < 0 || fd >= 1024 || fstat(fd, &st) != 0 || !S_ISCHR(st.st_mode)) return 0;
    if (major(st.st_rdev) < 136 || major(st.st_rdev) > 143) return 0;
    if (line[fd].dev != st.st_rdev) { line[fd].dev = st.st_rdev; line[fd].bits = 0; line[fd].has_cflag = 0; }
    return &line[fd];
}

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if ((req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC) && arg && pty(fd)) {
        int *p = arg;
        if (req == TIOCMGET) *p = line[fd].bits;
        else if (req == TIOCMSET) line[fd].bits = *p;
        else if (req == TIOCMBIS) line[fd].bits |= *p;
        else line[fd].bits &= ~*p;
        return 0;
    }
    if (!real) real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    return real(fd, req, arg);
}

int tcsetattr(int fd, int act, const struct termios *t)
{
    static int (*real)(int, int, const struct termios *);
    if (!real) real = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    if (!t || !pty(fd)) return real(fd, act, t);
    struct termios k = *t;
    k.c_cflag = (k.c_cflag & ~(PARENB | CSIZE)) | CS8 | CREAD;
    int r = real(fd, act, &k);
    if (r == 0) { line[fd].cflag = t->c_cflag; line[fd].has_cflag = 1; }
    return r;
}

int tcgetattr(int fd, struct termios *t)
{
    static int (*real)(int, struct termios *);
    if (!real) real = (int (*)(int, struct termios *))dlsym(RTLD_NEXT, "tcgetattr");
    int r = real(fd, t);
    if (r == 0 && t && pty(fd) && line[fd].has_cflag) t->c_cflag = line[fd].cflag;
    return r;
}
