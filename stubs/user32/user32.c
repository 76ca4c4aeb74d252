/* Stand-in for Windows' user32.dll, built as libuser32.dll.so for Mono: only GetForegroundWindow, which
   WindowsShellLauncher calls. Mono's WinForms window handles are X window ids, so this returns the X window
   that has the input focus, or 0 when there is no display. */
#include <X11/Xlib.h>

void *GetForegroundWindow( void ) {
  Display *display = XOpenDisplay( NULL );
  Window focus = 0;
  int revertTo;
  if ( display == NULL ) {
    return 0;
  }
  XGetInputFocus( display, &focus, &revertTo );
  XCloseDisplay( display );
  return (void *)focus;
}
