/* Part of the scale stand-in (stubs/scale): a pseudo-terminal has no modem lines, so Mono's
 * SerialPort fails to open one (TIOCMGET gives ENOTTY). Preloaded into the program
 * (LD_PRELOAD=stubs/scale/libptymodem.so), this answers the modem-line ioctls that fail that way
 * as a serial line with DTR, RTS, CTS, DSR and CD set. Build:
 *   gcc -shared -fPIC -o libptymodem.so ptymodem.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	va_start(ap, request);
	void *arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	int result = real(fd, request, arg);
	if (result == -1 && errno == ENOTTY
		&& (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET)
			*(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
		return 0;
	}
	return result;
}
