/*
 * winmm.c -> libwinmm.so: stand-in for the MIDI device calls of Winmm.dll that MidControl.cs
 * makes: one output device and one input device.
 * Output: midiOutShortMsg and midiOutLongMsg append each message (hex bytes) to the MIDI log;
 * a long message is sent at once, so midiOutLongMsg leaves MHDR_DONE and MHDR_PREPARED set.
 * Input: from midiInStart to midiInStop / midiInReset / midiInClose, a thread watches the file
 * named by $MULOGICAL_MIDI_IN (default /tmp/mulogical-midi-in.txt); each time that file is
 * written anew after midiInStart (and then unchanged for one look, 20 ms), it is played to the
 * input callback as MIM_DATA, each message at its time (a file already there at midiInStart
 * is not played). MidControl starts the input as soon as it opens the device, so a recording
 * is fed by writing the file while it records. File lines: "<ms from the start of the file> <1-3 hex
 * bytes>", e.g. "0 90 3C 64" and "500 80 3C 00"; '#' starts a comment. Only short messages
 * are fed (no MIM_LONGDATA); the input buffer given by midiInAddBuffer is not kept.
 * Log: $MULOGICAL_MIDI_LOG (default /tmp/mulogical-midi.log).
 */
#include <errno.h>
#include <pthread.h>
#include <stddef.h>
#include <stdint.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

#include "stub_log.h"

#define LOG_ENV "MULOGICAL_MIDI_LOG"
#define LOG_DEFAULT "/tmp/mulogical-midi.log"
#define LOG(...) stub_log(LOG_ENV, LOG_DEFAULT, __VA_ARGS__)
#define IN_ENV "MULOGICAL_MIDI_IN"
#define IN_DEFAULT "/tmp/mulogical-midi-in.txt"

#define MMSYSERR_NOERROR 0
#define MMSYSERR_BADDEVICEID 2
#define MMSYSERR_INVALHANDLE 5
#define MIDI_MAPPER ((uint32_t)-1)
#define CALLBACK_TYPEMASK 0x00070000
#define CALLBACK_FUNCTION 0x00030000
#define MIM_DATA 0x3C3
#define MHDR_DONE 0x00000001
#define MHDR_PREPARED 0x00000002
#define MHDR_INQUEUE 0x00000004
#define MOD_MIDIPORT 1

#define OUT_NAME "MuLogical stand-in MIDI out"
#define IN_NAME "MuLogical stand-in MIDI in"
#define OUT_HANDLE_BASE 0x100
#define IN_HANDLE_BASE 0x200
#define MAX_OPEN 8
#define POLL_MS 20

/* MidControl.MIDIHDR, MIDIINCAPS and MIDIOUTCAPS as Mono lays them out. */
struct midihdr {
    char *lpData;
    uint32_t dwBufferLength;
    uint32_t dwBytesRecorded;
    uintptr_t dwUser;
    uint32_t dwFlags;
    void *lpNext;
    intptr_t reserved;
    uint32_t dwOffset;
    uintptr_t dwReserved;
};
struct midiincaps {
    uint16_t wMid, wPid;
    uint32_t vDriverVersion;
    char szPname[32];
    uint32_t dwSupport;
};
struct midioutcaps {
    uint16_t wMid, wPid;
    uint32_t vDriverVersion;
    char szPname[32];
    uint16_t wTechnology, wVoices, wNotes, wChannelMask;
    uint32_t dwSupport;
};
_Static_assert(sizeof(struct midihdr) == 64, "MIDIHDR");
_Static_assert(sizeof(struct midiincaps) == 44, "MIDIINCAPS");
_Static_assert(sizeof(struct midioutcaps) == 52, "MIDIOUTCAPS");

/* MidControl.delegateMidInProc */
typedef void (*midi_in_proc)(intptr_t hmi, uint32_t msg, int32_t instance, int32_t param1, int32_t param2);

struct in_device {
    int open;
    midi_in_proc callback;
    int32_t instance;
    int running;       /* a feeder thread runs */
    int stop;          /* asks it to end */
    pthread_t thread;
    struct timespec start;
    char path[4096];
};

static int out_open[MAX_OPEN];
static struct in_device in_devices[MAX_OPEN];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t wake = PTHREAD_COND_INITIALIZER;

static struct in_device *in_device_of(uint32_t h)
{
    uint32_t i = h - IN_HANDLE_BASE;

    return (i < MAX_OPEN && in_devices[i].open) ? &in_devices[i] : NULL;
}

static int out_index_of(uint32_t h)
{
    uint32_t i = h - OUT_HANDLE_BASE;

    return (i < MAX_OPEN && out_open[i]) ? (int)i : -1;
}

static long ms_since(const struct timespec *t0)
{
    struct timespec now;

    clock_gettime(CLOCK_MONOTONIC, &now);
    return (now.tv_sec - t0->tv_sec) * 1000L + (now.tv_nsec - t0->tv_nsec) / 1000000L;
}

/* Hex of a short message: as many bytes as its status byte takes. */
static void short_hex(uint32_t msg, char *out)
{
    uint8_t b[3] = { msg & 0xFF, (msg >> 8) & 0xFF, (msg >> 16) & 0xFF };
    int n = 3;

    if (b[0] < 0x80) {
        n = 2; /* running status: two data bytes */
    } else if ((b[0] & 0xF0) == 0xC0 || (b[0] & 0xF0) == 0xD0 || b[0] == 0xF1 || b[0] == 0xF3) {
        n = 2;
    } else if (b[0] >= 0xF4) {
        n = 1;
    }
    sprintf(out, n == 1 ? "%02X" : n == 2 ? "%02X %02X" : "%02X %02X %02X", b[0], b[1], b[2]);
}

uint32_t midiOutGetNumDevs(void)
{
    return 1;
}

uint32_t midiInGetNumDevs(void)
{
    return 1;
}

uint32_t midiOutGetDevCaps(uint32_t uDeviceID, struct midioutcaps *caps, int32_t cbCaps)
{
    struct midioutcaps c;

    if (uDeviceID != 0 && uDeviceID != MIDI_MAPPER) {
        return MMSYSERR_BADDEVICEID;
    }
    memset(&c, 0, sizeof(c));
    snprintf(c.szPname, sizeof(c.szPname), "%s", OUT_NAME);
    c.wTechnology = MOD_MIDIPORT;
    c.wChannelMask = 0xFFFF;
    memcpy(caps, &c, cbCaps < (int32_t)sizeof(c) ? (size_t)cbCaps : sizeof(c));
    return MMSYSERR_NOERROR;
}

/* MidControl passes the size of MIDIOUTCAPS here: no more than a MIDIINCAPS is written. */
uint32_t midiInGetDevCaps(uint32_t uDeviceID, struct midiincaps *caps, int32_t cbCaps)
{
    struct midiincaps c;

    if (uDeviceID != 0) {
        return MMSYSERR_BADDEVICEID;
    }
    memset(&c, 0, sizeof(c));
    snprintf(c.szPname, sizeof(c.szPname), "%s", IN_NAME);
    memcpy(caps, &c, cbCaps < (int32_t)sizeof(c) ? (size_t)cbCaps : sizeof(c));
    return MMSYSERR_NOERROR;
}

uint32_t midiOutOpen(uint32_t *phmo, int32_t uDeviceID, void *dwCallback, int32_t dwInstance, int32_t fdwOpen)
{
    int i;

    if (uDeviceID != 0 && (uint32_t)uDeviceID != MIDI_MAPPER) {
        LOG("midiOutOpen device=%d -> bad device", uDeviceID);
        return MMSYSERR_BADDEVICEID;
    }
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_OPEN && out_open[i]; i++) {
    }
    if (i < MAX_OPEN) {
        out_open[i] = 1;
        *phmo = OUT_HANDLE_BASE + i;
    }
    pthread_mutex_unlock(&lock);
    LOG("midiOutOpen device=%d (%s) callback=%p flags=0x%x -> handle 0x%x", uDeviceID, OUT_NAME,
        dwCallback, fdwOpen, i < MAX_OPEN ? *phmo : 0);
    return i < MAX_OPEN ? MMSYSERR_NOERROR : MMSYSERR_BADDEVICEID;
}

uint32_t midiOutShortMsg(uint32_t hmo, uint32_t dwMsg)
{
    char hex[16];

    if (out_index_of(hmo) < 0) {
        return MMSYSERR_INVALHANDLE;
    }
    short_hex(dwMsg, hex);
    LOG("midiOutShortMsg %s", hex);
    return MMSYSERR_NOERROR;
}

uint32_t midiOutPrepareHeader(uint32_t hmo, struct midihdr *hdr, uint32_t cbMidiOutHdr)
{
    hdr->dwFlags |= MHDR_PREPARED;
    return MMSYSERR_NOERROR;
}

uint32_t midiOutUnprepareHeader(uint32_t hmo, struct midihdr *hdr, uint32_t cbMidiOutHdr)
{
    hdr->dwFlags &= ~MHDR_PREPARED;
    return MMSYSERR_NOERROR;
}

uint32_t midiOutLongMsg(uint32_t hmo, struct midihdr *hdr, uint32_t cbMidiOutHdr)
{
    char hex[3 * 1024 + 8];
    uint32_t i, n = 0;

    if (out_index_of(hmo) < 0) {
        return MMSYSERR_INVALHANDLE;
    }
    for (i = 0; i < hdr->dwBufferLength && n < sizeof(hex) - 8; i++) {
        n += sprintf(hex + n, i ? " %02X" : "%02X", (unsigned char)hdr->lpData[i]);
    }
    if (i < hdr->dwBufferLength) {
        strcpy(hex + n, " ...");
    }
    LOG("midiOutLongMsg %s", hex);
    /* Sent already: done, and still prepared until midiOutUnprepareHeader. */
    hdr->dwFlags = (hdr->dwFlags & ~MHDR_INQUEUE) | MHDR_DONE;
    return MMSYSERR_NOERROR;
}

uint32_t midiOutReset(uint32_t hmo)
{
    LOG("midiOutReset handle=0x%x", hmo);
    return out_index_of(hmo) < 0 ? MMSYSERR_INVALHANDLE : MMSYSERR_NOERROR;
}

uint32_t midiOutClose(uint32_t hmo)
{
    int i = out_index_of(hmo);

    LOG("midiOutClose handle=0x%x", hmo);
    if (i < 0) {
        return MMSYSERR_INVALHANDLE;
    }
    out_open[i] = 0;
    return MMSYSERR_NOERROR;
}

uint32_t midiInOpen(uint32_t *phmi, int32_t uDeviceID, midi_in_proc dwCallback, int32_t dwInstance, int32_t fdwOpen)
{
    int i;

    if (uDeviceID != 0) {
        LOG("midiInOpen device=%d -> bad device", uDeviceID);
        return MMSYSERR_BADDEVICEID;
    }
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_OPEN && in_devices[i].open; i++) {
    }
    if (i < MAX_OPEN) {
        memset(&in_devices[i], 0, sizeof(in_devices[i]));
        in_devices[i].open = 1;
        in_devices[i].callback = (fdwOpen & CALLBACK_TYPEMASK) == CALLBACK_FUNCTION ? dwCallback : NULL;
        in_devices[i].instance = dwInstance;
        *phmi = IN_HANDLE_BASE + i;
    }
    pthread_mutex_unlock(&lock);
    LOG("midiInOpen device=%d (%s) callback=%p flags=0x%x -> handle 0x%x", uDeviceID, IN_NAME,
        (void *)dwCallback, fdwOpen, i < MAX_OPEN ? *phmi : 0);
    return i < MAX_OPEN ? MMSYSERR_NOERROR : MMSYSERR_BADDEVICEID;
}

uint32_t midiInPrepareHeader(uint32_t hmi, struct midihdr *hdr, uint32_t cbMidiInHdr)
{
    hdr->dwFlags |= MHDR_PREPARED;
    return MMSYSERR_NOERROR;
}

uint32_t midiInUnprepareHeader(uint32_t hmi, struct midihdr *hdr, uint32_t cbMidiInHdr)
{
    hdr->dwFlags &= ~(MHDR_PREPARED | MHDR_INQUEUE);
    return MMSYSERR_NOERROR;
}

uint32_t midiInAddBuffer(uint32_t hmi, struct midihdr *hdr, uint32_t cbMidiInHdr)
{
    /* No long message is ever fed, so the buffer is never filled nor kept. */
    hdr->dwFlags = (hdr->dwFlags & ~MHDR_DONE) | MHDR_INQUEUE;
    return MMSYSERR_NOERROR;
}

/* Waits until ms after t0 or until stop is asked; lock is held. Returns 0 when stopped. */
static int wait_until(struct in_device *d, const struct timespec *t0, long ms)
{
    struct timespec until = *t0;

    until.tv_sec += ms / 1000;
    until.tv_nsec += (ms % 1000) * 1000000L;
    if (until.tv_nsec >= 1000000000L) {
        until.tv_sec++;
        until.tv_nsec -= 1000000000L;
    }
    while (!d->stop) {
        if (pthread_cond_timedwait(&wake, &lock, &until) == ETIMEDOUT) {
            break;
        }
    }
    return !d->stop;
}

/* Plays one file of timed messages to the callback; lock is held. Returns 0 when stopped. */
static int feed_file(struct in_device *d, uint32_t hmi)
{
    FILE *f = fopen(d->path, "r");
    struct timespec t0;
    char line[512], hex[16];
    int fed = 0;

    if (f == NULL) {
        return 1;
    }
    LOG("midiIn feeding %s", d->path);
    clock_gettime(CLOCK_MONOTONIC, &t0);
    while (fgets(line, sizeof(line), f) != NULL) {
        unsigned int b[3] = { 0, 0, 0 };
        long at;
        int n;
        char *hash = strchr(line, '#');
        uint32_t msg;
        midi_in_proc callback;
        int32_t instance;

        if (hash != NULL) {
            *hash = '\0';
        }
        n = sscanf(line, "%ld %x %x %x", &at, &b[0], &b[1], &b[2]);
        if (n < 2) {
            continue;
        }
        if (!wait_until(d, &t0, at)) {
            fclose(f);
            return 0;
        }
        msg = (b[0] & 0xFF) | ((b[1] & 0xFF) << 8) | ((b[2] & 0xFF) << 16);
        short_hex(msg, hex);
        LOG("midiIn MIM_DATA %s (at %ld ms)", hex, at);
        callback = d->callback;
        instance = d->instance;
        if (callback != NULL) {
            pthread_mutex_unlock(&lock);
            callback((intptr_t)hmi, MIM_DATA, instance, (int32_t)msg, (int32_t)ms_since(&d->start));
            pthread_mutex_lock(&lock);
        }
        fed++;
    }
    fclose(f);
    LOG("midiIn fed %d messages from %s", fed, d->path);
    return 1;
}

struct file_id {
    dev_t dev;
    ino_t ino;
    off_t size;
    struct timespec mtime;
};

static int same_file(const struct file_id *a, const struct file_id *b)
{
    return a->dev == b->dev && a->ino == b->ino && a->size == b->size &&
           a->mtime.tv_sec == b->mtime.tv_sec && a->mtime.tv_nsec == b->mtime.tv_nsec;
}

static void *feeder(void *arg)
{
    struct in_device *d = arg;
    uint32_t hmi = IN_HANDLE_BASE + (uint32_t)(d - in_devices);
    struct file_id fed = { 0 }, seen = { 0 }, now;
    int have_fed = 0, have_seen = 0;

    pthread_mutex_lock(&lock);
    {
        struct stat st;

        /* What is there already at midiInStart was played before, if ever: only a new write is. */
        if (stat(d->path, &st) == 0) {
            fed.dev = st.st_dev;
            fed.ino = st.st_ino;
            fed.size = st.st_size;
            fed.mtime = st.st_mtim;
            have_fed = 1;
        }
    }
    while (!d->stop) {
        struct stat st;

        if (stat(d->path, &st) == 0) {
            now.dev = st.st_dev;
            now.ino = st.st_ino;
            now.size = st.st_size;
            now.mtime = st.st_mtim;
            /* A file is played once it has stayed the same for one look (it is written out). */
            if (have_seen && same_file(&now, &seen) && !(have_fed && same_file(&now, &fed))) {
                fed = now;
                have_fed = 1;
                if (!feed_file(d, hmi)) {
                    break;
                }
            }
            seen = now;
            have_seen = 1;
        } else {
            have_seen = 0;
        }
        {
            struct timespec t0;

            clock_gettime(CLOCK_MONOTONIC, &t0);
            wait_until(d, &t0, POLL_MS);
        }
    }
    pthread_mutex_unlock(&lock);
    return NULL;
}

uint32_t midiInStart(uint32_t hmi)
{
    struct in_device *d;
    pthread_condattr_t ca;
    static int clock_set;

    pthread_mutex_lock(&lock);
    if (!clock_set) {
        /* wait_until counts on the monotonic clock. */
        pthread_condattr_init(&ca);
        pthread_condattr_setclock(&ca, CLOCK_MONOTONIC);
        pthread_cond_init(&wake, &ca);
        clock_set = 1;
    }
    d = in_device_of(hmi);
    if (d == NULL) {
        pthread_mutex_unlock(&lock);
        return MMSYSERR_INVALHANDLE;
    }
    if (!d->running) {
        snprintf(d->path, sizeof(d->path), "%s", stub_log_path(IN_ENV, IN_DEFAULT));
        clock_gettime(CLOCK_MONOTONIC, &d->start);
        d->stop = 0;
        d->running = pthread_create(&d->thread, NULL, feeder, d) == 0;
    }
    pthread_mutex_unlock(&lock);
    LOG("midiInStart handle=0x%x input file %s", hmi, d->path);
    return MMSYSERR_NOERROR;
}

/* Ends the feeder of d, if it runs, and waits for it. */
static void stop_feeding(struct in_device *d)
{
    pthread_t thread;
    int running;

    pthread_mutex_lock(&lock);
    running = d->running;
    thread = d->thread;
    d->stop = 1;
    d->running = 0;
    pthread_cond_broadcast(&wake);
    pthread_mutex_unlock(&lock);
    if (running && !pthread_equal(thread, pthread_self())) {
        pthread_join(thread, NULL);
    }
}

uint32_t midiInStop(uint32_t hmi)
{
    struct in_device *d = in_device_of(hmi);

    LOG("midiInStop handle=0x%x", hmi);
    if (d == NULL) {
        return MMSYSERR_INVALHANDLE;
    }
    stop_feeding(d);
    return MMSYSERR_NOERROR;
}

uint32_t midiInReset(uint32_t hmi)
{
    struct in_device *d = in_device_of(hmi);

    LOG("midiInReset handle=0x%x", hmi);
    if (d == NULL) {
        return MMSYSERR_INVALHANDLE;
    }
    stop_feeding(d);
    return MMSYSERR_NOERROR;
}

uint32_t midiInClose(uint32_t hmi)
{
    struct in_device *d = in_device_of(hmi);

    LOG("midiInClose handle=0x%x", hmi);
    if (d == NULL) {
        return MMSYSERR_INVALHANDLE;
    }
    stop_feeding(d);
    pthread_mutex_lock(&lock);
    d->open = 0;
    pthread_mutex_unlock(&lock);
    return MMSYSERR_NOERROR;
}
