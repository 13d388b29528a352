/*
 * Stand-in, not part of TUGame: the Windows binding calls that TUGame makes (user32 GetDC and
 * ReleaseDC, gdi32 ChoosePixelFormat, SetPixelFormat and SwapBuffers, opengl32 wglCreateContext
 * and wglMakeCurrent), done over GLX so that the library runs under Mono on X11. It is linked with
 * libGL, so every gl* name that TUGame imports from opengl32.dll reaches Mesa through it.
 * TUGame.dll.config maps the three DLL names here.
 */
#include <stdlib.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <GL/glx.h>

#define PFD_DOUBLEBUFFER 0x00000001
#define PFD_TYPE_RGBA 0

/* The leading members of PIXELFORMATDESCRIPTOR, the only ones read here. */
typedef struct {
	unsigned short nSize, nVersion;
	unsigned int dwFlags;
	unsigned char iPixelType, cColorBits;
} PixelFormat;

/* A context remembers the window it was made for: the HDC of a paint is not an X drawable. */
typedef struct {
	GLXContext ctx;
	Window win;
} Context;

static Display *s_dpy;
static Context *s_current;

static Display *display(void)
{
	if (s_dpy == NULL) {
		s_dpy = XOpenDisplay(NULL);
	}
	return s_dpy;
}

/* The visual the window was created with; a GLX context must be made for it. */
static XVisualInfo *visual(void *hdc)
{
	XWindowAttributes wa;
	XVisualInfo tmpl;
	int n;

	if (!XGetWindowAttributes(display(), (Window)hdc, &wa)) {
		return NULL;
	}
	tmpl.visualid = XVisualIDFromVisual(wa.visual);
	return XGetVisualInfo(display(), VisualIDMask, &tmpl, &n);
}

/* Under Mono a window handle is the X window id, and it serves as that window's DC. */
void *GetDC(void *hwnd)
{
	return hwnd;
}

int ReleaseDC(void *hwnd, void *hdc)
{
	return 1;
}

/* The format is the window's own visual id, when that visual can do what the descriptor asks. */
int ChoosePixelFormat(void *hdc, const PixelFormat *pfd)
{
	XVisualInfo *vi = visual(hdc);
	int gl = 0, rgba = 0, dbl = 0, format = 0;

	if (vi == NULL) {
		return 0;
	}
	glXGetConfig(display(), vi, GLX_USE_GL, &gl);
	glXGetConfig(display(), vi, GLX_RGBA, &rgba);
	glXGetConfig(display(), vi, GLX_DOUBLEBUFFER, &dbl);
	if (gl && (rgba || pfd->iPixelType != PFD_TYPE_RGBA)
			&& (dbl || !(pfd->dwFlags & PFD_DOUBLEBUFFER))) {
		format = (int)vi->visualid;
	}
	XFree(vi);
	return format;
}

/* An X window's visual is fixed, so only the format that ChoosePixelFormat gave succeeds. */
int SetPixelFormat(void *hdc, int format, const PixelFormat *pfd)
{
	XVisualInfo *vi = visual(hdc);
	int ok = vi != NULL && format != 0 && (int)vi->visualid == format;

	if (vi != NULL) {
		XFree(vi);
	}
	return ok;
}

void *wglCreateContext(void *hdc)
{
	XVisualInfo *vi = visual(hdc);
	Context *c;

	if (vi == NULL) {
		return NULL;
	}
	c = malloc(sizeof(Context));
	c->win = (Window)hdc;
	c->ctx = glXCreateContext(display(), vi, NULL, True);
	XFree(vi);
	if (c->ctx == NULL) {
		free(c);
		c = NULL;
	}
	return c;
}

int wglMakeCurrent(void *hdc, Context *c)
{
	s_current = c;
	if (c == NULL) {
		return glXMakeCurrent(display(), None, NULL);
	}
	return glXMakeCurrent(display(), c->win, c->ctx);
}

/* Swaps the window of the current context. */
int SwapBuffers(void *hdc)
{
	if (s_current == NULL) {
		return 0;
	}
	glXSwapBuffers(display(), s_current->win);
	return 1;
}
