/* Stand-in for the Windows user32.dll/gdi32.dll calls 034's ScreenshotActivity makes to learn the desktop's size
   (GetDesktopWindow, GetDC, ReleaseDC, GetDeviceCaps), answered from the X display that DISPLAY names.
   The build makes it with gcc and libX11 and places it as user32.dll and gdi32.dll beside ScreenshotEvents.dll. */
#include <X11/Xlib.h>

#define DESKTOP_VERTRES 117
#define DESKTOP_HORZRES 118

void *GetDesktopWindow(void) {
	Display *display = XOpenDisplay(NULL);
	Window root = display ? DefaultRootWindow(display) : 0;
	if (display)
		XCloseDisplay(display);
	return (void *)root;
}

/* The device context is the open display. */
void *GetDC(void *hwnd) {
	return XOpenDisplay(NULL);
}

int ReleaseDC(void *hwnd, void *hdc) {
	if (!hdc)
		return 0;
	XCloseDisplay(hdc);
	return 1;
}

int GetDeviceCaps(void *hdc, int index) {
	Display *display = hdc;
	if (!display)
		return 0;
	if (index == DESKTOP_HORZRES)
		return DisplayWidth(display, DefaultScreen(display));
	if (index == DESKTOP_VERTRES)
		return DisplayHeight(display, DefaultScreen(display));
	return 0;
}
