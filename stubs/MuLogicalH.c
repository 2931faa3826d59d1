/*
 * MuLogicalH.c -> MuLogicalH.exe: stand-in for the VST host program MuLogicalH that the
 * main window starts from the exe's folder. It opens the window class "MuLogicalH0825"
 * (a unix socket, see stub_window.h) for libuser32's FindWindow / SendMessage, and answers
 * each WM_USER request that VstPluginMgr / VstPluginShMem write into the shared memory
 * MuLogicalSharedMemory_Data (made by libkernel32 as POSIX shared memory) with the reply
 * the app reads back, before SendMessage returns. No plug-in is really loaded and no audio
 * is rendered or kept: a plug-in file is described from its name (one program, two
 * parameters), the wave drivers are one input and one output, and the audio length is 0.
 * It sends nothing back to the app's window. It ends on Exit, or when the app that
 * connected is gone.
 * Log: $MULOGICAL_HOST_LOG (default /tmp/mulogical-host.log), one line per message.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <signal.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <sys/un.h>

#include "stub_log.h"
#include "stub_window.h"

#define LOG_ENV "MULOGICAL_HOST_LOG"
#define LOG_DEFAULT "/tmp/mulogical-host.log"
#define LOG(...) stub_log(LOG_ENV, LOG_DEFAULT, __VA_ARGS__)

#define WINDOW_CLASS "MuLogicalH0825"
#define WM_USER 0x400
#define SHM_DATA "/MuLogicalSharedMemory_Data"
#define SHM_SIZE 4096
#define NAME_SIZE 256
#define MAX_CLIENTS 16

/* The wave driver limits of this stand-in (the options dialog's block size range). */
#define DRIVER_MIN_BLOCK 128
#define DRIVER_MAX_BLOCK 6400

/* The shape of every plug-in this stand-in "loads". */
#define PLUGIN_PROGRAMS 1
#define PLUGIN_PARAMS 2

/* VstPluginDefs.EnVstProcType */
enum {
    Exit = 1, InitReq = 2, InitRes = 3, DevReOpen = 4, Res = 5, PluginTerm = 6,
    WavInDriverNumReq = 7, WavInDriverNumRes = 8, WavInDriverReq = 9, WavInDriverRes = 10,
    WavOutDriverNumReq = 11, WavOutDriverNumRes = 12, WavOutDriverReq = 13, WavOutDriverRes = 14,
    WavWriteNumReq = 15, ReadReq = 16, ReadRes = 17, ProgramReq = 18, ProgramRes = 19,
    ParamReq = 20, ParamRes = 21, TrckClear = 22, TrckInfo = 23, EngineStart = 24, EngineStop = 25,
    ChunkReq = 26, Editor = 27, SetProgram = 28, TimeInfoReq = 29, TimeInfoRes = 30,
    EvntDataReq = 31, EvntDataRes = 32, AudioReq = 33, AudioRes = 34, AudioValueReq = 35,
    AudioValueRes = 36, AudioIOReq = 37, AudioEdit = 38, AudioMarge = 39, AudioClear = 40,
    ParamValue = 41, EvntValue = 42
};

/* The structs of VstPluginShMem.cs as Mono lays them out (LayoutKind.Sequential,
 * ByValTStr = NUL-terminated UTF-8 in NAME_SIZE bytes). */
struct hdr { int32_t type; int32_t ret; };
struct sh_init { struct hdr h; float sample_rate; int32_t block_size, in_wav, out_wav, is_trace;
                 char exe_dir[NAME_SIZE], desk_dir[NAME_SIZE]; };
struct sh_res { struct hdr h; char err_msg[NAME_SIZE]; int32_t wav_write_num; };
struct sh_count { struct hdr h; int32_t count; };
struct sh_driver { struct hdr h; char name[NAME_SIZE]; int32_t min_block, max_block, preferred_block; };
struct sh_read_req { struct hdr h; char dir[NAME_SIZE], path[NAME_SIZE]; };
struct sh_read_res { struct hdr h; char effect[NAME_SIZE], vendor[NAME_SIZE], product[NAME_SIZE];
                     int32_t num_inputs, num_outputs, version, unique_id; char category[NAME_SIZE];
                     int32_t vst_version, has_editor, can_replacing, program_chunks, synth,
                     no_sound_in_stop, can_double_replacing, send_vst_events, receive_vst_events,
                     send_vst_midi_event, receive_vst_midi_event, midi_program_names,
                     num_programs, current_program, num_params; };
struct sh_index { struct hdr h; int32_t index; };
struct sh_program_res { struct hdr h; char name[NAME_SIZE]; };
struct sh_param_res { struct hdr h; char label[NAME_SIZE], display[NAME_SIZE], name[NAME_SIZE];
                      float value; int32_t set_properties, is_switch, uses_int_min_max, uses_float_step,
                      uses_int_step; float step_float; int32_t min_int, max_int, step_int; };
struct sh_param_value { struct hdr h; int32_t index; float value; };
struct sh_trck_info { struct hdr h; int32_t trck_no, is_audio_play, is_solo, is_mute, rec_type, plugin_size;
                      int32_t handles[10], in_pos[10], out_pos[10]; };
struct sh_chunk_req { struct hdr h; char path[NAME_SIZE]; int32_t type; };
struct sh_editor { struct hdr h; int32_t x, y, width, height; char plugin_name[NAME_SIZE]; };
struct sh_audio_data_req { struct hdr h; int32_t trck_no, reset_cursor, part_index, audio_index; };
struct sh_audio_data_res { struct hdr h; int32_t trck_no, is_end; float value; };
struct sh_audio_value_res { struct hdr h; int32_t audio_value; };
struct sh_audio_io_req { struct hdr h; char path[NAME_SIZE]; int32_t io_type, trck_no, is_all; };
struct sh_audio_edit_req { struct hdr h; int32_t trck_no, edit_type, copy_lr; };
struct sh_audio_marge_req { struct hdr h; int32_t count; int32_t from[48]; int32_t to, delete_from; };

/* Offsets measured with Marshal.OffsetOf / SizeOf under Mono. */
_Static_assert(sizeof(struct sh_init) == 540, "Init");
_Static_assert(sizeof(struct sh_res) == 268, "Res");
_Static_assert(sizeof(struct sh_driver) == 276, "DriverInfo");
_Static_assert(sizeof(struct sh_read_res) == 1108, "ReadRes");
_Static_assert(offsetof(struct sh_read_res, has_editor) == 1052, "ReadRes flags");
_Static_assert(sizeof(struct sh_param_res) == 816, "ParamRes");
_Static_assert(sizeof(struct sh_trck_info) == 152, "TrckInfo");
_Static_assert(sizeof(struct sh_audio_marge_req) == 212, "AudioMargeReq");

/* A loaded plug-in; its handle is its index. */
struct plugin {
    char path[NAME_SIZE];
    char name[NAME_SIZE];
    int current_program;
    float params[PLUGIN_PARAMS];
};

static unsigned char *data;           /* MuLogicalSharedMemory_Data */
static struct sh_init init;           /* the settings of the last InitReq / DevReOpen */
static struct plugin *plugins;
static int plugin_count;

/* Maps MuLogicalSharedMemory_Data afresh (the app makes it before it starts the host). */
static int map_data(void)
{
    int fd = shm_open(SHM_DATA, O_RDWR, 0);
    void *p;

    if (fd < 0) {
        LOG("cannot open shared memory %s: %s", SHM_DATA, strerror(errno));
        return -1;
    }
    p = mmap(NULL, SHM_SIZE, PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0);
    close(fd);
    if (p == MAP_FAILED) {
        LOG("cannot map shared memory %s: %s", SHM_DATA, strerror(errno));
        return -1;
    }
    if (data != NULL) {
        munmap(data, SHM_SIZE);
    }
    data = p;
    return 0;
}

/* Copies a ByValTStr out of shared memory (it may fill all NAME_SIZE bytes). */
static void get_str(char *dst, const char *src)
{
    memcpy(dst, src, NAME_SIZE);
    dst[NAME_SIZE - 1] = '\0';
}

static void put_str(char *dst, const char *src)
{
    snprintf(dst, NAME_SIZE, "%s", src);
}

/* Clears the Data area and writes a reply header. */
static void *reply(size_t size, int type, int ret)
{
    struct hdr *h = (struct hdr *)data;

    memset(data, 0, size);
    h->type = type;
    h->ret = ret;
    return data;
}

static void reply_res(int ret, const char *err_msg)
{
    struct sh_res *r = reply(sizeof(*r), Res, ret);

    put_str(r->err_msg, err_msg);
    r->wav_write_num = 0; /* nothing is ever written to a wave file here */
}

static void take_init(const char *what, int lparam)
{
    memcpy(&init, data, sizeof(init));
    init.exe_dir[NAME_SIZE - 1] = '\0';
    init.desk_dir[NAME_SIZE - 1] = '\0';
    LOG("%s lParam=%d sampleRate=%g blockSize=%d inWavID=%d outWavID=%d isTrace=%d exeDir=%s deskDir=%s",
        what, lparam, init.sample_rate, init.block_size, init.in_wav, init.out_wav, init.is_trace,
        init.exe_dir, init.desk_dir);
}

/* The driver's preferred block size: the block size the app asked for, within the driver's limits. */
static int preferred_block(void)
{
    if (init.block_size < DRIVER_MIN_BLOCK) {
        return DRIVER_MIN_BLOCK;
    }
    if (init.block_size > DRIVER_MAX_BLOCK) {
        return DRIVER_MAX_BLOCK;
    }
    return init.block_size;
}

static void reply_driver(int type, int index, const char *direction)
{
    struct sh_driver *r = reply(sizeof(*r), type, index == 0 ? 1 : 0);

    if (index == 0) {
        snprintf(r->name, NAME_SIZE, "MuLogicalH stand-in wave %s", direction);
        r->min_block = DRIVER_MIN_BLOCK;
        r->max_block = DRIVER_MAX_BLOCK;
        r->preferred_block = preferred_block();
    }
    LOG("WavDriverReq %s index=%d -> name=\"%s\" min=%d max=%d preferred=%d", direction, index,
        r->name, r->min_block, r->max_block, r->preferred_block);
}

static struct plugin *plugin_of(int handle)
{
    return (handle >= 0 && handle < plugin_count) ? &plugins[handle] : NULL;
}

static void read_plugin(void)
{
    struct sh_read_req req;
    struct sh_read_res *r;
    struct plugin *p;
    const char *base, *slash;
    char name[NAME_SIZE];
    char *dot;
    struct stat st;
    size_t len;
    int fd, i;

    get_str(req.dir, ((struct sh_read_req *)data)->dir);
    get_str(req.path, ((struct sh_read_req *)data)->path);

    fd = open(req.path, O_RDONLY);
    if (fd < 0 || fstat(fd, &st) != 0 || !S_ISREG(st.st_mode)) {
        r = reply(sizeof(*r), ReadRes, -1);
        LOG("ReadReq dir=%s path=%s -> not loaded (%s)", req.dir, req.path,
            fd < 0 ? strerror(errno) : "not a file");
        if (fd >= 0) {
            close(fd);
        }
        return;
    }
    close(fd);

    base = req.path;
    if ((slash = strrchr(base, '/')) != NULL) {
        base = slash + 1;
    }
    if ((slash = strrchr(base, '\\')) != NULL) {
        base = slash + 1;
    }
    put_str(name, base);
    if ((dot = strrchr(name, '.')) != NULL && dot != name) {
        *dot = '\0';
    }

    plugins = realloc(plugins, sizeof(*plugins) * (plugin_count + 1));
    p = &plugins[plugin_count];
    memset(p, 0, sizeof(*p));
    put_str(p->path, req.path);
    put_str(p->name, name);

    r = reply(sizeof(*r), ReadRes, plugin_count);
    put_str(r->effect, name);
    put_str(r->vendor, "MuLogicalH stand-in");
    put_str(r->product, base);
    r->num_inputs = 2;
    r->num_outputs = 2;
    r->version = 1;
    /* A VST unique ID is four characters; take the name's first four. */
    len = strlen(name);
    for (i = 0; i < 4; i++) {
        r->unique_id = (int32_t)(((uint32_t)r->unique_id << 8) | (unsigned char)(i < (int)len ? name[i] : ' '));
    }
    put_str(r->category, "Effect");
    r->vst_version = 2400;
    r->can_replacing = 1;
    r->receive_vst_events = 1;
    r->receive_vst_midi_event = 1;
    r->num_programs = PLUGIN_PROGRAMS;
    r->current_program = 0;
    r->num_params = PLUGIN_PARAMS;
    LOG("ReadReq dir=%s path=%s (%ld bytes) -> handle %d effect=\"%s\" programs=%d params=%d",
        req.dir, req.path, (long)st.st_size, plugin_count, name, PLUGIN_PROGRAMS, PLUGIN_PARAMS);
    plugin_count++;
}

static void program_req(int handle)
{
    int index = ((struct sh_index *)data)->index;
    struct plugin *p = plugin_of(handle);
    struct sh_program_res *r = reply(sizeof(*r), ProgramRes, p != NULL && index >= 0 && index < PLUGIN_PROGRAMS);

    if (r->h.ret) {
        snprintf(r->name, NAME_SIZE, "%s %d", p->name, index + 1);
    }
    LOG("ProgramReq handle=%d index=%d -> \"%s\"", handle, index, r->name);
}

static void param_req(int handle)
{
    int index = ((struct sh_index *)data)->index;
    struct plugin *p = plugin_of(handle);
    struct sh_param_res *r = reply(sizeof(*r), ParamRes, p != NULL && index >= 0 && index < PLUGIN_PARAMS);

    if (r->h.ret) {
        snprintf(r->name, NAME_SIZE, "Param %d", index + 1);
        r->value = p->params[index];
        snprintf(r->display, NAME_SIZE, "%.3f", r->value);
    }
    LOG("ParamReq handle=%d index=%d -> name=\"%s\" value=%g", handle, index, r->name, r->value);
}

/* ChunkReq: type 1 saves the plug-in's program and parameter values to the file, 2 loads them. */
static void chunk_req(int handle)
{
    struct sh_chunk_req req;
    struct plugin *p = plugin_of(handle);
    char msg[NAME_SIZE] = "";
    FILE *f;
    int i, ok = 0;

    memcpy(&req, data, sizeof(req));
    req.path[NAME_SIZE - 1] = '\0';
    if (p == NULL) {
        snprintf(msg, sizeof(msg), "no plug-in with handle %d", handle);
    } else if (req.type == 1) {
        if ((f = fopen(req.path, "w")) == NULL) {
            snprintf(msg, sizeof(msg), "%s", strerror(errno));
        } else {
            fprintf(f, "MuLogicalH chunk\nplugin %s\nprogram %d\n", p->name, p->current_program);
            for (i = 0; i < PLUGIN_PARAMS; i++) {
                fprintf(f, "param %d %g\n", i, p->params[i]);
            }
            ok = fclose(f) == 0;
        }
    } else if (req.type == 2) {
        char line[512];
        int program, index;
        float value;

        if ((f = fopen(req.path, "r")) == NULL) {
            snprintf(msg, sizeof(msg), "%s", strerror(errno));
        } else {
            if (fgets(line, sizeof(line), f) == NULL || strcmp(line, "MuLogicalH chunk\n") != 0) {
                snprintf(msg, sizeof(msg), "not a chunk saved by this host");
            } else {
                while (fgets(line, sizeof(line), f) != NULL) {
                    if (sscanf(line, "program %d", &program) == 1 && program >= 0 && program < PLUGIN_PROGRAMS) {
                        p->current_program = program;
                    } else if (sscanf(line, "param %d %f", &index, &value) == 2 && index >= 0 && index < PLUGIN_PARAMS) {
                        p->params[index] = value;
                    }
                }
                ok = 1;
            }
            fclose(f);
        }
    } else {
        snprintf(msg, sizeof(msg), "unknown chunk request type %d", req.type);
    }
    reply_res(ok ? 1 : 0, msg);
    LOG("ChunkReq handle=%d type=%d path=%s -> %d %s", handle, req.type, req.path, ok, msg);
}

/* Handles one WM_USER message; the reply, if the app reads one, is in Data on return. */
static void handle(int type, int lparam)
{
    int i;

    if (data == NULL && map_data() != 0) {
        return;
    }
    switch (type) {
    case Exit:
        LOG("Exit lParam=%d", lparam);
        break;
    case InitReq:
        map_data();
        take_init("InitReq", lparam);
        reply_res(1, "");
        break;
    case DevReOpen:
        take_init("DevReOpen", lparam);
        reply_res(1, "");
        break;
    case PluginTerm:
        LOG("PluginTerm lParam=%d (%d plug-ins closed)", lparam, plugin_count);
        plugin_count = 0;
        break;
    case WavInDriverNumReq:
        ((struct sh_count *)reply(sizeof(struct sh_count), WavInDriverNumRes, 1))->count = 1;
        LOG("WavInDriverNumReq -> 1");
        break;
    case WavInDriverReq:
        reply_driver(WavInDriverRes, lparam, "in");
        break;
    case WavOutDriverNumReq:
        ((struct sh_count *)reply(sizeof(struct sh_count), WavOutDriverNumRes, 1))->count = 1;
        LOG("WavOutDriverNumReq -> 1");
        break;
    case WavOutDriverReq:
        reply_driver(WavOutDriverRes, lparam, "out");
        break;
    case WavWriteNumReq:
        reply_res(1, "");
        LOG("WavWriteNumReq -> 0");
        break;
    case ReadReq:
        read_plugin();
        break;
    case ProgramReq:
        program_req(lparam);
        break;
    case ParamReq:
        param_req(lparam);
        break;
    case TrckClear:
        LOG("TrckClear track=%d", lparam);
        break;
    case TrckInfo: {
        struct sh_trck_info *t = (struct sh_trck_info *)data;
        char list[256] = "";
        size_t n = 0;

        for (i = 0; i < t->plugin_size && i < 10; i++) {
            n += snprintf(list + n, sizeof(list) - n, "%s%d(in %d out %d)", i ? "," : "",
                          t->handles[i], t->in_pos[i], t->out_pos[i]);
        }
        LOG("TrckInfo track=%d audioPlay=%d solo=%d mute=%d recType=%d plugins=%d [%s]", t->trck_no,
            t->is_audio_play, t->is_solo, t->is_mute, t->rec_type, t->plugin_size, list);
        break;
    }
    case EngineStart:
        LOG("EngineStart");
        break;
    case EngineStop:
        LOG("EngineStop");
        break;
    case ChunkReq:
        chunk_req(lparam);
        break;
    case Editor: {
        struct sh_editor *e = (struct sh_editor *)data;
        char name[NAME_SIZE];

        get_str(name, e->plugin_name);
        LOG("Editor handle=%d plugin=%s x=%d y=%d w=%d h=%d (no editor window here)", lparam, name,
            e->x, e->y, e->width, e->height);
        break;
    }
    case SetProgram: {
        int index = ((struct sh_index *)data)->index;
        struct plugin *p = plugin_of(lparam);

        if (p != NULL && index >= 0 && index < PLUGIN_PROGRAMS) {
            p->current_program = index;
        }
        LOG("SetProgram handle=%d index=%d", lparam, index);
        break;
    }
    case ParamValue: {
        struct sh_param_value *v = (struct sh_param_value *)data;
        struct plugin *p = plugin_of(lparam);

        if (p != NULL && v->index >= 0 && v->index < PLUGIN_PARAMS) {
            p->params[v->index] = v->value;
        }
        LOG("ParamValue handle=%d index=%d value=%g", lparam, v->index, v->value);
        break;
    }
    case AudioReq: {
        struct sh_audio_data_req req = *(struct sh_audio_data_req *)data;
        struct sh_audio_data_res *r = reply(sizeof(*r), AudioRes, 1);

        r->trck_no = req.trck_no;
        r->is_end = 1; /* no audio is kept: the track ends at once */
        LOG("AudioReq track=%d resetCursor=%d part=%d index=%d -> end", req.trck_no, req.reset_cursor,
            req.part_index, req.audio_index);
        break;
    }
    case AudioValueReq:
        ((struct sh_audio_value_res *)reply(sizeof(struct sh_audio_value_res), AudioValueRes, 1))->audio_value = 0;
        LOG("AudioValueReq track=%d -> 0 samples", lparam);
        break;
    case AudioIOReq: {
        struct sh_audio_io_req req = *(struct sh_audio_io_req *)data;

        req.path[NAME_SIZE - 1] = '\0';
        reply_res(1, "");
        LOG("AudioIOReq lParam=%d path=%s ioType=%d track=%d all=%d", lparam, req.path, req.io_type,
            req.trck_no, req.is_all);
        break;
    }
    case AudioEdit: {
        struct sh_audio_edit_req *e = (struct sh_audio_edit_req *)data;

        LOG("AudioEdit track=%d editType=%d copyLR=%d", e->trck_no, e->edit_type, e->copy_lr);
        break;
    }
    case AudioMarge: {
        struct sh_audio_marge_req *m = (struct sh_audio_marge_req *)data;
        char list[256] = "";
        size_t n = 0;

        for (i = 0; i < m->count && i < 48 && n < sizeof(list); i++) {
            n += snprintf(list + n, sizeof(list) - n, "%s%d", i ? "," : "", m->from[i]);
        }
        LOG("AudioMarge from=[%s] to=%d delete=%d", list, m->to, m->delete_from);
        break;
    }
    case AudioClear:
        LOG("AudioClear track=%d", lparam);
        break;
    default:
        LOG("message type %d lParam=%d not handled", type, lparam);
        break;
    }
}

int main(void)
{
    struct sockaddr_un addr;
    socklen_t addr_len = window_address(WINDOW_CLASS, &addr);
    struct pollfd fds[1 + MAX_CLIENTS];
    int nfds = 1, had_client = 0, i;

    signal(SIGPIPE, SIG_IGN);
    fds[0].fd = socket(AF_UNIX, SOCK_STREAM | SOCK_CLOEXEC, 0);
    fds[0].events = POLLIN;
    if (fds[0].fd < 0 || bind(fds[0].fd, (struct sockaddr *)&addr, addr_len) != 0 || listen(fds[0].fd, 4) != 0) {
        LOG("MuLogicalH pid %d: cannot open window class %s: %s", (int)getpid(), WINDOW_CLASS, strerror(errno));
        return 1;
    }
    LOG("MuLogicalH pid %d: window class %s open", (int)getpid(), WINDOW_CLASS);

    for (;;) {
        if (poll(fds, nfds, -1) < 0) {
            if (errno == EINTR) {
                continue;
            }
            break;
        }
        if ((fds[0].revents & POLLIN) && nfds < 1 + MAX_CLIENTS) {
            int fd = accept4(fds[0].fd, NULL, NULL, SOCK_CLOEXEC);

            if (fd >= 0) {
                fds[nfds].fd = fd;
                fds[nfds].events = POLLIN;
                fds[nfds].revents = 0;
                nfds++;
                had_client = 1;
                LOG("connected (FindWindow)");
            }
        }
        for (i = 1; i < nfds; i++) {
            struct window_msg m;
            int32_t result = 0;
            ssize_t n;

            if (!(fds[i].revents & (POLLIN | POLLHUP | POLLERR))) {
                continue;
            }
            do {
                n = recv(fds[i].fd, &m, sizeof(m), MSG_WAITALL);
            } while (n < 0 && errno == EINTR);
            if (n != sizeof(m)) {
                close(fds[i].fd);
                fds[i] = fds[--nfds];
                i--;
                LOG("disconnected");
                continue;
            }
            if (m.msg == WM_USER) {
                handle(m.wparam, m.lparam);
            } else {
                LOG("message 0x%x wParam=%d lParam=%d not handled", m.msg, m.wparam, m.lparam);
            }
            send(fds[i].fd, &result, sizeof(result), MSG_NOSIGNAL);
            if (m.msg == WM_USER && m.wparam == Exit) {
                return 0;
            }
        }
        if (had_client && nfds == 1) {
            LOG("MuLogicalH pid %d: the app is gone, ending", (int)getpid());
            return 0;
        }
    }
    return 0;
}
