/*
 * Stand-in for the Windows API functions that the program calls through DllImport: kernel32
 * SetProcessShutdownParameters, user32 SendMessage, EnumThreadWindows, SetForegroundWindow,
 * ShowWindowAsync, IsIconic, DestroyIcon, gdi32 CreateRoundRectRgn and wininet
 * InternetSetOption. Built by SelleTor.CloudCatcher.csproj into build/libcloudcatcher_winapi.so and mapped with
 * <dllmap> in SelleTor.CloudCatcher.exe.config (wininet also in the Facebook settings page's
 * config).
 *
 * Under Mono on X there are no Win32 windows: the windows of another process can't be listed or
 * reached, so EnumThreadWindows lists none and the calls on such a window do nothing and report
 * so. CreateRoundRectRgn builds the rounded region with libgdiplus, whose region pointer is what
 * Mono's Region.FromHrgn takes.
 */
#include <stdint.h>

typedef int BOOL;
typedef void *HWND;
typedef void GpPath;
typedef void GpRegion;
typedef struct { int X, Y, Width, Height; } GpRect;
typedef BOOL (*WNDENUMPROC)(HWND window, intptr_t lparam);

extern int GdipCreatePath(int fillMode, GpPath **path);
extern int GdipAddPathArcI(GpPath *path, int x, int y, int width, int height, float startAngle, float sweepAngle);
extern int GdipClosePathFigure(GpPath *path);
extern int GdipDeletePath(GpPath *path);
extern int GdipCreateRegionPath(GpPath *path, GpRegion **region);
extern int GdipCreateRegionRectI(const GpRect *rect, GpRegion **region);

/* kernel32: no shutdown order among processes to set here. */
BOOL SetProcessShutdownParameters(unsigned int level, unsigned int flags)
{
    return 1;
}

/* user32 */
intptr_t SendMessage(HWND window, int message, intptr_t wparam, intptr_t lparam)
{
    return 0;
}

BOOL EnumThreadWindows(unsigned int threadId, WNDENUMPROC callback, intptr_t lparam)
{
    return 1;
}

BOOL SetForegroundWindow(HWND window)
{
    return 0;
}

BOOL ShowWindowAsync(HWND window, int showCommand)
{
    return 0;
}

BOOL IsIconic(HWND window)
{
    return 0;
}

/* The icons the program makes (Bitmap.GetHicon) are Mono's own objects, freed by Mono. */
BOOL DestroyIcon(void *icon)
{
    return 1;
}

/* wininet: no Internet Explorer session to end. */
BOOL InternetSetOption(void *internet, unsigned int option, void *buffer, unsigned int length)
{
    return 1;
}

/* gdi32: a rectangle from (left, top) to (right, bottom) with corners rounded by ellipses of
   width x height; 0 when libgdiplus fails. */
GpRegion *CreateRoundRectRgn(int left, int top, int right, int bottom, int width, int height)
{
    GpRegion *region = 0;
    GpPath *path = 0;
    if (width > right - left)
        width = right - left;
    if (height > bottom - top)
        height = bottom - top;
    if (width <= 0 || height <= 0) {
        GpRect rect = { left, top, right - left, bottom - top };
        return GdipCreateRegionRectI(&rect, &region) == 0 ? region : 0;
    }
    if (GdipCreatePath(0, &path) != 0)
        return 0;
    GdipAddPathArcI(path, left, top, width, height, 180, 90);
    GdipAddPathArcI(path, right - width, top, width, height, 270, 90);
    GdipAddPathArcI(path, right - width, bottom - height, width, height, 0, 90);
    GdipAddPathArcI(path, left, bottom - height, width, height, 90, 90);
    GdipClosePathFigure(path);
    if (GdipCreateRegionPath(path, &region) != 0)
        region = 0;
    GdipDeletePath(path);
    return region;
}
