/*
 * Declares the native OpenGL, GDI and user32 entry points that the drawing code calls directly.
 * TUOGL and TUGraphicsOGL use the vertex, colour, state and texture calls to draw.
 * TUGraphicsOGL.createContextHWnd uses the rest in a fixed order: GetDC, ChoosePixelFormat,
 * SetPixelFormat, wglCreateContext, then ReleaseDC.
 */
using System;
using System.Runtime.InteropServices;

namespace jp.sytelio.free.tugame
{
/// <summary>
/// OpenGL / user32 のネイティブ関数宣言
/// </summary>
internal static unsafe class OGL
{
	/// <summary>
	/// This call only records the address, and GL reads the vertices at the next glDrawArrays or
	/// glDrawElements. The array must therefore stay pinned until then, which is why TUOGL issues
	/// both calls inside the caller's fixed block.
	/// </summary>
	[DllImport("opengl32.dll")]
	public static extern void glVertexPointer(int size, uint type, int stride, void* pointer);

	[DllImport("opengl32.dll")]
	public static extern void glDrawArrays(uint mode, int first, int count);

	[DllImport("opengl32.dll")]
	public static extern void glDrawElements(uint mode, int count, uint type, void* indices);

	[DllImport("opengl32.dll")]
	public static extern void glColor4f(float red, float green, float blue, float alpha);

	[DllImport("opengl32.dll")]
	public static extern void glTexParameterf(uint target, uint pname, float param);

	[DllImport("opengl32.dll")]
	public static extern void glEnableClientState(uint array);

	[DllImport("opengl32.dll")]
	public static extern void glDisableClientState(uint array);

	[DllImport("opengl32.dll")]
	public static extern void glTexCoordPointer(int size, uint type, int stride, void* pointer);

	[DllImport("opengl32.dll")]
	public static extern void glTexImage2D(uint target, int level, int internalformat, int width, int height, int border, uint format, uint type, void* pixels);

	[DllImport("opengl32.dll")]
	public static extern void glEnable(uint cap);

	[DllImport("opengl32.dll")]
	public static extern void glDisable(uint cap);

	[DllImport("opengl32.dll")]
	public static extern void glNormal3f(float nx, float ny, float nz);

	[DllImport("opengl32.dll")]
	public static extern void glTranslatef(float x, float y, float z);

	/// <summary>
	/// 画素形式の記述子 (40 バイト)
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PIXELFORMATDESCRIPTOR
	{
		/// <summary>
		/// nSize must equal the marshalled size of the struct, as createContextHDC sets it. The
		/// fields keep the native order because sequential layout maps them one to one.
		/// </summary>
		public ushort nSize;
		public ushort nVersion;
		public uint dwFlags;
		public byte iPixelType;
		public byte cColorBits;
		public byte cRedBits, cRedShift, cGreenBits, cGreenShift, cBlueBits, cBlueShift;
		public byte cAlphaBits, cAlphaShift;
		public byte cAccumBits, cAccumRedBits, cAccumGreenBits, cAccumBlueBits, cAccumAlphaBits;
		public byte cDepthBits, cStencilBits, cAuxBuffers, iLayerType, bReserved;
		public uint dwLayerMask, dwVisibleMask, dwDamageMask;
	}

	[DllImport("gdi32.dll")]
	public static extern int ChoosePixelFormat(IntPtr hdc, ref PIXELFORMATDESCRIPTOR ppfd);

	[DllImport("gdi32.dll")]
	public static extern int SetPixelFormat(IntPtr hdc, int format, ref PIXELFORMATDESCRIPTOR ppfd);

	/// <summary>
	/// The DC needs its pixel format set first. The returned context is still used after
	/// createContextHWnd has released the DC.
	/// </summary>
	[DllImport("opengl32.dll")]
	public static extern IntPtr wglCreateContext(IntPtr hdc);

	[DllImport("user32.dll")]
	public static extern IntPtr GetDC(IntPtr hWnd);

	[DllImport("user32.dll")]
	public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
}
}
