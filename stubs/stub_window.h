/*
 * stub_window.h: what libuser32.so and MuLogicalH.exe share (no stand-in of its own).
 * A "window" of a class is a listening unix socket in the abstract namespace named
 * WINDOW_SOCKET_PREFIX + class name; FindWindow connects to it, and SendMessage sends one
 * struct window_msg and waits for the int32 result, so a message is handled before
 * SendMessage returns, as on Windows.
 */
#ifndef STUB_WINDOW_H
#define STUB_WINDOW_H

#include <stdint.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/un.h>

#define WINDOW_SOCKET_PREFIX "mulogical-window:"

struct window_msg {
    uint32_t msg;
    int32_t wparam;
    int32_t lparam;
};

/* Fills addr with the abstract socket address of a window class; returns the address length. */
static socklen_t window_address(const char *class_name, struct sockaddr_un *addr)
{
    size_t len;

    memset(addr, 0, sizeof(*addr));
    addr->sun_family = AF_UNIX;
    /* sun_path[0] stays '\0': the abstract namespace, nothing left on disk. */
    len = strlen(WINDOW_SOCKET_PREFIX) + strlen(class_name);
    if (len > sizeof(addr->sun_path) - 1) {
        len = sizeof(addr->sun_path) - 1;
    }
    snprintf(addr->sun_path + 1, sizeof(addr->sun_path) - 1, "%s%s", WINDOW_SOCKET_PREFIX, class_name);
    return (socklen_t)(offsetof(struct sockaddr_un, sun_path) + 1 + len);
}

#endif
