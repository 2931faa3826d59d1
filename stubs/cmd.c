/*
 * cmd.c -> cmd.exe: stand-in for cmd.exe as DFMagentaForm.cs runs it with the Magenta
 * generator (an outside machine-learning program): `cmd.exe /k <AppDir>\magenteExec.bat`.
 * It runs that batch file (drive line, `cd <generator folder>`, the Python environment's
 * activate script, which is not there and is skipped), then, since /k leaves the console
 * to the user, runs the command the user types there: $MULOGICAL_CMD_INPUT (default "go",
 * i.e. go.bat in the current folder). A generator command in a batch file
 * (melody_rnn_generate, drums_rnn_generate, improv_rnn_generate, polyphony_rnn_generate,
 * pianoroll_rnn_nade_generate, performance_rnn_generate, music_vae_generate) writes
 * --num_outputs small MIDI files into --output_dir, built from the primer's notes
 * (--primer_melody / --primer_pitches / --primer_drums / --primer_midi; music_vae: the two
 * --input_midi files when interpolating, else middle C): the primer, then the primer
 * repeated up to the requested length, output k transposed by k-1 semitones (drums are
 * not transposed). Then it exits.
 * Under MONO_IOMAP (which the README's commands set) the app's backslashes are folder
 * separators, and so they are here: in the batch files' lines and in the /k argument.
 * Without it, paths keep their backslashes as parts of names, as the app writes them: a relative name
 * is a name in the current folder or, as the app names files, the current folder, "\" and
 * the name. Mono's start of a program drops the backslashes
 * of its unquoted arguments; the batch file named so is found again by comparing the names
 * of its folder with the backslashes left out.
 * Log: $MULOGICAL_CMD_LOG (default /tmp/mulogical-cmd.log).
 */
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#include "stub_log.h"

#define LOG_ENV "MULOGICAL_CMD_LOG"
#define LOG_DEFAULT "/tmp/mulogical-cmd.log"
#define LOG(...) stub_log(LOG_ENV, LOG_DEFAULT, __VA_ARGS__)
#define INPUT_ENV "MULOGICAL_CMD_INPUT"
#define INPUT_DEFAULT "go"

#define PATH_SIZE 4096
#define DIVISION 220   /* ticks per quarter note of the files written, as Magenta's */
#define MAX_DEPTH 8    /* batch files calling batch files */

struct note {
    int pitch, velocity, channel;
    double start, end; /* quarter notes */
};

struct notes {
    struct note *v;
    int n, cap;
};

static char curdir[PATH_SIZE];

static void add_note(struct notes *ns, int pitch, int velocity, int channel, double start, double end)
{
    if (ns->n == ns->cap) {
        ns->cap = ns->cap ? ns->cap * 2 : 64;
        ns->v = realloc(ns->v, sizeof(*ns->v) * ns->cap);
    }
    ns->v[ns->n].pitch = pitch;
    ns->v[ns->n].velocity = velocity;
    ns->v[ns->n].channel = channel;
    ns->v[ns->n].start = start;
    ns->v[ns->n].end = end;
    ns->n++;
}

static int file_exists(const char *path)
{
    struct stat st;

    return stat(path, &st) == 0 && S_ISREG(st.st_mode);
}

/* A name relative to the current folder: joined the Windows way, as the app names its files,
 * or else as a name inside that folder; the first of these that is there (want_dir: a folder),
 * or the first if none is. */
static void resolve(const char *name, char *out, int want_dir)
{
    struct stat st;

    if (name[0] == '/' || (isalpha((unsigned char)name[0]) && name[1] == ':')) {
        snprintf(out, PATH_SIZE, "%s", name);
        return;
    }
    snprintf(out, PATH_SIZE, "%s/%s", curdir, name);
    if (stat(out, &st) == 0 && (want_dir ? S_ISDIR(st.st_mode) : S_ISREG(st.st_mode))) {
        return;
    }
    snprintf(out, PATH_SIZE, "%s\\%s", curdir, name);
}

/* The file that `path` named before its backslashes were dropped: a name in its folder that,
 * without backslashes, is the last part of `path`. */
static int restore_backslashes(const char *path, char *out)
{
    char dir[PATH_SIZE], stripped[PATH_SIZE];
    const char *base = strrchr(path, '/');
    DIR *d;
    struct dirent *e;
    int found = 0;

    if (base == NULL) {
        snprintf(dir, sizeof(dir), ".");
        base = path;
    } else {
        snprintf(dir, sizeof(dir), "%.*s", (int)(base - path), path);
        base++;
        if (dir[0] == '\0') {
            snprintf(dir, sizeof(dir), "/");
        }
    }
    if ((d = opendir(dir)) == NULL) {
        return 0;
    }
    while (!found && (e = readdir(d)) != NULL) {
        const char *s;
        char *t = stripped;

        if (strchr(e->d_name, '\\') == NULL) {
            continue;
        }
        for (s = e->d_name; *s; s++) {
            if (*s != '\\') {
                *t++ = *s;
            }
        }
        *t = '\0';
        if (strcmp(stripped, base) == 0) {
            snprintf(out, PATH_SIZE, "%s%s%s", strcmp(dir, "/") == 0 ? "" : dir, "/", e->d_name);
            found = 1;
        }
    }
    closedir(d);
    return found;
}

/* Splits a command line into words; quotes group and are removed, as a C runtime does. */
static int split_words(const char *line, char words[][PATH_SIZE], int max)
{
    int n = 0, quoted = 0;
    size_t len = 0;
    const char *s;

    for (s = line;; s++) {
        if (*s == '\0' || (!quoted && (*s == ' ' || *s == '\t'))) {
            if (len > 0 && n < max) {
                words[n][len] = '\0';
                n++;
            }
            len = 0;
            if (*s == '\0') {
                break;
            }
        } else if (*s == '"') {
            quoted = !quoted;
        } else if (n < max && len < PATH_SIZE - 1) {
            words[n][len++] = *s;
        }
    }
    return n;
}

/* --- primers -------------------------------------------------------------------------- */

/* "[60, -2, 62, -1]": one sixteenth a step; -1 ends the note, -2 holds it. */
static void parse_melody(const char *s, struct notes *ns)
{
    int step = 0, pitch = -1, start = 0;
    char *end;

    for (s = strchr(s, '['); s != NULL && *s && *s != ']'; step++) {
        long v = strtol(s + 1, &end, 10);

        if (end == s + 1) {
            break;
        }
        if (v != -2 && pitch >= 0) {
            add_note(ns, pitch, 100, 0, start / 4.0, step / 4.0);
            pitch = -1;
        }
        if (v >= 0) {
            pitch = (int)v;
            start = step;
        }
        s = end;
        while (*s == ' ') {
            s++;
        }
    }
    if (pitch >= 0) {
        add_note(ns, pitch, 100, 0, start / 4.0, step / 4.0);
    }
}

/* "[67,64,60]": a chord of a quarter note. */
static void parse_pitches(const char *s, struct notes *ns)
{
    char *end;

    for (s = strchr(s, '['); s != NULL && *s && *s != ']'; s = end) {
        long v = strtol(s + 1, &end, 10);

        if (end == s + 1) {
            break;
        }
        add_note(ns, (int)v, 100, 0, 0.0, 1.0);
    }
}

/* "[(36,), (38, 42)]": one sixteenth a tuple, on the drum channel. */
static void parse_drums(const char *s, struct notes *ns)
{
    int step = -1;
    char *end;

    for (; *s; s++) {
        if (*s == '(') {
            step++;
        } else if (isdigit((unsigned char)*s) && step >= 0) {
            long v = strtol(s, &end, 10);

            add_note(ns, (int)v, 100, 9, step / 4.0, (step + 1) / 4.0);
            s = end - 1;
        }
    }
}

static uint32_t read_be(const unsigned char *p, int n)
{
    uint32_t v = 0;

    while (n-- > 0) {
        v = (v << 8) | *p++;
    }
    return v;
}

static uint32_t read_vlq(const unsigned char **p, const unsigned char *end)
{
    uint32_t v = 0;

    while (*p < end) {
        unsigned char c = *(*p)++;

        v = (v << 7) | (c & 0x7F);
        if (!(c & 0x80)) {
            break;
        }
    }
    return v;
}

/* The notes of a standard MIDI file; returns 0 if it cannot be read. */
static int read_midi(const char *path, struct notes *ns)
{
    FILE *f = fopen(path, "rb");
    unsigned char *buf, *p, *end;
    long size;
    int division, tracks, t;

    if (f == NULL) {
        return 0;
    }
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(size > 0 ? size : 1);
    if (size < 14 || fread(buf, 1, size, f) != (size_t)size || memcmp(buf, "MThd", 4) != 0) {
        fclose(f);
        free(buf);
        return 0;
    }
    fclose(f);
    tracks = (int)read_be(buf + 10, 2);
    division = (int)read_be(buf + 12, 2);
    if (division <= 0 || division >= 0x8000) {
        division = DIVISION; /* SMPTE time: counted as ticks of a quarter note */
    }
    end = buf + size;
    p = buf + 8 + read_be(buf + 4, 4);
    for (t = 0; t < tracks && p + 8 <= end; t++) {
        const unsigned char *q = p + 8, *track_end = p + 8 + read_be(p + 4, 4);
        uint32_t tick = 0;
        unsigned char status = 0;
        /* the start tick and velocity of each sounding note, by channel and pitch */
        static long on_tick[16][128];
        static int on_velocity[16][128];

        if (memcmp(p, "MTrk", 4) != 0) {
            break;
        }
        if (track_end > end) {
            track_end = end;
        }
        memset(on_tick, 0xFF, sizeof(on_tick));
        while (q < track_end) {
            tick += read_vlq(&q, track_end);
            if (q >= track_end) {
                break;
            }
            if (*q & 0x80) {
                status = *q++;
            }
            if (status == 0xFF) {
                q++;
                q += read_vlq(&q, track_end);
                status = 0;
            } else if (status == 0xF0 || status == 0xF7) {
                q += read_vlq(&q, track_end);
                status = 0;
            } else if (status >= 0x80 && q + 1 <= track_end) {
                int type = status & 0xF0, ch = status & 0x0F;
                int d1 = q[0], d2 = (type == 0xC0 || type == 0xD0 || q + 1 >= track_end) ? 0 : q[1];

                q += (type == 0xC0 || type == 0xD0) ? 1 : 2;
                d1 &= 0x7F;
                if ((type == 0x80 || (type == 0x90 && d2 == 0)) && on_tick[ch][d1] >= 0) {
                    add_note(ns, d1, on_velocity[ch][d1], ch, (double)on_tick[ch][d1] / division,
                             (double)tick / division);
                    on_tick[ch][d1] = -1;
                } else if (type == 0x90 && d2 > 0 && on_tick[ch][d1] < 0) {
                    on_tick[ch][d1] = tick;
                    on_velocity[ch][d1] = d2;
                }
            } else {
                break; /* a data byte with no status: not readable further */
            }
        }
        p = (unsigned char *)track_end;
    }
    free(buf);
    return 1;
}

/* --- the files written ---------------------------------------------------------------- */

struct event {
    uint32_t tick;
    int off; /* note-offs first at the same tick */
    unsigned char b[3];
};

static int event_order(const void *a, const void *b)
{
    const struct event *x = a, *y = b;

    if (x->tick != y->tick) {
        return x->tick < y->tick ? -1 : 1;
    }
    return y->off - x->off;
}

static void put_vlq(FILE *f, uint32_t v)
{
    unsigned char b[5];
    int n = 0;

    do {
        b[n++] = v & 0x7F;
        v >>= 7;
    } while (v != 0);
    while (n-- > 0) {
        fputc(b[n] | (n ? 0x80 : 0), f);
    }
}

/* Writes a track chunk: the events given, then the end of the track. */
static void write_track(FILE *f, const unsigned char *head, size_t head_len, const struct event *ev, int n)
{
    long length_at, track_start, len;
    uint32_t last = 0;
    int i;

    fwrite("MTrk", 1, 4, f);
    length_at = ftell(f);
    fwrite("\0\0\0\0", 1, 4, f);
    track_start = ftell(f);
    fwrite(head, 1, head_len, f);
    for (i = 0; i < n; i++) {
        put_vlq(f, ev[i].tick - last);
        last = ev[i].tick;
        fwrite(ev[i].b, 1, 3, f);
    }
    fwrite("\0\xFF\x2F\0", 1, 4, f);
    len = ftell(f) - track_start;
    fseek(f, length_at, SEEK_SET);
    fputc((len >> 24) & 0xFF, f);
    fputc((len >> 16) & 0xFF, f);
    fputc((len >> 8) & 0xFF, f);
    fputc(len & 0xFF, f);
    fseek(f, 0, SEEK_END);
}

/* A format 1 file as Magenta writes: a tempo track, then a track of the notes. */
static int write_midi(const char *path, const struct notes *ns, double qpm)
{
    FILE *f = fopen(path, "wb");
    struct event *ev;
    uint32_t tempo = (uint32_t)(60000000.0 / qpm);
    unsigned char tempo_event[7] = { 0, 0xFF, 0x51, 3, tempo >> 16, (tempo >> 8) & 0xFF, tempo & 0xFF };
    int i, n = 0;

    if (f == NULL) {
        return 0;
    }
    ev = malloc(sizeof(*ev) * (ns->n * 2 + 1));
    for (i = 0; i < ns->n; i++) {
        const struct note *m = &ns->v[i];
        struct event on = { (uint32_t)(m->start * DIVISION + 0.5), 0,
                            { 0x90 | m->channel, m->pitch, m->velocity } };
        struct event off = { (uint32_t)(m->end * DIVISION + 0.5), 1, { 0x80 | m->channel, m->pitch, 0 } };

        ev[n++] = on;
        ev[n++] = off;
    }
    qsort(ev, n, sizeof(*ev), event_order);

    fwrite("MThd\0\0\0\6\0\1\0\2", 1, 12, f);
    fputc(DIVISION >> 8, f);
    fputc(DIVISION & 0xFF, f);
    write_track(f, tempo_event, sizeof(tempo_event), NULL, 0);
    write_track(f, NULL, 0, ev, n);
    free(ev);
    return fclose(f) == 0;
}

/* Under MONO_IOMAP, the file that `path` named before Mono dropped its last backslash: its
 * last part split at some point into a folder and a name. */
static int restore_iomap(const char *path, char *out)
{
    const char *base = strrchr(path, '/');
    size_t at, i;

    base = base == NULL ? path : base + 1;
    at = (size_t)(base - path);
    for (i = at + 1; i < strlen(path); i++) {
        snprintf(out, PATH_SIZE, "%.*s/%s", (int)i, path, path + i);
        if (file_exists(out)) {
            return 1;
        }
    }
    return 0;
}

/* mkdir -p of a folder named as the app names it (backslashes are parts of names). */
static void make_dirs(const char *dir)
{
    char p[PATH_SIZE];
    char *s;

    snprintf(p, sizeof(p), "%s", dir);
    for (s = p + 1; *s; s++) {
        if (*s == '/') {
            *s = '\0';
            mkdir(p, 0755);
            *s = '/';
        }
    }
    mkdir(p, 0755);
}

/* --- the generator command ------------------------------------------------------------ */

static const char *flag(char words[][PATH_SIZE], int n, const char *name)
{
    size_t len = strlen(name);
    int i;

    for (i = 1; i < n; i++) {
        if (strncmp(words[i], "--", 2) == 0 && strncmp(words[i] + 2, name, len) == 0 && words[i][2 + len] == '=') {
            return words[i] + 3 + len;
        }
    }
    return NULL;
}

static double phrase_end(const struct notes *ns)
{
    double end = 0.25;
    int i;

    for (i = 0; i < ns->n; i++) {
        if (ns->v[i].end > end) {
            end = ns->v[i].end;
        }
    }
    return end;
}

static void generate(char words[][PATH_SIZE], int n)
{
    const char *model = words[0];
    const char *output_dir = flag(words, n, "output_dir");
    const char *v, *config = flag(words, n, "config"), *mode = flag(words, n, "mode");
    int num_outputs = (v = flag(words, n, "num_outputs")) ? atoi(v) : 1;
    int num_steps = (v = flag(words, n, "num_steps")) ? atoi(v) : 128;
    double qpm = (v = flag(words, n, "qpm")) ? atof(v) : 120.0;
    int is_vae = strcmp(model, "music_vae_generate") == 0;
    int interpolate = is_vae && mode != NULL && strcmp(mode, "interpolate") == 0;
    struct notes primer = { 0 }, second = { 0 };
    char primer_desc[PATH_SIZE], stamp[32], name[PATH_SIZE], path[PATH_SIZE * 2];
    double length, phrase;
    time_t now = time(NULL);
    int k, digits = snprintf(NULL, 0, "%d", num_outputs);

    if (qpm <= 0) {
        qpm = 120.0;
    }
    /* Steps: sixteenth notes; Performance RNN's are 10 ms. */
    length = strcmp(model, "performance_rnn_generate") == 0 ? num_steps / 100.0 * qpm / 60.0 : num_steps / 4.0;

    if (interpolate) {
        const char *in1 = flag(words, n, "input_midi_1"), *in2 = flag(words, n, "input_midi_2");

        snprintf(primer_desc, sizeof(primer_desc), "input_midi_1=%s input_midi_2=%s", in1, in2);
        if (in1 == NULL || in2 == NULL || !read_midi(in1, &primer) || !read_midi(in2, &second)) {
            LOG("%s: cannot read the input MIDI files (%s): nothing generated", model, primer_desc);
            return;
        }
        length = phrase_end(&primer) > phrase_end(&second) ? phrase_end(&primer) : phrase_end(&second);
    } else if ((v = flag(words, n, "primer_midi")) != NULL) {
        snprintf(primer_desc, sizeof(primer_desc), "primer_midi=%s", v);
        if (!read_midi(v, &primer)) {
            LOG("%s: cannot read the primer MIDI file %s: nothing generated", model, v);
            return;
        }
    } else if ((v = flag(words, n, "primer_melody")) != NULL) {
        snprintf(primer_desc, sizeof(primer_desc), "primer_melody=%s", v);
        parse_melody(v, &primer);
    } else if ((v = flag(words, n, "primer_pitches")) != NULL) {
        snprintf(primer_desc, sizeof(primer_desc), "primer_pitches=%s", v);
        parse_pitches(v, &primer);
    } else if ((v = flag(words, n, "primer_drums")) != NULL) {
        snprintf(primer_desc, sizeof(primer_desc), "primer_drums=%s", v);
        parse_drums(v, &primer);
    } else {
        /* No primer (Music VAE sampling): middle C for a quarter note. */
        snprintf(primer_desc, sizeof(primer_desc), "no primer: middle C");
        add_note(&primer, 60, 100, 0, 0.0, 1.0);
    }
    if (is_vae && !interpolate) {
        /* The length is the config's: "..._2bar...", "..._16bar...". */
        const char *bar = config != NULL ? strstr(config, "bar") : NULL;
        int bars = 2;

        if (bar != NULL) {
            while (bar > config && isdigit((unsigned char)bar[-1])) {
                bar--;
            }
            if (atoi(bar) > 0) {
                bars = atoi(bar);
            }
        }
        length = bars * 4.0;
    }
    if (output_dir == NULL || num_outputs <= 0) {
        LOG("%s: no --output_dir or --num_outputs: nothing generated", model);
        return;
    }
    LOG("%s config=%s output_dir=%s num_outputs=%d length=%g quarters qpm=%g %s (%d notes)", model,
        config != NULL ? config : "-", output_dir, num_outputs, length, qpm, primer_desc, primer.n);
    make_dirs(output_dir);
    strftime(stamp, sizeof(stamp), "%Y-%m-%d_%H%M%S", localtime(&now));
    phrase = phrase_end(&primer);

    for (k = 1; k <= num_outputs; k++) {
        struct notes out = { 0 };
        int i;

        if (interpolate) {
            /* From input 1 to input 2: input 1 before the cut, input 2 after it. */
            double cut = num_outputs > 1 ? length * (num_outputs - k) / (num_outputs - 1) : length;

            for (i = 0; i < primer.n; i++) {
                if (primer.v[i].start < cut) {
                    add_note(&out, primer.v[i].pitch, primer.v[i].velocity, primer.v[i].channel,
                             primer.v[i].start, primer.v[i].end);
                }
            }
            for (i = 0; i < second.n; i++) {
                if (second.v[i].start >= cut) {
                    add_note(&out, second.v[i].pitch, second.v[i].velocity, second.v[i].channel,
                             second.v[i].start, second.v[i].end);
                }
            }
        } else {
            double at;

            for (i = 0; i < primer.n; i++) {
                add_note(&out, primer.v[i].pitch, primer.v[i].velocity, primer.v[i].channel,
                         primer.v[i].start, primer.v[i].end);
            }
            for (at = phrase; at < length; at += phrase) {
                for (i = 0; i < primer.n; i++) {
                    const struct note *m = &primer.v[i];
                    int pitch = m->channel == 9 ? m->pitch : m->pitch + (k - 1);

                    if (at + m->start < length && pitch >= 0 && pitch < 128) {
                        add_note(&out, pitch, m->velocity, m->channel, at + m->start,
                                 at + m->end < length ? at + m->end : length);
                    }
                }
            }
        }
        if (is_vae) {
            snprintf(name, sizeof(name), "%s_%s_%s-%0*d-of-%03d.mid", config != NULL ? config : "vae",
                     mode != NULL ? mode : "sample", stamp, 3, k, num_outputs);
        } else {
            snprintf(name, sizeof(name), "%s_%0*d.mid", stamp, digits, k);
        }
        snprintf(path, sizeof(path), "%s/%s", output_dir, name);
        if (write_midi(path, &out, qpm)) {
            LOG("%s: wrote %s (%d notes)", model, path, out.n);
        } else {
            LOG("%s: cannot write %s: %s", model, path, strerror(errno));
        }
        free(out.v);
    }
    free(primer.v);
    free(second.v);
}

/* --- the command interpreter ---------------------------------------------------------- */

static void run_batch(const char *path, int depth);

static void run_line(char *line, int depth)
{
    static char words[64][PATH_SIZE];
    char path[PATH_SIZE];
    int n;
    size_t len;

    while (*line == ' ' || *line == '\t' || *line == '@') {
        line++;
    }
    len = strlen(line);
    while (len > 0 && (line[len - 1] == ' ' || line[len - 1] == '\t' || line[len - 1] == '\r' || line[len - 1] == '\n')) {
        line[--len] = '\0';
    }
    if (len == 0 || strncasecmp(line, "rem", 3) == 0 || strncmp(line, "::", 2) == 0 ||
        strcasecmp(line, "echo off") == 0) {
        return;
    }
    if (len == 2 && isalpha((unsigned char)line[0]) && line[1] == ':') {
        LOG("> %s: drive change (no drives here)", line);
        return;
    }
    n = split_words(line, words, 64);
    if (n == 0) {
        return;
    }
    if (strcasecmp(words[0], "call") == 0) {
        memmove(words[0], words[1], sizeof(words[0]) * (n - 1));
        n--;
        if (n == 0) {
            return;
        }
    }
    if (strcasecmp(words[0], "cd") == 0 || strcasecmp(words[0], "chdir") == 0) {
        const char *dir = (n > 2 && strcasecmp(words[1], "/d") == 0) ? words[2] : (n > 1 ? words[1] : NULL);

        if (dir == NULL) {
            LOG("> %s: %s", line, curdir);
            return;
        }
        resolve(dir, path, 1);
        if (chdir(path) == 0) {
            snprintf(curdir, sizeof(curdir), "%s", path);
            LOG("> %s: current folder %s", line, curdir);
        } else {
            LOG("> %s: %s: %s", line, path, strerror(errno));
        }
        return;
    }
    if (strlen(words[0]) > 9 && strcmp(words[0] + strlen(words[0]) - 9, "_generate") == 0) {
        LOG("> %s", line);
        generate(words, n);
        return;
    }
    /* A batch file, named with or without ".bat". */
    resolve(words[0], path, 0);
    if (!file_exists(path) && strlen(words[0]) < PATH_SIZE - 5) {
        char with_bat[PATH_SIZE];

        snprintf(with_bat, sizeof(with_bat), "%s.bat", words[0]);
        resolve(with_bat, path, 0);
    }
    if (file_exists(path) && strlen(path) > 4 && strcasecmp(path + strlen(path) - 4, ".bat") == 0) {
        LOG("> %s: batch file %s", line, path);
        run_batch(path, depth + 1);
        return;
    }
    LOG("> %s: not run (no such program here)", line);
}

static void run_batch(const char *path, int depth)
{
    FILE *f;
    char buf[PATH_SIZE], *command;
    size_t clen = 0, ccap = PATH_SIZE;

    if (depth > MAX_DEPTH || (f = fopen(path, "r")) == NULL) {
        LOG("cannot run batch file %s: %s", path, depth > MAX_DEPTH ? "nested too deep" : strerror(errno));
        return;
    }
    command = malloc(ccap);
    command[0] = '\0';
    while (fgets(buf, sizeof(buf), f) != NULL) {
        size_t len = strlen(buf);
        int more;
        char *s, *t;

        while (len > 0 && (buf[len - 1] == '\n' || buf[len - 1] == '\r')) {
            buf[--len] = '\0';
        }
        /* "%%" in a batch file is "%". */
        for (s = t = buf; *s; s++) {
            *t++ = *s;
            if (s[0] == '%' && s[1] == '%') {
                s++;
            }
        }
        *t = '\0';
        if (getenv("MONO_IOMAP") != NULL) {
            for (s = buf; *s; s++) {
                if (*s == '\\') {
                    *s = '/';
                }
            }
        }
        len = strlen(buf);
        /* A line ending in "^" goes on on the next line. */
        more = len > 0 && buf[len - 1] == '^';
        if (more) {
            buf[--len] = '\0';
        }
        if (clen + len + 1 >= ccap) {
            ccap = (clen + len + 1) * 2;
            command = realloc(command, ccap);
        }
        memcpy(command + clen, buf, len + 1);
        clen += len;
        if (!more) {
            run_line(command, depth);
            clen = 0;
            command[0] = '\0';
        }
    }
    if (clen > 0) {
        run_line(command, depth);
    }
    free(command);
    fclose(f);
}

int main(int argc, char **argv)
{
    char all[PATH_SIZE] = "", command[PATH_SIZE] = "", path[PATH_SIZE], input[PATH_SIZE];
    int i, keep = 0, at = -1;
    size_t len = 0;
    char *line, *save;

    if (getcwd(curdir, sizeof(curdir)) == NULL) {
        snprintf(curdir, sizeof(curdir), ".");
    }
    for (i = 1; i < argc; i++) {
        len += snprintf(all + len, sizeof(all) - len, "%s%s", i > 1 ? " " : "", argv[i]);
        if (len >= sizeof(all)) {
            len = sizeof(all) - 1;
        }
        if (at < 0 && (strcasecmp(argv[i], "/k") == 0 || strcasecmp(argv[i], "/c") == 0)) {
            at = i;
            keep = strcasecmp(argv[i], "/k") == 0;
        }
    }
    LOG("cmd.exe %s (in %s)", all, curdir);
    if (at >= 0) {
        len = 0;
        for (i = at + 1; i < argc; i++) {
            len += snprintf(command + len, sizeof(command) - len, "%s%s", i > at + 1 ? " " : "", argv[i]);
            if (len >= sizeof(command)) {
                len = sizeof(command) - 1;
            }
        }
        /* A batch file named with its backslashes dropped on the way here. */
        if (!file_exists(command) && (getenv("MONO_IOMAP") != NULL ? restore_iomap(command, path) : restore_backslashes(command, path))) {
            LOG("%s is %s", command, path);
            snprintf(command, sizeof(command), "%s", path);
        }
        run_line(command, 0);
    }
    if (keep) {
        /* /k: the commands typed at the console, then the console is closed. */
        snprintf(input, sizeof(input), "%s", stub_log_path(INPUT_ENV, INPUT_DEFAULT));
        for (line = strtok_r(input, ";\n", &save); line != NULL; line = strtok_r(NULL, ";\n", &save)) {
            LOG("typed: %s", line);
            run_line(line, 0);
        }
    }
    LOG("cmd.exe ends");
    return 0;
}
