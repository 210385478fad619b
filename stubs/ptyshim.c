/*
 * Stand-in for the modem-control lines of a real serial port, so that Mono's SerialPort can open
 * a pseudo-terminal (the VCP logger stand-in tlogger-pty). LD_PRELOAD library wrapping ioctl:
 * when the real ioctl refuses TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC (ENOTTY/EINVAL on a pty), it
 * keeps a per-process modem-status word and answers success.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;

int ioctl(int fd, unsigned long req, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	va_start(ap, req);
	int *arg = va_arg(ap, int *);
	va_end(ap);
	if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	int r = real(fd, req, arg);
	if (r == -1 && (errno == ENOTTY || errno == EINVAL)) {
		switch (req) {
		case TIOCMGET: *arg = modem; return 0;
		case TIOCMSET: modem = *arg; return 0;
		case TIOCMBIS: modem |= *arg; return 0;
		case TIOCMBIC: modem &= ~*arg; return 0;
		}
	}
	return r;
}
