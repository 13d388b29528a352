using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.Runtime.InteropServices;

namespace jp.sytelio.free.tugame
{
public partial class TUGraphicsOGL
{
	private const uint GL_QUADS = 0x0007;
	private const uint GL_TRIANGLE_STRIP = 0x0005;
	private const uint GL_FLOAT = 0x1406;
	private const uint GL_LIGHTING = 0x0B50;
	private const uint GL_LIGHT0 = 0x4000;
	private const uint GL_COLOR_MATERIAL = 0x0B57;
	private const uint GL_TEXTURE_2D = 0x0DE1;
	private const uint GL_LINEAR = 0x2601;
	private const uint GL_TEXTURE_MAG_FILTER = 0x2800;
	private const uint GL_TEXTURE_MIN_FILTER = 0x2801;
	private const uint GL_TEXTURE_COORD_ARRAY = 0x8078;
	private const uint GL_VERTEX_ARRAY = 0x8074;
	private const uint PFD_DOUBLEBUFFER = 0x00000001;
	private const uint PFD_DRAW_TO_WINDOW = 0x00000004;
	private const uint PFD_SUPPORT_OPENGL = 0x00000020;
	private const byte PFD_TYPE_RGBA = 0;

	/// <summary>
	/// byte[,] の濃淡データを指定色で描きます
	/// 0 は描かず、1～255 はαの強さになります
	/// @param data byte[,] 濃淡データ
	/// @param x float 開始位置
	/// @param y float 開始位置
	/// @param width float 描くオブジェクトの幅
	/// @param height float 描くオブジェクトの高さ
	/// @param argb uint 色
	/// </summary>
	public static void drawByteImage(byte[,] data, float x, float y, float width, float height, uint argb)
	{
		int a, b;
		float h;

		// One cell per data element; a 24 by 24 glyph drawn 48 wide gives cells 2 units wide.
		float fx = width / data.GetLength(1);
		h = height / data.GetLength(0);
		float b0, g0, r0, a0;
		// Byte 0 is blue, 1 green, 2 red, 3 alpha, matching 0xAARRGGBB.
		b0 = toFloat(argb, 0);
		g0 = toFloat(argb, 1);
		r0 = toFloat(argb, 2);
		a0 = toFloat(argb, 3);
		for (b = 0;b < data.GetLength(0);++b) {
			for (a = 0;a < data.GetLength(1);++a) {
				if (data[b, a] != 0) {
					// Glyph value scales the colour alpha: alpha 255 with a value of 128 gives
					// about 0.5.
					OGL.glColor4f(r0, g0, b0, (float)(a0 * data[b, a] / 255.0));
					// Each non-zero cell is its own quad, so a 24 by 24 glyph can issue up to 576
					// draw calls.
					fillRect(x + a * fx, y + b * h, fx, h);
				}
			}
		}
	}

	/// <summary>
	/// src の pos 番目の 8bit を 0～1 の float に変換します
	/// </summary>
	public static float toFloat(uint src, int pos)
	{
		// pos counts bytes from the low end; pos 3 on 0x80FF0000 gives 0x80, about 0.502.
		src = src >> (pos * 8);
		src = src & 0xFF;
		return (float)(src / 255.0);
	}

	public static System.IntPtr createContextHWnd(System.IntPtr ipHWnd)
	{
		System.IntPtr hdc;
		hdc = OGL.GetDC(ipHWnd);
		System.IntPtr hglrc = createContextHDC(hdc);
		// The DC is released right after the context is made, so the context must not rely on
		// keeping that DC.
		OGL.ReleaseDC(ipHWnd, hdc);
		return hglrc;
	}

	/// <summary>
	/// ダブルバッファの RGBA ウィンドウ用の画素形式を設定し、OpenGL コンテキストを作ります
	/// </summary>
	public static System.IntPtr createContextHDC(System.IntPtr hdc)
	{
		OGL.PIXELFORMATDESCRIPTOR pfd = new OGL.PIXELFORMATDESCRIPTOR();
		pfd.nSize = (ushort)Marshal.SizeOf(typeof(OGL.PIXELFORMATDESCRIPTOR));
		pfd.nVersion = 1;
		pfd.dwFlags = PFD_DRAW_TO_WINDOW | PFD_SUPPORT_OPENGL | PFD_DOUBLEBUFFER;
		pfd.iPixelType = PFD_TYPE_RGBA;
		pfd.cColorBits = 32;
		int format = OGL.ChoosePixelFormat(hdc, ref pfd);
		OGL.SetPixelFormat(hdc, format, ref pfd);
		return OGL.wglCreateContext(hdc);
	}

	/// <summary>
	/// 頂点配列を描きます。fa は size 個ずつの float で頂点を並べます
	/// </summary>
	public static unsafe void drawArrays(uint mode, int size, float[] fa)
	{
		OGL.glEnableClientState(GL_VERTEX_ARRAY);
		// The array is pinned only for the call, which reads it before returning.
		fixed (float* p = fa) {
			TUOGL.drawArrays(mode, fa.Length / size, size, GL_FLOAT, p);
		}
	}

	/// <summary>
	/// ビットマップのデータをコピーして返します
	/// </summary>
	public static byte[] copyData(System.Drawing.Bitmap bmp)
	{
		byte[] bsa;
		BitmapData bd = null;
		int bc;
		System.IntPtr p;
		Rectangle r = new Rectangle(0, 0, bmp.Width, bmp.Height);

		// Locks as 32bpp ARGB regardless of the stored format, so the copy is always 4 bytes per
		// pixel.
		bd = bmp.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
		p = bd.Scan0;
		// Assumes the stride equals width times 4, which holds for 32bpp rows.
		bc = bmp.Width * bmp.Height * 4;
		bsa = new byte[bc];
		Marshal.Copy(p, bsa, 0, bc);
		// Unlock after the copy; the byte array is independent of the bitmap afterwards.
		bmp.UnlockBits(bd);
		return bsa;
	}

	public static void drawBitImage(float x, float y, uint[] data, int w, int h, float ax, float ay)
	{
		int j = 0;
		// data must hold at least h rows; rows go downward by ay each.
		while (j < h) {
			drawBitImage(x, y + j * ay, data[j], w, h, ax, ay);
			++j;
		}
	}

	public static void drawBitImage(float x, float y, uint data, int w, int h, float ax, float ay)
	{
		// Bit w-1 is the leftmost cell, so with w 32 the layout matches what getFontImageBit
		// produces.
		int j = w - 1;
		while (j >= 0) {
			if ((data & (1u << j)) != 0) {
				fillRect(x, y, ax, ay);
			}
			--j;
			x = x + ax;
		}
	}

	/// <summary>
	/// 指定の大きさで範囲の四角を描きます。枠は範囲の内側に描きます
	/// </summary>
	public static void drawRect(float x, float y, float width, float height, float stroke)
	{
		fillRect(x, y, width, stroke);
		// Side bars start below the top bar and stop above the bottom one, so corners are not
		// filled twice; a stroke over half the height gives a negative side height.
		fillRect(x, y + stroke, stroke, height - stroke * 2);
		fillRect(x + width - stroke, y + stroke, stroke, height - stroke * 2);
		fillRect(x, y + height - stroke, width, stroke);
	}

	/// <summary>
	/// 座標軸に平行な立方体を描きます。
	/// @param cx float
	/// @param cy float
	/// @param cz float
	/// @param size float
	/// @param normal int 法線を描くかどうか
	/// </summary>
	public static void fillCube(float cx, float cy, float cz, float size, int normal)
	{
		fillRectangularParallelepiped(cx, cy, cz, size, size, size, normal);
	}

	/// <summary>
	/// 座標軸に平行な立方体を描きます。
	/// @param cx float
	/// @param cy float
	/// @param cz float
	/// @param size float
	/// </summary>
	public static void fillCube(float cx, float cy, float cz, float size)
	{
		fillRectangularParallelepiped(cx, cy, cz, size, size, size, 0);
	}

	public static unsafe void fillRect(float x, float y, float width, float height, float* tex)
	{
		// Filters apply to the currently bound texture, which the caller must bind first; tex must
		// hold 8 floats, one pair per corner in fillRect's vertex order.
		OGL.glTexParameterf(GL_TEXTURE_2D, GL_TEXTURE_MIN_FILTER, GL_LINEAR);
		OGL.glTexParameterf(GL_TEXTURE_2D, GL_TEXTURE_MAG_FILTER, GL_LINEAR);
		OGL.glEnableClientState(GL_TEXTURE_COORD_ARRAY);
		OGL.glTexCoordPointer(2, GL_FLOAT, 0, tex);
		fillRect(x, y, width, height);
		// The texture coordinate array is turned off again so later untextured draws do not read
		// tex.
		OGL.glDisableClientState(GL_TEXTURE_COORD_ARRAY);
	}

	/// <summary>
	/// 塗りつぶし四角形を描く
	/// </summary>
	public static void fillRect(float x, float y, float width, float height)
	{
		float[] fa = new float[8];
		// Corners go bottom-left, top-left, top-right, bottom-right in y-down coordinates, the
		// order texture coordinates must follow.
		fa[0] = x;	  fa[1] = y + height;
		fa[2] = x;	  fa[3] = y;
		fa[4] = x + width; fa[5] = y;
		fa[6] = x + width; fa[7] = y + height;
		drawArrays(GL_QUADS, 2, fa);
	}

	/// <summary>
	/// 範囲に内接する楕円の弧を描きます。角度は度で、0 が 3 時の方向、正が画面上で反時計回りです
	/// @param stroke float 0 なら中心までの扇形を塗りつぶし、正なら範囲の内側に幅 stroke の弧を描きます
	/// </summary>
	public static void fillArc(float x, float y, float width, float height, float startAngle, float arcAngle, float stroke)
	{
		int n = 64;
		float[] fa = new float[(n + 1) * 4];
		float rx = width / 2, ry = height / 2;
		float cx = x + rx, cy = y + ry;
		float ix = (stroke > 0) ? rx - stroke : 0;
		float iy = (stroke > 0) ? ry - stroke : 0;
		for (int i = 0; i <= n; ++i) {
			double a = (startAngle + arcAngle * i / n) * Math.PI / 180;
			float c = (float)Math.Cos(a);
			// y grows downward, so turning counter-clockwise on the screen subtracts the sine.
			float s = (float)-Math.Sin(a);
			// Each step pairs a point on the edge with one on the inner edge, or the centre.
			fa[i * 4] = cx + c * rx;
			fa[i * 4 + 1] = cy + s * ry;
			fa[i * 4 + 2] = cx + c * ix;
			fa[i * 4 + 3] = cy + s * iy;
		}
		drawArrays(GL_TRIANGLE_STRIP, 2, fa);
	}

	/// <summary>
	/// 角を丸くした四角を描きます。角は幅 aw、高さ ah の楕円の弧です
	/// @param stroke float 0 なら塗りつぶし、正なら範囲の内側に幅 stroke の枠を描きます
	/// </summary>
	public static void fillRoundRect(float x, float y, float width, float height, float aw, float ah, float stroke)
	{
		// Filled, the straight parts reach the middle; outlined, they are stroke wide.
		float sx = (stroke > 0) ? stroke : aw / 2;
		float sy = (stroke > 0) ? stroke : height / 2;
		fillArc(x, y, aw, ah, 90, 90, stroke);
		fillArc(x + width - aw, y, aw, ah, 0, 90, stroke);
		fillArc(x, y + height - ah, aw, ah, 180, 90, stroke);
		fillArc(x + width - aw, y + height - ah, aw, ah, 270, 90, stroke);
		fillRect(x, y + ah / 2, sx, height - ah);
		fillRect(x + width - sx, y + ah / 2, sx, height - ah);
		fillRect(x + aw / 2, y, width - aw, sy);
		fillRect(x + aw / 2, y + height - sy, width - aw, sy);
	}

	public static void fillRectX(float x, float y0, float z0, float y1, float z1)
	{
		float[] fa = new float[12];
		fa[0] = x; fa[1] = y0; fa[2] = z0;
		fa[3] = x; fa[4] = y1; fa[5] = z0;
		fa[6] = x; fa[7] = y1; fa[8] = z1;
		fa[9] = x; fa[10] = y0; fa[11] = z1;
		drawArrays(GL_QUADS, 3, fa);
	}

	public static void fillRectY(float y, float x0, float z0, float x1, float z1)
	{
		float[] fa = new float[12];
		fa[0] = x0; fa[1] = y; fa[2] = z0;
		fa[3] = x1; fa[4] = y; fa[5] = z0;
		fa[6] = x1; fa[7] = y; fa[8] = z1;
		fa[9] = x0; fa[10] = y; fa[11] = z1;
		drawArrays(GL_QUADS, 3, fa);
	}

	public static void fillRectZ(float z, float x0, float y0, float x1, float y1)
	{
		float[] fa = new float[12];
		fa[0] = x0; fa[1] = y0; fa[2] = z;
		fa[3] = x1; fa[4] = y0; fa[5] = z;
		fa[6] = x1; fa[7] = y1; fa[8] = z;
		fa[9] = x0; fa[10] = y1; fa[11] = z;
		drawArrays(GL_QUADS, 3, fa);
	}

	/// <summary>
	/// 座標軸に平行な直方体を描きます。
	/// @param tur TURect
	/// @param cz float
	/// @param height float
	/// @param normal int 法線を描くかどうか
	/// </summary>
	public static void fillRectangularParallelepiped(TURect tur, float cz, float height, int normal)
	{
		TUPoint3D p0;
		TUPoint3D p1;

		p1 = default(TUPoint3D);
		p0 = default(TUPoint3D);
		p1.x = tur.x;
		p1.y = tur.y;
		// The box is centred on cz in depth; height 4 at cz 10 spans z 8 to 12.
		p1.z = cz - height / 2;
		p0.x = tur.x + tur.width;
		p0.y = tur.y + tur.height;
		p0.z = cz + height / 2;
		// p1 is the lower corner and p0 the upper one when passed on.
		fillRectangularParallelepiped(p1, p0, normal);
	}

	/// <summary>
	/// 座標軸に平行な直方体を描きます。
	/// @param cx float
	/// @param cy float
	/// @param cz float
	/// @param width float
	/// @param depth float
	/// @param height float
	/// @param normal int 法線を描くかどうか
	/// </summary>
	public static void fillRectangularParallelepiped(float cx, float cy, float cz, float width, float depth, float height, int normal)
	{
		TURect tur;
		tur = default(TURect);
		// The rectangle is centred on cx, cy; width 10 at cx 0 gives x from -5 to 5.
		tur.x = cx - width / 2;
		tur.y = cy - depth / 2;
		tur.width = width;
		tur.height = depth;
		fillRectangularParallelepiped(tur, cz, height, normal);
	}

	/// <summary>
	/// 座標軸に平行な直方体を描きます。
	/// @param p0 TUPoint3D 小さい側の頂点
	/// @param p1 TUPoint3D 大きい側の頂点
	/// @param normal int 法線を描くかどうか
	/// </summary>
	public static void fillRectangularParallelepiped(TUPoint3D p0, TUPoint3D p1, int normal)
	{
		if (normal != 0) {
			fillRectangularParallelepipedPlaneNormal(p0, p1);
		} else {
			fillRectX(p0.x, p1.y, p0.z, p0.y, p1.z);
			fillRectY(p0.y, p0.x, p0.z, p1.x, p1.z);
			fillRectZ(p0.z, p1.x, p1.y, p0.x, p0.y);
			fillRectX(p1.x, p0.y, p0.z, p1.y, p1.z);
			fillRectY(p1.y, p0.x, p1.z, p1.x, p0.z);
			fillRectZ(p1.z, p0.x, p0.y, p1.x, p1.y);
		}
	}

	/// <summary>
	/// 座標軸に平行な直方体を法線付きで描きます。
	/// @param p0 TUPoint3D 頂点
	/// @param p1 TUPoint3D 頂点
	/// </summary>
	public static void fillRectangularParallelepipedPlaneNormal(TUPoint3D p0, TUPoint3D p1)
	{
		// Lighting is enabled only around these faces and then turned off, so whatever lighting
		// state the caller had is not restored.
		OGL.glEnable(GL_LIGHTING);
		// Light 0 shines from the viewer, and the colour from setColor is the faces' material.
		OGL.glEnable(GL_LIGHT0);
		OGL.glEnable(GL_COLOR_MATERIAL);
		// Each normal is set before the face it lights, since glNormal3f holds until changed.
		OGL.glNormal3f(-1, 0, 0);
		fillRectX(p0.x, p1.y, p0.z, p0.y, p1.z);
		OGL.glNormal3f(0, -1, 0);
		fillRectY(p0.y, p0.x, p0.z, p1.x, p1.z);
		OGL.glNormal3f(0, 0, -1);
		fillRectZ(p0.z, p1.x, p1.y, p0.x, p0.y);
		OGL.glNormal3f(1, 0, 0);
		fillRectX(p1.x, p0.y, p0.z, p1.y, p1.z);
		OGL.glNormal3f(0, 1, 0);
		fillRectY(p1.y, p0.x, p1.z, p1.x, p0.z);
		OGL.glNormal3f(0, 0, 1);
		fillRectZ(p1.z, p0.x, p0.y, p1.x, p1.y);
		OGL.glDisable(GL_COLOR_MATERIAL);
		OGL.glDisable(GL_LIGHT0);
		OGL.glDisable(GL_LIGHTING);
	}

	/// <summary>
	/// ARGBの色を設定します
	/// </summary>
	public static void setColor(uint argb)
	{
		// OpenGL wants red, green, blue, alpha, so the bytes of 0xAARRGGBB are reordered here.
		OGL.glColor4f(toFloat(argb, 2)
							 , toFloat(argb, 1)
							 , toFloat(argb, 0)
							 , toFloat(argb, 3));
	}
}
}
