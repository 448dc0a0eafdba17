/* Stands in for the Windows CE file system and serial driver (LD_PRELOAD): CE paths land under the data root
   (the current directory), and a pty answers the modem-line ioctls, takes the line settings and ends a read waiting on
   it when it is closed, so it can be COM1. */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/statfs.h>
#include <sys/statvfs.h>
#include <sys/time.h>
#include <termios.h>
#include <unistd.h>
#include <utime.h>

/* `\` becomes `/`; a path rooted at a CE folder (\Intel, \SDCard, \Hard Disk, \Temp) becomes relative to the
   data root. Mono makes `\Intel\..` into `<cwd>/\Intel\..`, which the first rule already resolves.
   Other paths pass unchanged. Returns the path to use. */
static const char *ce(const char *p, char *buf)
{
    static const char *roots[] = { "/Intel", "/SDCard", "/Hard Disk", "/Temp" };
    if (!p || !strchr(p, '\\')) return p;
    size_t n = strlen(p);
    if (n >= PATH_MAX) return p;
    for (size_t i = 0; i <= n; i++) buf[i] = p[i] == '\\' ? '/' : p[i];
    for (size_t i = 0; i < sizeof roots / sizeof *roots; i++) {
        size_t k = strlen(roots[i]);
        if (!strncmp(buf, roots[i], k) && (buf[k] == '/' || !buf[k])) return buf + 1;
    }
    return buf;
}

#define REAL(name) static __typeof__(name) *real; if (!real) real = (__typeof__(name) *)dlsym(RTLD_NEXT, #name)

#define WRAP1(ret, name, T1)                     ret name(const char *p, T1 a) { REAL(name); char b[PATH_MAX]; return real(ce(p, b), a); }
#define WRAP0(ret, name)                         ret name(const char *p) { REAL(name); char b[PATH_MAX]; return real(ce(p, b)); }
#define WRAPPP(ret, name)                        ret name(const char *p, const char *q) { REAL(name); char b[PATH_MAX], c[PATH_MAX]; return real(ce(p, b), ce(q, c)); }

WRAP1(int, stat, struct stat *)
WRAP1(int, lstat, struct stat *)
WRAP1(int, stat64, struct stat64 *)
WRAP1(int, lstat64, struct stat64 *)
WRAP1(int, access, int)
WRAP1(int, mkdir, mode_t)
WRAP1(int, chmod, mode_t)
WRAP1(int, creat, mode_t)
WRAP1(int, creat64, mode_t)
WRAP1(int, truncate, off_t)
WRAP1(int, utime, const struct utimbuf *)
WRAP1(int, statvfs, struct statvfs *)
WRAP1(int, statvfs64, struct statvfs64 *)
WRAP1(int, statfs, struct statfs *)
WRAP1(FILE *, fopen, const char *)
WRAP1(FILE *, fopen64, const char *)
WRAP1(char *, realpath, char *)
WRAP0(int, rmdir)
WRAP0(int, unlink)
WRAP0(int, remove)
WRAP0(int, chdir)
WRAP0(DIR *, opendir)
WRAPPP(int, rename)
WRAPPP(int, link)
WRAPPP(int, symlink)

ssize_t readlink(const char *p, char *out, size_t n) { REAL(readlink); char b[PATH_MAX]; return real(ce(p, b), out, n); }
int fstatat(int d, const char *p, struct stat *s, int f) { REAL(fstatat); char b[PATH_MAX]; return real(d, ce(p, b), s, f); }
int fstatat64(int d, const char *p, struct stat64 *s, int f) { REAL(fstatat64); char b[PATH_MAX]; return real(d, ce(p, b), s, f); }
int utimes(const char *p, const struct timeval t[2]) { REAL(utimes); char b[PATH_MAX]; return real(ce(p, b), t); }
int lutimes(const char *p, const struct timeval t[2]) { REAL(lutimes); char b[PATH_MAX]; return real(ce(p, b), t); }
int utimensat(int d, const char *p, const struct timespec t[2], int f) { REAL(utimensat); char b[PATH_MAX]; return real(d, ce(p, b), t, f); }

int open(const char *p, int flags, ...)
{
    REAL(open);
    char b[PATH_MAX];
    va_list ap;
    va_start(ap, flags);
    mode_t m = flags & (O_CREAT | O_TMPFILE) ? va_arg(ap, mode_t) : 0;
    va_end(ap);
    return real(ce(p, b), flags, m);
}

int open64(const char *p, int flags, ...)
{
    REAL(open64);
    char b[PATH_MAX];
    va_list ap;
    va_start(ap, flags);
    mode_t m = flags & (O_CREAT | O_TMPFILE) ? va_arg(ap, mode_t) : 0;
    va_end(ap);
    return real(ce(p, b), flags, m);
}

/* A pty has no modem lines: report DSR, CTS and CD up and accept changes. */
int ioctl(int fd, unsigned long req, ...)
{
    REAL(ioctl);
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    int r = real(fd, req, arg);
    if (r < 0 && errno == ENOTTY && (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
        if (req == TIOCMGET && arg) *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD | TIOCM_DTR | TIOCM_RTS;
        errno = 0;
        return 0;
    }
    return r;
}

/* A pty keeps 8 data bits and no parity, and glibc's tcsetattr then reports EINVAL when nothing else changed (e.g.
   parity Even after None): take the settings as a real port would, as far as a pty keeps them. */
int tcsetattr(int fd, int act, const struct termios *t)
{
    REAL(tcsetattr);
    int r = real(fd, act, t);
    if (r < 0 && errno == EINVAL) {
        struct termios k = *t;
        k.c_cflag = (k.c_cflag & ~(CSIZE | PARENB)) | CS8;
        r = real(fd, act, &k);
    }
    return r;
}

/* Closing a CE port ends a read waiting on it; Linux leaves poll() waiting on the closed descriptor, whose number the
   port's next open or another file may take. A poll on one terminal therefore waits in slices and ends with POLLNVAL,
   reading nothing, once its descriptor has been closed. */
static unsigned closes[1024];

int close(int fd)
{
    REAL(close);
    int e = errno;
    if (fd >= 0 && fd < 1024 && isatty(fd)) __atomic_add_fetch(&closes[fd], 1, __ATOMIC_SEQ_CST);
    errno = e;
    return real(fd);
}

int poll(struct pollfd *f, nfds_t n, int timeout)
{
    REAL(poll);
    int e = errno;
    if (n != 1 || f->fd < 0 || f->fd >= 1024 || !isatty(f->fd)) {
        errno = e;
        return real(f, n, timeout);
    }
    unsigned c = __atomic_load_n(&closes[f->fd], __ATOMIC_SEQ_CST);
    for (;;) {
        int slice = timeout < 0 || timeout > 100 ? 100 : timeout;
        int r = real(f, n, slice);
        if (__atomic_load_n(&closes[f->fd], __ATOMIC_SEQ_CST) != c) {
            f->revents = POLLNVAL;
            return 1;
        }
        if (r != 0 || slice == timeout) return r;
        if (timeout > 0) timeout -= slice;
    }
}
