/* Stand-in for the Win32 calls that Mono does not answer: user32 GetKeyState (the Ctrl key read
 * on every search) and kernel32 QueryPerformanceCounter/QueryPerformanceFrequency (PerfCounter).
 * Client.exe.config maps them here. The key state comes from X11's XQueryKeymap; libX11 is
 * opened at run time, so building needs neither X11 headers nor linking with it. */
#include <dlfcn.h>
#include <stdint.h>
#include <time.h>

#define VK_CONTROL 0x11
#define XK_Control_L 0xffe3
#define XK_Control_R 0xffe4

static void *display;
static int (*query_keymap)(void *, char[32]);
static unsigned char (*keysym_to_keycode)(void *, unsigned long);

static int open_display(void)
{
    if (display)
        return 1;
    void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
    if (!x11)
        return 0;
    void *(*open)(const char *) = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
    query_keymap = (int (*)(void *, char[32]))dlsym(x11, "XQueryKeymap");
    keysym_to_keycode = (unsigned char (*)(void *, unsigned long))dlsym(x11, "XKeysymToKeycode");
    if (open && query_keymap && keysym_to_keycode)
        display = open(NULL);
    return display != NULL;
}

static int is_down(const char keys[32], unsigned long keysym)
{
    unsigned char code = keysym_to_keycode(display, keysym);
    return code && (keys[code / 8] & (1 << (code % 8)));
}

/* As on Windows: the high-order bit (0x8000) is set while the key is down. Only Ctrl is asked. */
int GetKeyState(int vkey)
{
    char keys[32];
    if (vkey != VK_CONTROL || !open_display())
        return 0;
    query_keymap(display, keys);
    return is_down(keys, XK_Control_L) || is_down(keys, XK_Control_R) ? (int16_t)0x8000 : 0;
}

/* The counter is CLOCK_MONOTONIC in nanoseconds. */
int QueryPerformanceCounter(int64_t *count)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    *count = (int64_t)ts.tv_sec * 1000000000 + ts.tv_nsec;
    return 1;
}

int QueryPerformanceFrequency(int64_t *frequency)
{
    *frequency = 1000000000;
    return 1;
}
