/*
 * Stand-in for a serial line's modem signals, loaded with LD_PRELOAD.
 * Mono's SerialPort reads and sets RTS and DTR through ioctl TIOCMGET and TIOCMSET; a
 * pseudo-terminal refuses both with ENOTTY, which Mono does not excuse, so Open throws.
 * Where they fail so, this answers as a line with no modem signals: TIOCMGET gives 0 and
 * TIOCMSET succeeds. Every other call goes to the real ioctl.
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
	int ret;

	va_start(args, request);
	arg = va_arg(args, void *);
	va_end(args);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

	ret = real_ioctl(fd, request, arg);
	if (ret == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET))
	{
		if (request == TIOCMGET)
			*(int *)arg = 0;
		return 0;
	}
	return ret;
}
