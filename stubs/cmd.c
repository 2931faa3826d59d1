/*
 * cmd.c -> cmd.exe: stand-in for cmd.exe as DFMagentaForm.cs runs it with the Magenta
 * generator (an outside machine-learning program): `cmd.exe /k <AppDir>\magentaExec.bat`.
 * It runs that batch file (drive line, `cd <generator folder>`, the Python environment's
 * activate script, which is not there and is skipped), then, since /k leaves the console
 * to the user, runs the batch file the user types there: $MULOGICAL_CMD_INPUT (default
 * "go", i.e. go.bat in the current folder). A generator command in a batch file
 * (melody_rnn_generate, drums_rnn_generate, improv_rnn_generate, polyphony_rnn_generate,
 * pianoroll_rnn_nade_generate, performance_rnn_generate, music_vae_generate) writes
 * --num_outputs small MIDI files into --output_dir, built from the primer the app writes
 * (--primer_melody="[60]", --primer_drums="[(36,)]", --primer_pitches="[67,64,60]"; a
 * --primer_midi file, or no primer, is taken as "[60]"): the primer, then the primer
 * repeated up to --num_steps (Music VAE, which has none: two bars), the repeats of output k
 * transposed by k-1 semitones (drums are not transposed). Then it exits.
 * It is run under MONO_IOMAP (which the README's commands set): the app's backslashes are
 * folder separators, and so they are here. Mono's start of a program drops the backslashes
 * of its unquoted arguments; the /k batch file named so is found again.
 * Log: $MULOGICAL_CMD_LOG (default /tmp/mulogical-cmd.log).
 */
#include <ctype.h>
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
#define LINE_SIZE 16384
#define MAX_WORDS 64
#define MAX_PITCHES 64
#define DIVISION 220   /* ticks per quarter note of the files written, as Magenta's */

/* A primer: steps of a sixteenth note, one pitch each, or (chord) one quarter-note chord. */
struct primer {
    int pitch[MAX_PITCHES];
    int n, chord, channel;
};

static int file_exists(const char *path)
{
    struct stat st;

    return stat(path, &st) == 0 && S_ISREG(st.st_mode);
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

/* --- the files written ---------------------------------------------------------------- */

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

/* A format 0 file: one track of the tempo, then the primer and its repeats up to `length` ticks,
 * the repeats transposed by `transpose` semitones (not on the drum channel). */
static int write_midi(const char *path, const struct primer *p, uint32_t length, double qpm, int transpose)
{
    FILE *f = fopen(path, "wb");
    uint32_t tempo = (uint32_t)(60000000.0 / qpm), tick = 0, last = 0;
    uint32_t step_len = p->chord ? DIVISION : DIVISION / 4;
    unsigned char tempo_event[7] = { 0, 0xFF, 0x51, 3, tempo >> 16, (tempo >> 8) & 0xFF, tempo & 0xFF };
    long length_at, track_start, len;
    int repeat, i, j;

    if (f == NULL) {
        return 0;
    }
    fwrite("MThd\0\0\0\6\0\0\0\1", 1, 12, f);
    fputc(DIVISION >> 8, f);
    fputc(DIVISION & 0xFF, f);
    fwrite("MTrk", 1, 4, f);
    length_at = ftell(f);
    fwrite("\0\0\0\0", 1, 4, f);
    track_start = ftell(f);
    fwrite(tempo_event, 1, sizeof(tempo_event), f);
    for (repeat = 0; tick < length; repeat++) {
        for (i = 0; i < (p->chord ? 1 : p->n) && tick < length; i++, tick += step_len) {
            int from = p->chord ? 0 : i, to = p->chord ? p->n : i + 1;
            uint32_t end = tick + step_len < length ? tick + step_len : length;
            int shift = repeat > 0 && p->channel != 9 ? transpose : 0;

            for (j = from; j < to; j++) {
                if (p->pitch[j] + shift >= 0 && p->pitch[j] + shift < 128) {
                    put_vlq(f, tick - last);
                    last = tick;
                    fputc(0x90 | p->channel, f);
                    fputc(p->pitch[j] + shift, f);
                    fputc(100, f);
                }
            }
            for (j = from; j < to; j++) {
                if (p->pitch[j] + shift >= 0 && p->pitch[j] + shift < 128) {
                    put_vlq(f, end - last);
                    last = end;
                    fputc(0x80 | p->channel, f);
                    fputc(p->pitch[j] + shift, f);
                    fputc(0, f);
                }
            }
        }
    }
    fwrite("\0\xFF\x2F\0", 1, 4, f);
    len = ftell(f) - track_start;
    fseek(f, length_at, SEEK_SET);
    fputc((len >> 24) & 0xFF, f);
    fputc((len >> 16) & 0xFF, f);
    fputc((len >> 8) & 0xFF, f);
    fputc(len & 0xFF, f);
    return fclose(f) == 0;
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

/* The pitches of a literal list: "[60]", "[67,64,60]", "[(36,)]" (one pitch a drum step). */
static void parse_list(const char *s, struct primer *p)
{
    char *end;

    for (p->n = 0; *s && p->n < MAX_PITCHES; s++) {
        if (isdigit((unsigned char)*s)) {
            p->pitch[p->n++] = (int)strtol(s, &end, 10);
            s = end - 1;
        }
    }
}

static void generate(char words[][PATH_SIZE], int n)
{
    const char *model = words[0];
    const char *output_dir = flag(words, n, "output_dir");
    const char *v, *config = flag(words, n, "config"), *mode = flag(words, n, "mode");
    int num_outputs = (v = flag(words, n, "num_outputs")) ? atoi(v) : 1;
    int is_vae = strcmp(model, "music_vae_generate") == 0;
    /* No --num_steps: Music VAE's two bars, or 128 steps (Improv RNN's). */
    int num_steps = (v = flag(words, n, "num_steps")) ? atoi(v) : (is_vae ? 32 : 128);
    double qpm = (v = flag(words, n, "qpm")) ? atof(v) : 120.0;
    struct primer primer = { { 60 }, 1, 0, 0 };
    char stamp[32], path[PATH_SIZE * 2];
    double length;
    time_t now = time(NULL);
    int k, digits = snprintf(NULL, 0, "%d", num_outputs);

    if (qpm <= 0) {
        qpm = 120.0;
    }
    /* Steps: sixteenth notes; Performance RNN's are 10 ms. */
    length = strcmp(model, "performance_rnn_generate") == 0 ? num_steps / 100.0 * qpm / 60.0 : num_steps / 4.0;
    if ((v = flag(words, n, "primer_melody")) != NULL) {
        parse_list(v, &primer);
    } else if ((v = flag(words, n, "primer_drums")) != NULL) {
        parse_list(v, &primer);
        primer.channel = 9;
    } else if ((v = flag(words, n, "primer_pitches")) != NULL) {
        parse_list(v, &primer);
        primer.chord = 1;
    }
    if (primer.n == 0 || output_dir == NULL || num_outputs <= 0) {
        LOG("%s: no primer notes, --output_dir or --num_outputs: nothing generated", model);
        return;
    }
    LOG("%s output_dir=%s num_outputs=%d length=%g quarters qpm=%g (%d primer pitches%s)", model, output_dir,
        num_outputs, length, qpm, primer.n, primer.chord ? ", a chord" : "");
    strftime(stamp, sizeof(stamp), "%Y-%m-%d_%H%M%S", localtime(&now));

    for (k = 1; k <= num_outputs; k++) {
        if (is_vae) {
            snprintf(path, sizeof(path), "%s/%s_%s_%s-%03d-of-%03d.mid", output_dir, config != NULL ? config : "vae",
                     mode != NULL ? mode : "sample", stamp, k, num_outputs);
        } else {
            snprintf(path, sizeof(path), "%s/%s_%0*d.mid", output_dir, stamp, digits, k);
        }
        if (write_midi(path, &primer, (uint32_t)(length * DIVISION + 0.5), qpm, k - 1)) {
            LOG("%s: wrote %s", model, path);
        } else {
            LOG("%s: cannot write %s: %s", model, path, strerror(errno));
        }
    }
}

/* --- the command interpreter ---------------------------------------------------------- */

static void run_line(char *line)
{
    static char words[MAX_WORDS][PATH_SIZE];
    char dir[PATH_SIZE];
    int n;
    size_t len;

    while (*line == ' ' || *line == '\t') {
        line++;
    }
    len = strlen(line);
    while (len > 0 && (line[len - 1] == ' ' || line[len - 1] == '\t')) {
        line[--len] = '\0';
    }
    if (len == 0) {
        return;
    }
    if (len == 2 && isalpha((unsigned char)line[0]) && line[1] == ':') {
        LOG("> %s: drive change (no drives here)", line);
        return;
    }
    /* "cd <folder>": the rest of the line, spaces and all. */
    if (strncasecmp(line, "cd ", 3) == 0) {
        if (chdir(line + 3 + strspn(line + 3, " \t")) == 0 && getcwd(dir, sizeof(dir)) != NULL) {
            LOG("> %s: current folder %s", line, dir);
        } else {
            LOG("> %s: %s", line, strerror(errno));
        }
        return;
    }
    n = split_words(line, words, MAX_WORDS);
    if (n > 0 && strlen(words[0]) > 9 && strcmp(words[0] + strlen(words[0]) - 9, "_generate") == 0) {
        LOG("> %s", line);
        generate(words, n);
        return;
    }
    LOG("> %s: not run (no such program here)", line);
}

static void run_batch(const char *path)
{
    FILE *f = fopen(path, "r");
    char buf[PATH_SIZE], command[LINE_SIZE];
    size_t clen = 0;

    if (f == NULL) {
        LOG("cannot run batch file %s: %s", path, strerror(errno));
        return;
    }
    LOG("batch file %s", path);
    while (fgets(buf, sizeof(buf), f) != NULL) {
        size_t len;
        int more;
        char *s, *t;

        /* "%%" in a batch file is "%"; backslashes are folder separators (MONO_IOMAP). */
        for (s = t = buf; *s && *s != '\r' && *s != '\n'; s++) {
            *t++ = *s == '\\' ? '/' : *s;
            if (s[0] == '%' && s[1] == '%') {
                s++;
            }
        }
        *t = '\0';
        len = strlen(buf);
        /* A line ending in "^" goes on on the next line. */
        more = len > 0 && buf[len - 1] == '^';
        if (more) {
            buf[--len] = '\0';
        }
        if (clen + len < sizeof(command)) {
            memcpy(command + clen, buf, len + 1);
            clen += len;
        }
        if (!more) {
            run_line(command);
            clen = 0;
        }
    }
    if (clen > 0) {
        run_line(command);
    }
    fclose(f);
}

/* The file that `path` named before Mono dropped its last backslash: its last part split at
 * some point into a folder and a name. */
static int restore_backslash(const char *path, char *out)
{
    const char *base = strrchr(path, '/');
    size_t i;

    for (i = (base == NULL ? 0 : (size_t)(base - path)) + 1; i < strlen(path); i++) {
        snprintf(out, PATH_SIZE, "%.*s/%s", (int)i, path, path + i);
        if (file_exists(out)) {
            return 1;
        }
    }
    return 0;
}

int main(int argc, char **argv)
{
    char all[PATH_SIZE] = "", batch[PATH_SIZE], path[PATH_SIZE], cwd[PATH_SIZE] = ".";
    const char *typed = stub_log_path(INPUT_ENV, INPUT_DEFAULT);
    int i;
    size_t len = 0;

    for (i = 1; i < argc; i++) {
        len += snprintf(all + len, sizeof(all) - len, "%s%s", i > 1 ? " " : "", argv[i]);
        if (len >= sizeof(all)) {
            len = sizeof(all) - 1;
        }
    }
    if (getcwd(cwd, sizeof(cwd)) == NULL) {
        snprintf(cwd, sizeof(cwd), ".");
    }
    LOG("cmd.exe %s (in %s)", all, cwd);
    /* The batch file: the words after /k (a name with spaces comes split). */
    if (strncasecmp(all, "/k ", 3) != 0) {
        LOG("cmd.exe ends: no /k batch file");
        return 0;
    }
    snprintf(batch, sizeof(batch), "%s", all + 3);
    if (!file_exists(batch) && restore_backslash(batch, path)) {
        LOG("%s is %s", batch, path);
        snprintf(batch, sizeof(batch), "%s", path);
    }
    run_batch(batch);
    /* /k: the batch file typed at the console, then the console is closed. */
    LOG("typed: %s", typed);
    snprintf(path, sizeof(path), "%s%s", typed, file_exists(typed) ? "" : ".bat");
    run_batch(path);
    LOG("cmd.exe ends");
    return 0;
}
