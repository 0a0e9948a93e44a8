/*
 * Stand-in for the phone's system DLLs (coredll.dll, aygshell.dll, ossvcs.dll, toolhelp.dll),
 * mapped to this library by AldaVik.dll.config. It is a plain pretend phone, kept per process:
 * every call that changes the phone prints one line to standard error, and a later read gives
 * back what the last change stored. Its windows are listed in the file named by STANDIN_WINDOWS,
 * and its scheduler really starts programs. Phone paths use backslashes; here they map to '/'.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <dlfcn.h>
#include <fcntl.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <sys/wait.h>

#define SAY(...) (fprintf(stderr, "[phone] " __VA_ARGS__), fputc('\n', stderr), fflush(stderr))

typedef void *HANDLE;
typedef uint16_t WCHAR;

static void widen(WCHAR *to, const char *from, size_t size)
{
    size_t i;
    for (i = 0; i + 1 < size && from[i]; i++)
        to[i] = (unsigned char)from[i];
    to[i] = 0;
}

/* ---- windows ---- */

/* The phone's windows, front to back, are the lines "<pid> <title>" of the file named by
   STANDIN_WINDOWS, read again on every call; with no file there is one untitled window, owned
   by the caller. A window's handle is made from its process id, so it keeps its handle wherever
   its line moves. */
#define DESKTOP_WINDOW ((HANDLE)0x10000)
#define MAX_WINDOWS 64
#define GW_HWNDFIRST 0
#define GW_HWNDLAST 1
#define GW_HWNDNEXT 2
#define GW_HWNDPREV 3

typedef struct {
    int pid;
    char title[256];
} Window;

static int read_windows(Window *windows)
{
    const char *file = getenv("STANDIN_WINDOWS");
    char line[512], *title;
    FILE *f;
    int count = 0;
    if (file == NULL || *file == 0 || (f = fopen(file, "r")) == NULL) {
        windows[0].pid = (int)getpid();
        windows[0].title[0] = 0;
        return 1;
    }
    while (count < MAX_WINDOWS && fgets(line, sizeof line, f) != NULL) {
        line[strcspn(line, "\r\n")] = 0;
        windows[count].pid = (int)strtol(line, &title, 10);
        if (title == line)
            continue;
        snprintf(windows[count++].title, sizeof windows[0].title, "%s", title + strspn(title, " \t"));
    }
    fclose(f);
    return count;
}

static HANDLE window_handle(int pid) { return (HANDLE)(intptr_t)(0x1000000 + pid); }

/* Reads the windows and gives the place of this one among them, or -1. */
static int find_window(HANDLE window, Window *windows, int *count)
{
    int i;
    *count = read_windows(windows);
    for (i = 0; i < *count; i++)
        if (window != NULL && window_handle(windows[i].pid) == window)
            return i;
    return -1;
}

HANDLE GetForegroundWindow(void)
{
    Window windows[MAX_WINDOWS];
    return read_windows(windows) > 0 ? window_handle(windows[0].pid) : NULL;
}

HANDLE GetActiveWindow(void) { return GetForegroundWindow(); }
HANDLE GetDesktopWindow(void) { return DESKTOP_WINDOW; }
HANDLE GetParent(HANDLE window) { return NULL; }

int IsWindowVisible(HANDLE window)
{
    Window windows[MAX_WINDOWS];
    int count;
    return find_window(window, windows, &count) >= 0;
}

int IsWindow(HANDLE window) { return window == DESKTOP_WINDOW || IsWindowVisible(window); }

HANDLE GetWindow(HANDLE window, unsigned command)
{
    Window windows[MAX_WINDOWS];
    int count, at = find_window(window, windows, &count);
    if (at < 0)
        return NULL;
    switch (command) {
    case GW_HWNDFIRST: at = 0; break;
    case GW_HWNDLAST: at = count - 1; break;
    case GW_HWNDNEXT: at++; break;
    case GW_HWNDPREV: at--; break;
    default: return NULL;
    }
    return at >= 0 && at < count ? window_handle(windows[at].pid) : NULL;
}

int GetWindowThreadProcessId(HANDLE window, int *processId)
{
    Window windows[MAX_WINDOWS];
    int count, at = find_window(window, windows, &count);
    *processId = at >= 0 ? windows[at].pid : 0;
    return *processId;
}

int GetWindowTextLength(HANDLE window)
{
    Window windows[MAX_WINDOWS];
    int count, at = find_window(window, windows, &count);
    return at >= 0 ? (int)strlen(windows[at].title) : 0;
}

int GetWindowText(HANDLE window, char *text, int size)
{
    Window windows[MAX_WINDOWS];
    int count, at = find_window(window, windows, &count);
    if (size <= 0)
        return 0;
    snprintf(text, (size_t)size, "%s", at >= 0 ? windows[at].title : "");
    return (int)strlen(text);
}

HANDLE FindWindow(const char *className, const char *title)
{
    Window windows[MAX_WINDOWS];
    int i, count = read_windows(windows);
    for (i = 0; className == NULL && title != NULL && *title && i < count; i++)
        if (strcmp(title, windows[i].title) == 0)
            return window_handle(windows[i].pid);
    return NULL;
}

/* Brings the window to the front: its line moves to the top of the file. */
int SetForegroundWindow(HANDLE window)
{
    Window windows[MAX_WINDOWS];
    const char *file = getenv("STANDIN_WINDOWS");
    char temporary[2048];
    int i, count, at = find_window(window, windows, &count);
    FILE *f;
    SAY("SetForegroundWindow(%p)", window);
    if (at < 0 || file == NULL || *file == 0)
        return at >= 0;
    snprintf(temporary, sizeof temporary, "%s.new", file);
    if ((f = fopen(temporary, "w")) == NULL)
        return 0;
    fprintf(f, "%d %s\n", windows[at].pid, windows[at].title);
    for (i = 0; i < count; i++)
        if (i != at)
            fprintf(f, "%d %s\n", windows[i].pid, windows[i].title);
    fclose(f);
    return rename(temporary, file) == 0;
}

intptr_t SendMessage(HANDLE window, unsigned message, intptr_t wParam, intptr_t lParam)
{
    SAY("SendMessage(%p, %u, %ld, %ld)", window, message, (long)wParam, (long)lParam);
    return 0;
}

/* ---- processes ---- */

/* The arguments a process was started with, each ended by a 0; gives their length. */
static size_t read_arguments(int pid, char *buffer, size_t size)
{
    char file[64];
    FILE *f;
    size_t length;
    snprintf(file, sizeof file, "/proc/%d/cmdline", pid);
    if ((f = fopen(file, "rb")) == NULL)
        return 0;
    length = fread(buffer, 1, size - 1, f);
    fclose(f);
    buffer[length] = 0;
    return length;
}

/* The program a process runs, as the phone names it: for a Mono process the .exe it runs. */
static int program_path(int pid, char *path, size_t size)
{
    char file[64], buffer[4096], cwd[2048];
    const char *name;
    size_t length, at;
    ssize_t n;

    snprintf(file, sizeof file, "/proc/%d/exe", pid);
    n = readlink(file, path, size - 1);
    if (n <= 0)
        return 0; /* a kernel thread, or a process that has ended: it runs no program */
    path[n] = 0;
    name = strrchr(path, '/');
    if (strncmp(name ? name + 1 : path, "mono", 4) != 0)
        return 1;
    length = read_arguments(pid, buffer, sizeof buffer);
    for (at = 0; at < length; at += strlen(buffer + at) + 1) {
        const char *arg = buffer + at;
        size_t argLength = strlen(arg);
        if (argLength > 4 && strcasecmp(arg + argLength - 4, ".exe") == 0) {
            snprintf(file, sizeof file, "/proc/%d/cwd", pid);
            n = readlink(file, cwd, sizeof cwd - 1);
            cwd[n > 0 ? n : 0] = 0;
            if (arg[0] == '/')
                snprintf(path, size, "%s", arg);
            else
                snprintf(path, size, "%.1000s/%.1000s", cwd, arg);
            break;
        }
    }
    return 1;
}

int GetModuleFileName(HANDLE module, char *name, int size)
{
    char path[2048];
    int pid = module ? (int)(intptr_t)module : (int)getpid();
    char *c;
    if (size <= 0 || !program_path(pid, path, sizeof path))
        return 0;
    for (c = path; *c; c++)
        if (*c == '/')
            *c = '\\';
    snprintf(name, (size_t)size, "%s", path);
    return (int)strlen(name);
}

typedef struct {
    uint32_t dwSize, cntUsage, th32ProcessID, th32DefaultHeapID, th32ModuleID, cntThreads,
        th32ParentProcessID;
    int32_t pcPriClassBase;
    uint32_t dwFlags;
    WCHAR szExeFile[260];
    uint32_t th32MemoryBase, th32AccessKey;
} PROCESSENTRY32;

typedef struct {
    int count, next;
    int pid[4096];
} Snapshot;

HANDLE CreateToolhelp32Snapshot(uint32_t flags, uint32_t processId)
{
    Snapshot *snapshot = calloc(1, sizeof(Snapshot));
    DIR *proc = opendir("/proc");
    struct dirent *entry;
    if (proc == NULL)
        return snapshot;
    while ((entry = readdir(proc)) != NULL && snapshot->count < 4096)
        if (isdigit((unsigned char)entry->d_name[0]))
            snapshot->pid[snapshot->count++] = atoi(entry->d_name);
    closedir(proc);
    return snapshot;
}

int Process32Next(HANDLE handle, PROCESSENTRY32 *entry)
{
    Snapshot *snapshot = handle;
    char path[2048];
    while (snapshot->next < snapshot->count) {
        int pid = snapshot->pid[snapshot->next++];
        if (program_path(pid, path, sizeof path)) {
            const char *name = strrchr(path, '/');
            memset(entry->szExeFile, 0, sizeof entry->szExeFile);
            widen(entry->szExeFile, name ? name + 1 : path, 260);
            entry->th32ProcessID = (uint32_t)pid;
            return 1;
        }
    }
    return 0;
}

int Process32First(HANDLE handle, PROCESSENTRY32 *entry)
{
    ((Snapshot *)handle)->next = 0;
    return Process32Next(handle, entry);
}

int CloseToolhelp32Snapshot(HANDLE handle)
{
    free(handle);
    return 1;
}

/* ---- sound and volume ---- */

static uint32_t volume = 0x66666666;
static int sound_type = 0;

int waveOutSetVolume(HANDLE device, uint32_t newVolume)
{
    volume = newVolume;
    SAY("waveOutSetVolume(0x%08X)", newVolume);
    return 0;
}

int waveOutGetVolume(HANDLE device, uint32_t *currentVolume)
{
    *currentVolume = volume;
    return 0;
}

typedef struct {
    char szPathName[260];
    char szDisplayName[260];
    int sstType;
} SNDFILEINFO;

uint32_t SndSetSound(int soundEvent, SNDFILEINFO *info, int suppressUI)
{
    static const char *types[] = {"On", "File", "Vibrate", "None"};
    sound_type = info->sstType;
    SAY("SndSetSound(event %d, %s)", soundEvent, sound_type >= 0 && sound_type < 4 ? types[sound_type] : "?");
    return 0;
}

uint32_t SndGetSound(int soundEvent, SNDFILEINFO *info)
{
    memset(info, 0, sizeof *info);
    info->sstType = sound_type;
    return 0;
}

int PlaySound(const char *sound, HANDLE module, int flags)
{
    SAY("PlaySound(%s, 0x%X)", sound ? sound : "(null)", flags);
    return 1;
}

/* ---- screen ---- */

#define SETPOWERMANAGEMENT 6147
#define GETPOWERMANAGEMENT 6148
#define DM_DISPLAYORIENTATION 0x00800000
#define DM_DISPLAYQUERYORIENTATION 0x01000000
#define CDS_TEST 2

static unsigned char screen_power = 1;
static int orientation = 0;

int ExtEscape(HANDLE dc, unsigned escape, unsigned inputSize, const unsigned char *input, int outputSize, unsigned char *output)
{
    if (escape == SETPOWERMANAGEMENT && input != NULL && inputSize > 8) {
        screen_power = input[8];
        SAY("screen power %s", screen_power == 1 ? "on" : "off");
        return 1;
    }
    if (escape == GETPOWERMANAGEMENT && output != NULL && outputSize > 8) {
        output[8] = screen_power;
        return 1;
    }
    return 0;
}

typedef struct {
    char dmDeviceName[32];
    short dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
    int dmFields;
    short dmOrientation, dmPaperSize, dmPaperLength, dmPaperWidth, dmScale, dmCopies,
        dmDefaultSource, dmPrintQuality, dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate;
    char dmFormName[32];
    short dmLogPixels;
    int dmBitsPerPel, dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency,
        dmDisplayOrientation;
} DEVMODE;

/* The phone turns to 0, 90, 180 and 270 degrees (DMDO_0 | DMDO_90 | DMDO_180 | DMDO_270). */
int ChangeDisplaySettingsEx(const char *device, DEVMODE *mode, HANDLE window, int flags, HANDLE parameter)
{
    if (mode->dmFields & DM_DISPLAYQUERYORIENTATION) {
        mode->dmDisplayOrientation = 1 | 2 | 4;
    } else if (mode->dmFields & DM_DISPLAYORIENTATION) {
        if (flags & CDS_TEST) {
            mode->dmDisplayOrientation = orientation;
        } else {
            orientation = mode->dmDisplayOrientation;
            SAY("screen orientation %d", orientation);
        }
    }
    return 0;
}

/* The screen is blank: a capture is a black bitmap made by libgdiplus, which Mono's
   Image.FromHbitmap takes as it is. */
#define SCREEN_DC ((HANDLE)0x20001)
#define MEMORY_DC ((HANDLE)0x20002)
#define OLD_BITMAP ((HANDLE)0x20003)

typedef int (*GdiplusStartupFn)(uintptr_t *, const void *, void *);
typedef int (*CreateBitmapFn)(int, int, int, int, void *, HANDLE *);
typedef int (*ImageFn)(HANDLE);
typedef int (*GraphicsFn)(HANDLE, HANDLE *);
typedef int (*ClearFn)(HANDLE, uint32_t);

static void *gdiplus;
static HANDLE bitmaps[16];

static void *gdiplus_function(const char *name)
{
    if (gdiplus == NULL) {
        struct { uint32_t version; void *callback; int noThread, noCodecs; } input = {1, NULL, 0, 0};
        uintptr_t token;
        gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW);
        if (gdiplus == NULL)
            return NULL;
        ((GdiplusStartupFn)dlsym(gdiplus, "GdiplusStartup"))(&token, &input, NULL);
    }
    return dlsym(gdiplus, name);
}

HANDLE GetDC(HANDLE window) { return SCREEN_DC; }
HANDLE CreateCompatibleDC(HANDLE dc) { return MEMORY_DC; }
HANDLE SelectObject(HANDLE dc, HANDLE object) { return OLD_BITMAP; }
int BitBlt(HANDLE to, int x, int y, int width, int height, HANDLE from, int fromX, int fromY, uint32_t rop) { return 1; }
int DeleteDC(HANDLE dc) { return 1; }
HANDLE ReleaseDC(HANDLE window, HANDLE dc) { return (HANDLE)1; }

HANDLE CreateCompatibleBitmap(HANDLE dc, int width, int height)
{
    CreateBitmapFn create = (CreateBitmapFn)gdiplus_function("GdipCreateBitmapFromScan0");
    GraphicsFn graphics = (GraphicsFn)gdiplus_function("GdipGetImageGraphicsContext");
    ClearFn clear = (ClearFn)gdiplus_function("GdipGraphicsClear");
    ImageFn done = (ImageFn)gdiplus_function("GdipDeleteGraphics");
    HANDLE bitmap = NULL, g = NULL;
    int i;
    if (create == NULL || create(width, height, 0, 0x00022009 /* 32bppRGB */, NULL, &bitmap) != 0)
        return NULL;
    if (graphics(bitmap, &g) == 0) {
        clear(g, 0xFF000000);
        done(g);
    }
    for (i = 0; i < 16; i++)
        if (bitmaps[i] == NULL) {
            bitmaps[i] = bitmap;
            break;
        }
    return bitmap;
}

HANDLE DeleteObject(HANDLE object)
{
    int i;
    for (i = 0; i < 16; i++)
        if (object != NULL && bitmaps[i] == object) {
            ((ImageFn)gdiplus_function("GdipDisposeImage"))(object);
            bitmaps[i] = NULL;
        }
    return (HANDLE)1;
}

/* ---- LED, power, radios ---- */

typedef struct {
    uint32_t LedNum, OffOnBlink;
    int TotalCycleTime, OnTime, OffTime, MetaCycleOn, MetaCycleOff;
} NLED_SETTINGS_INFO;

int NLedSetDevice(uint32_t id, NLED_SETTINGS_INFO *settings)
{
    static const char *states[] = {"off", "on", "blink"};
    SAY("LED %u %s", settings->LedNum, settings->OffOnBlink < 3 ? states[settings->OffOnBlink] : "?");
    return 1;
}

void SystemIdleTimerReset(void) { SAY("SystemIdleTimerReset()"); }

int PowerPolicyNotify(int message, int option)
{
    SAY("PowerPolicyNotify(%d%s, %d)", message, message == 3 ? " unattended mode" : "", option);
    return 1;
}

int SetSystemPowerState(const char *state, int flags, int options)
{
    SAY("SetSystemPowerState(%s, 0x%X, 0x%X)", state ? state : "(null)", flags, options);
    return 1;
}

typedef struct RDD {
    WCHAR *pszDeviceName;
    WCHAR *pszDisplayName;
    int dwState, dwDesired, DeviceType;
    struct RDD *pNext;
} RDD;

static const char *radio_names[4][2] = {{"", ""}, {"WLAN1", "WiFi"}, {"RIL1", "Phone"}, {"BTHUSB1", "Bluetooth"}};
static int radio_state[4] = {0, 1, 1, 0};

int GetWirelessDevices(RDD **devices, int flags)
{
    RDD *head = NULL;
    int type;
    for (type = 3; type >= 1; type--) {
        RDD *node = calloc(1, sizeof(RDD));
        node->pszDeviceName = calloc(32, sizeof(WCHAR));
        node->pszDisplayName = calloc(32, sizeof(WCHAR));
        widen(node->pszDeviceName, radio_names[type][0], 32);
        widen(node->pszDisplayName, radio_names[type][1], 32);
        node->dwState = node->dwDesired = radio_state[type];
        node->DeviceType = type;
        node->pNext = head;
        head = node;
    }
    *devices = head;
    return 0;
}

int FreeDevicesList(RDD *devices)
{
    while (devices != NULL) {
        RDD *next = devices->pNext;
        free(devices->pszDeviceName);
        free(devices->pszDisplayName);
        free(devices);
        devices = next;
    }
    return 0;
}

int ChangeRadioState(RDD *device, int state, int saveAction)
{
    if (device->DeviceType < 1 || device->DeviceType > 3)
        return 1;
    radio_state[device->DeviceType] = device->dwState = state;
    SAY("radio %s %s", radio_names[device->DeviceType][1], state ? "on" : "off");
    return 0;
}

/* ---- scheduler, time, shortcuts ---- */

typedef struct {
    uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

#define FILETIME_UNIX_EPOCH 116444736000000000LL

/* A pending start is a shell of its own, outside the caller's session, that sleeps until the
   start time and then becomes the program (a .exe under mono) with the one argument
   AppRunAtTime, keeping the caller's environment, standard output and error. Its arguments name
   the program as the caller did, so a later call for the program finds it and replaces it. */
static const char SCHEDULED_START[] = "sleep \"$1\"; shift; exec \"$@\" AppRunAtTime";

static void cancel_start(const char *application)
{
    char expected[4096], buffer[4096];
    size_t expectedLength = (size_t)snprintf(expected, sizeof expected, "/bin/sh%c-c%c%s%c%s", 0, 0,
        SCHEDULED_START, 0, application) + 1;
    DIR *proc = opendir("/proc");
    struct dirent *entry;
    if (proc == NULL)
        return;
    while ((entry = readdir(proc)) != NULL) {
        int pid = atoi(entry->d_name);
        if (pid > 0 && read_arguments(pid, buffer, sizeof buffer) >= expectedLength &&
            memcmp(buffer, expected, expectedLength) == 0)
            kill(-pid, SIGKILL); /* the shell and its sleep */
    }
    closedir(proc);
}

int CeRunAppAtTime(const char *application, SYSTEMTIME *at)
{
    struct tm start = {0};
    char program[2048], seconds[32], *c;
    int ready[2], managed;
    pid_t child;
    double wait;

    cancel_start(application);
    if (at->wYear == 0 && at->wMonth == 0 && at->wDay == 0) {
        SAY("CeRunAppAtTime(%s): no scheduled start", application);
        return 1;
    }
    SAY("CeRunAppAtTime(%s): start at %04u-%02u-%02u %02u:%02u:%02u", application, at->wYear,
        at->wMonth, at->wDay, at->wHour, at->wMinute, at->wSecond);
    start.tm_year = at->wYear - 1900;
    start.tm_mon = at->wMonth - 1;
    start.tm_mday = at->wDay;
    start.tm_hour = at->wHour;
    start.tm_min = at->wMinute;
    start.tm_sec = at->wSecond;
    start.tm_isdst = -1;
    wait = difftime(mktime(&start), time(NULL));
    snprintf(seconds, sizeof seconds, "%ld", wait > 0 ? (long)wait : 0L);
    snprintf(program, sizeof program, "%s", application);
    for (c = program; *c; c++)
        if (*c == '\\')
            *c = '/';
    managed = strlen(program) > 4 && strcasecmp(program + strlen(program) - 4, ".exe") == 0;
    /* The caller goes on once the shell runs: its end closes the copy of ready[1] it holds. */
    if (pipe2(ready, O_CLOEXEC) != 0)
        return 0;
    child = fork();
    if (child == 0) {
        if (fork() == 0) {
            char *arguments[] = {"/bin/sh", "-c", (char *)SCHEDULED_START, (char *)application, seconds,
                managed ? "mono" : program, managed ? program : NULL, NULL};
            setsid();
            dup2(open("/dev/null", O_RDONLY), 0);
            dup2(ready[1], 3);
            fcntl(3, F_SETFD, FD_CLOEXEC);
            closefrom(4);
            execv(arguments[0], arguments);
        }
        _exit(0);
    }
    close(ready[1]);
    if (child > 0) {
        waitpid(child, NULL, 0);
        while (read(ready[0], seconds, 1) > 0)
            ;
    }
    close(ready[0]);
    return child > 0;
}

int CeRunAppAtEvent(const char *application, int event)
{
    if (event == 0)
        SAY("CeRunAppAtEvent(%s): no event", application);
    else
        SAY("CeRunAppAtEvent(%s): start at event %d%s", application, event, event == 11 ? " (wakeup)" : "");
    return 1;
}

int FileTimeToLocalFileTime(const int64_t *fileTime, int64_t *localFileTime)
{
    time_t seconds = (time_t)((*fileTime - FILETIME_UNIX_EPOCH) / 10000000);
    struct tm local;
    localtime_r(&seconds, &local);
    *localFileTime = *fileTime + (int64_t)local.tm_gmtoff * 10000000;
    return 1;
}

int FileTimeToSystemTime(const int64_t *fileTime, SYSTEMTIME *systemTime)
{
    time_t seconds = (time_t)((*fileTime - FILETIME_UNIX_EPOCH) / 10000000);
    struct tm t;
    gmtime_r(&seconds, &t);
    systemTime->wYear = (uint16_t)(t.tm_year + 1900);
    systemTime->wMonth = (uint16_t)(t.tm_mon + 1);
    systemTime->wDayOfWeek = (uint16_t)t.tm_wday;
    systemTime->wDay = (uint16_t)t.tm_mday;
    systemTime->wHour = (uint16_t)t.tm_hour;
    systemTime->wMinute = (uint16_t)t.tm_min;
    systemTime->wSecond = (uint16_t)t.tm_sec;
    systemTime->wMilliseconds = (uint16_t)((*fileTime / 10000) % 1000);
    return 1;
}

/* A phone shortcut is a one-line text file: the target's length, '#', the target. */
int SHCreateShortcut(const char *shortcut, const char *target)
{
    char path[2048], *c;
    FILE *f;
    snprintf(path, sizeof path, "%s", shortcut);
    for (c = path; *c; c++)
        if (*c == '\\')
            *c = '/';
    if ((f = fopen(path, "w")) == NULL)
        return 0;
    fprintf(f, "%d#%s", (int)strlen(target), target);
    fclose(f);
    SAY("SHCreateShortcut(%s, %s)", shortcut, target);
    return 1;
}
