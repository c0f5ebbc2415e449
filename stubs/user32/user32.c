/* Stand-in for Windows' user32 window calls on X11: FindWindow and SendMessage, as vistaclosehotkey uses them. */
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

int FindWindow(const char *lpClassName, const char *lpWindowName)
{
    Display *display = XOpenDisplay(NULL);
    Window root, parent, *children = NULL, found = 0;
    unsigned int count = 0, i;
    XClassHint hint;
    char *name;
    if (!display)
        return 0;
    XQueryTree(display, DefaultRootWindow(display), &root, &parent, &children, &count);
    for (i = 0; i < count && !found; i++) {
        if (!XGetClassHint(display, children[i], &hint))
            continue;
        name = NULL;
        if (strcmp(hint.res_class, lpClassName) == 0
            && (!lpWindowName || (XFetchName(display, children[i], &name) && strcmp(name, lpWindowName) == 0)))
            found = children[i];
        XFree(hint.res_name);
        XFree(hint.res_class);
        XFree(name);
    }
    XFree(children);
    XCloseDisplay(display);
    return (int)found;
}

/* WM_SYSCOMMAND with SC_CLOSE sends WM_DELETE_WINDOW, as a window manager's close button does. */
int SendMessage(int hWnd, int Msg, int wParam, int lParam)
{
    Display *display;
    XEvent event = { 0 };
    if (Msg != 0x112 || wParam != 0xF060 || !(display = XOpenDisplay(NULL)))
        return 0;
    event.xclient.type = ClientMessage;
    event.xclient.window = hWnd;
    event.xclient.message_type = XInternAtom(display, "WM_PROTOCOLS", False);
    event.xclient.format = 32;
    event.xclient.data.l[0] = XInternAtom(display, "WM_DELETE_WINDOW", False);
    XSendEvent(display, hWnd, False, NoEventMask, &event);
    XCloseDisplay(display);
    return 0;
}
