/*
 * Stand-in for user32.dll (Windows), built as libuser32.so: the editor's App.config maps
 * user32.dll to it under Mono. It holds only what src/Win32.cs imports: EnumDisplaySettings
 * reads the display mode of the X screen that the program runs on; SetForegroundWindow and
 * SwitchToThisWindow do nothing.
 */
#include <stddef.h>
#include <X11/Xlib.h>

/*
 * DEVMODE as Mono marshals src/DEVMODE.cs (CharSet.Auto, which is one byte a character under
 * Mono on Linux, so the two names are 32 bytes each): 156 bytes in all.
 */
typedef struct
{
    char dmDeviceName[32];
    short dmSpecVersion;
    short dmDriverVersion;
    short dmSize;
    short dmDriverExtra;
    int dmFields;
    int dmReserved_union1[4];
    short dmColor;
    short dmDuplex;
    short dmYResolution;
    short dmTTOption;
    short dmCollate;
    char dmFormName[32];
    short dmLogPixels;
    int dmBitsPerPel;
    int dmPelsWidth;
    int dmPelsHeight;
    int dmReserved__union2;
    int dmDisplayFrequency;
    int dmICMMethod;
    int dmICMIntent;
    int dmMediaType;
    int dmDitherType;
    int dmReserved1;
    int dmReserved2;
    int dmPanningWidth;
    int dmPanningHeight;
} DEVMODE;

_Static_assert(offsetof(DEVMODE, dmBitsPerPel) == 104, "dmBitsPerPel as Mono marshals it");
_Static_assert(offsetof(DEVMODE, dmPelsWidth) == 108, "dmPelsWidth as Mono marshals it");
_Static_assert(offsetof(DEVMODE, dmPelsHeight) == 112, "dmPelsHeight as Mono marshals it");
_Static_assert(sizeof(DEVMODE) == 156, "DEVMODE as Mono marshals it");

#define ENUM_CURRENT_SETTINGS (-1)

/*
 * Mode -1 (the current settings) and mode 0 both give the X screen's current width, height and
 * depth; any other mode, or no display, gives 0 (false). The device name is ignored and dmSize
 * is not read.
 */
int EnumDisplaySettings(const unsigned short *device_name, int mode_number, DEVMODE *dev_mode)
{
    Display *display;
    int screen;

    (void)device_name;
    if (mode_number != ENUM_CURRENT_SETTINGS && mode_number != 0)
    {
        return 0;
    }
    display = XOpenDisplay(NULL);
    if (display == NULL)
    {
        return 0;
    }
    screen = DefaultScreen(display);
    dev_mode->dmPelsWidth = DisplayWidth(display, screen);
    dev_mode->dmPelsHeight = DisplayHeight(display, screen);
    dev_mode->dmBitsPerPel = DefaultDepth(display, screen);
    XCloseDisplay(display);
    return 1;
}

/* Does nothing and reports success. */
int SetForegroundWindow(void *window_handle)
{
    (void)window_handle;
    return 1;
}

/* Does nothing. */
void SwitchToThisWindow(void *window_handle, int alt_tab)
{
    (void)window_handle;
    (void)alt_tab;
}
