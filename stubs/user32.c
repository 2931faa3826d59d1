/*
 * user32.c -> libuser32.so: stand-in for the two User32.dll calls of VstPluginMgr.cs,
 * FindWindow and SendMessage, towards the VST host program (the MuLogicalH stand-in).
 * FindWindow(class) connects to the unix socket that a program opens for its window class
 * (see stub_window.h) and returns a handle only while that program runs; SendMessage sends
 * the message over that connection and returns once the program has handled it and answered,
 * so the reply it wrote to shared memory is there when SendMessage returns.
 * Log: $MULOGICAL_USER32_LOG (default /tmp/mulogical-user32.log).
 */
#include <errno.h>
#include <poll.h>
#include <pthread.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/un.h>

#include "stub_log.h"
#include "stub_window.h"

#define LOG_ENV "MULOGICAL_USER32_LOG"
#define LOG_DEFAULT "/tmp/mulogical-user32.log"

#define MAX_WINDOWS 16
#define HWND_BASE 0x10000

/* The windows found so far: handle HWND_BASE + index. */
static struct {
    char class_name[128];
    int fd;        /* connection, -1 once closed */
    intptr_t last; /* what FindWindow last returned, to log changes only */
} windows[MAX_WINDOWS];
static int window_count;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* True while the program at the other end of fd has not gone away. */
static int connection_alive(int fd)
{
    struct pollfd p = { fd, POLLIN, 0 };
    char c;

    if (poll(&p, 1, 0) <= 0) {
        return 1;
    }
    return !(p.revents & (POLLHUP | POLLERR)) && recv(fd, &c, 1, MSG_PEEK | MSG_DONTWAIT) != 0;
}

intptr_t FindWindow(const char *lpClassName, const char *lpWindowName)
{
    struct sockaddr_un addr;
    socklen_t addr_len;
    intptr_t hwnd = 0;
    int i, fd;

    if (lpClassName == NULL) {
        return 0;
    }
    pthread_mutex_lock(&lock);
    for (i = 0; i < window_count; i++) {
        if (strcmp(windows[i].class_name, lpClassName) == 0) {
            break;
        }
    }
    if (i == window_count) {
        if (window_count == MAX_WINDOWS) {
            pthread_mutex_unlock(&lock);
            return 0;
        }
        snprintf(windows[i].class_name, sizeof(windows[i].class_name), "%s", lpClassName);
        windows[i].fd = -1;
        windows[i].last = -1;
        window_count++;
    }
    if (windows[i].fd >= 0 && !connection_alive(windows[i].fd)) {
        close(windows[i].fd);
        windows[i].fd = -1;
    }
    if (windows[i].fd < 0) {
        fd = socket(AF_UNIX, SOCK_STREAM | SOCK_CLOEXEC, 0);
        addr_len = window_address(lpClassName, &addr);
        if (fd >= 0 && connect(fd, (struct sockaddr *)&addr, addr_len) == 0) {
            windows[i].fd = fd;
        } else if (fd >= 0) {
            close(fd);
        }
    }
    if (windows[i].fd >= 0) {
        hwnd = HWND_BASE + i;
    }
    if (hwnd != windows[i].last) {
        stub_log(LOG_ENV, LOG_DEFAULT, "FindWindow class=%s window=%s -> 0x%lx",
                 lpClassName, lpWindowName != NULL ? lpWindowName : "(null)", (long)hwnd);
        windows[i].last = hwnd;
    }
    pthread_mutex_unlock(&lock);
    return hwnd;
}

int32_t SendMessage(intptr_t hWnd, uint32_t Msg, int32_t wParam, int32_t lParam)
{
    struct window_msg m = { Msg, wParam, lParam };
    int32_t result = 0;
    int i = (int)(hWnd - HWND_BASE);
    ssize_t n = -1;
    const char *what = "no such window";

    pthread_mutex_lock(&lock);
    if (i >= 0 && i < window_count && windows[i].fd >= 0) {
        what = "no answer";
        do {
            n = send(windows[i].fd, &m, sizeof(m), MSG_NOSIGNAL);
        } while (n < 0 && errno == EINTR);
        if (n == sizeof(m)) {
            do {
                n = recv(windows[i].fd, &result, sizeof(result), MSG_WAITALL);
            } while (n < 0 && errno == EINTR);
        } else {
            n = -1;
        }
        if (n != sizeof(result)) {
            /* The window's program has gone: the handle is no longer valid. */
            close(windows[i].fd);
            windows[i].fd = -1;
            result = 0;
        }
    }
    stub_log(LOG_ENV, LOG_DEFAULT, "SendMessage hwnd=0x%lx msg=0x%x wParam=%d lParam=%d -> %d%s%s",
             (long)hWnd, Msg, wParam, lParam, result,
             n == sizeof(result) ? "" : " ", n == sizeof(result) ? "" : what);
    pthread_mutex_unlock(&lock);
    return result;
}
