/*
 * Stand-in (stubs/) for what Mono on Linux lacks, preloaded with LD_PRELOAD:
 * - Windows' Kernel32 QueryPerformanceCounter/QueryPerformanceFrequency, used by
 *   Ixrora.Shared.Utils.Performance.PerformanceCounter: served over
 *   clock_gettime(CLOCK_MONOTONIC), frequency 1,000,000,000 ticks a second;
 * - the modem-line ioctls (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) that Mono's
 *   SerialPort makes on open: a pseudo-terminal standing in for the barcode
 *   scanner refuses them with ENOTTY, so there they succeed and do nothing.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stdint.h>
#include <sys/ioctl.h>
#include <time.h>

int QueryPerformanceCounter(int64_t *count)
{
	struct timespec ts;
	if (clock_gettime(CLOCK_MONOTONIC, &ts) != 0)
		return 0;
	*count = (int64_t)ts.tv_sec * 1000000000 + ts.tv_nsec;
	return 1;
}

int QueryPerformanceFrequency(int64_t *frequency)
{
	*frequency = 1000000000;
	return 1;
}

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list args;
	void *arg;
	int rc;

	va_start(args, request);
	arg = va_arg(args, void *);
	va_end(args);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	rc = real_ioctl(fd, request, arg);
	if (rc == -1 && (errno == ENOTTY || errno == EINVAL) &&
		(request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET)
			*(int *)arg = 0;
		errno = 0;
		return 0;
	}
	return rc;
}
