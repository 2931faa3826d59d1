/*
 * kernel32.c -> libkernel32.so: stand-in for the shared-memory part of kernel32.dll
 * (CreateFileMapping, MapViewOfFile, UnmapViewOfFile, CloseHandle), as VstPluginShMem.cs
 * declares and uses them. A named mapping is a POSIX shared memory object "/<name>"
 * (shm_open; it stays in /dev/shm), so that the MuLogicalH stand-in sees the same bytes.
 * The file handle argument (0xFFFFFFFF, "no file") is not used: every mapping here is
 * backed by shared memory only.
 * Log: $MULOGICAL_KERNEL32_LOG (default /tmp/mulogical-kernel32.log).
 */
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/stat.h>

#include "stub_log.h"

#define LOG_ENV "MULOGICAL_KERNEL32_LOG"
#define LOG_DEFAULT "/tmp/mulogical-kernel32.log"

#define MAX_VIEWS 64

/* A mapping handle: what CreateFileMapping returns. */
struct mapping {
    int fd;
    size_t size;
    char name[260];
};

/* The views mapped so far, for UnmapViewOfFile (munmap needs the length). */
static struct {
    void *addr;
    size_t len;
} views[MAX_VIEWS];
static pthread_mutex_t views_lock = PTHREAD_MUTEX_INITIALIZER;

void *CreateFileMapping(uintptr_t hFile, void *lpAttributes, uint32_t flProtect,
                        uint32_t dwMaximumSizeHigh, uint32_t dwMaximumSizeLow, const char *lpName)
{
    struct mapping *m;
    char shm_name[260];
    size_t size = ((size_t)dwMaximumSizeHigh << 32) | dwMaximumSizeLow;
    struct stat st;
    int fd;

    snprintf(shm_name, sizeof(shm_name), "/%s", lpName != NULL ? lpName : "");
    fd = shm_open(shm_name, O_RDWR | O_CREAT, 0600);
    if (fd < 0) {
        stub_log(LOG_ENV, LOG_DEFAULT, "CreateFileMapping name=%s size=%zu protect=0x%x -> 0 (shm_open: %s)",
                 lpName, size, flProtect, strerror(errno));
        return NULL;
    }
    /* Like Windows, an existing mapping of that name is opened as it is; a new one gets the size. */
    if (fstat(fd, &st) == 0 && (size_t)st.st_size < size && ftruncate(fd, (off_t)size) != 0) {
        stub_log(LOG_ENV, LOG_DEFAULT, "CreateFileMapping name=%s size=%zu -> 0 (ftruncate: %s)",
                 lpName, size, strerror(errno));
        close(fd);
        return NULL;
    }
    m = calloc(1, sizeof(*m));
    m->fd = fd;
    m->size = size;
    snprintf(m->name, sizeof(m->name), "%s", shm_name);
    stub_log(LOG_ENV, LOG_DEFAULT, "CreateFileMapping file=0x%lx name=%s size=%zu protect=0x%x -> %p (shm %s)",
             (unsigned long)hFile, lpName, size, flProtect, (void *)m, shm_name);
    return m;
}

void *MapViewOfFile(void *hFileMappingObject, uint32_t dwDesiredAccess,
                    uint32_t dwFileOffsetHigh, uint32_t dwFileOffsetLow, uint32_t dwNumberOfBytesToMap)
{
    struct mapping *m = hFileMappingObject;
    off_t offset = (off_t)(((uint64_t)dwFileOffsetHigh << 32) | dwFileOffsetLow);
    size_t len;
    void *addr;
    int i;

    if (m == NULL) {
        stub_log(LOG_ENV, LOG_DEFAULT, "MapViewOfFile handle=0 -> 0");
        return NULL;
    }
    len = dwNumberOfBytesToMap != 0 ? dwNumberOfBytesToMap : m->size - (size_t)offset;
    addr = mmap(NULL, len, PROT_READ | PROT_WRITE, MAP_SHARED, m->fd, offset);
    if (addr == MAP_FAILED) {
        stub_log(LOG_ENV, LOG_DEFAULT, "MapViewOfFile handle=%p (%s) access=0x%x offset=%ld bytes=%zu -> 0 (mmap: %s)",
                 (void *)m, m->name, dwDesiredAccess, (long)offset, len, strerror(errno));
        return NULL;
    }
    pthread_mutex_lock(&views_lock);
    for (i = 0; i < MAX_VIEWS; i++) {
        if (views[i].addr == NULL) {
            views[i].addr = addr;
            views[i].len = len;
            break;
        }
    }
    pthread_mutex_unlock(&views_lock);
    stub_log(LOG_ENV, LOG_DEFAULT, "MapViewOfFile handle=%p (%s) access=0x%x offset=%ld bytes=%zu -> %p",
             (void *)m, m->name, dwDesiredAccess, (long)offset, len, addr);
    return addr;
}

intptr_t UnmapViewOfFile(void *lpBaseAddress)
{
    int i, rc = 0;

    pthread_mutex_lock(&views_lock);
    for (i = 0; i < MAX_VIEWS; i++) {
        if (views[i].addr != NULL && views[i].addr == lpBaseAddress) {
            rc = munmap(views[i].addr, views[i].len) == 0;
            views[i].addr = NULL;
            break;
        }
    }
    pthread_mutex_unlock(&views_lock);
    stub_log(LOG_ENV, LOG_DEFAULT, "UnmapViewOfFile %p -> %d", lpBaseAddress, rc);
    return rc;
}

intptr_t CloseHandle(void *hObject)
{
    struct mapping *m = hObject;

    if (m == NULL) {
        stub_log(LOG_ENV, LOG_DEFAULT, "CloseHandle 0 -> 0");
        return 0;
    }
    /* The name stays: POSIX shared memory does not count the other processes' handles (the host
     * may still have it mapped), and a later CreateFileMapping of the name opens the same memory. */
    close(m->fd);
    stub_log(LOG_ENV, LOG_DEFAULT, "CloseHandle %p (%s) -> 1", (void *)m, m->name);
    free(m);
    return 1;
}
