/*
 * stub_log.h: the log line writer shared by the stand-ins in stubs/ (no stand-in of its own).
 * Each stand-in names its log file by an environment variable and a default under /tmp;
 * every line is "HH:MM:SS.mmm <text>", appended with one write() so that lines of several
 * processes and threads do not mix.
 */
#ifndef STUB_LOG_H
#define STUB_LOG_H

#include <fcntl.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

static const char *stub_log_path(const char *env_name, const char *default_path)
{
    const char *path = getenv(env_name);
    return (path != NULL && path[0] != '\0') ? path : default_path;
}

static void stub_log(const char *env_name, const char *default_path, const char *fmt, ...)
{
    char line[4096];
    struct timeval tv;
    struct tm tm;
    int n, fd;
    va_list ap;

    gettimeofday(&tv, NULL);
    localtime_r(&tv.tv_sec, &tm);
    n = snprintf(line, sizeof(line), "%02d:%02d:%02d.%03ld ",
                 tm.tm_hour, tm.tm_min, tm.tm_sec, (long)(tv.tv_usec / 1000));
    va_start(ap, fmt);
    n += vsnprintf(line + n, sizeof(line) - n - 1, fmt, ap);
    va_end(ap);
    if (n > (int)sizeof(line) - 2) {
        n = sizeof(line) - 2;
    }
    line[n++] = '\n';

    fd = open(stub_log_path(env_name, default_path), O_WRONLY | O_CREAT | O_APPEND | O_CLOEXEC, 0644);
    if (fd >= 0) {
        if (write(fd, line, n) < 0) {
            /* nothing else to tell it to */
        }
        close(fd);
    }
}

#endif
