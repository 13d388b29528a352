using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace jp.sytelio.free.tugame {
public partial class TUGraphics {
	/**
	 * 文字を指定色で描画します。
	 * 
	 * @param bmp Bitmap ビットマップ
	 * @param text String 文字列
	 * @param font Font フォント
	 * @param x int
	 * @param y int
	 * @param clr Color 文字色
	 */
	public static void drawText(Bitmap bmp, string text, Font font, int x, int y, Color clr) {
		using (Graphics g = Graphics.FromImage(bmp)) {
			drawText(g, text, font, x, y, clr);
		}
	}

	/**
	 * 文字を指定色で描画します。
	 * 
	 * @param dc IDeviceContext デバイスコンテキスト
	 * @param text String 文字列
	 * @param font Font フォント
	 * @param x int
	 * @param y int
	 * @param clr Color 文字色
	 */
	public static void drawText(IDeviceContext dc, string text, Font font, int x, int y, Color clr) {
		Point pt;

		pt = new Point(x, y);
		drawText(dc, text, font, pt, clr);
	}

	/**
	 * 文字を指定色で描画します。
	 * 
	 * @param dc IDeviceContext デバイスコンテキスト
	 * @param text String 文字列
	 * @param font Font フォント
	 * @param pt Point 座標
	 * @param clr Color 文字色
	 */
	public static void drawText(IDeviceContext dc, string text, Font font, Point pt, Color clr) {
		TextRenderer.DrawText(dc, text, font, pt, clr, TextFormatFlags.NoPadding);
	}

	/**
	 * ビットマップデータへのアドレスを返します。
	 * 
	 * @param bmp Bitmap ビットマップ
	 * @param ilm ImageLockMode ロック方法
	 * @return IntPtr アドレス
	 */
	public static System.IntPtr getBitmapDataAddress(Bitmap bmp, ImageLockMode ilm) {
		System.IntPtr p;
		Rectangle r;

		r = new Rectangle(0, 0, bmp.Width, bmp.Height);
		// The bits stay locked, so the returned address stays valid; the caller releases the lock
		// with bmp.UnlockBits(s_bd) before it locks or draws on the bitmap again.
		s_bd = bmp.LockBits(r, ilm, bmp.PixelFormat);
		p = s_bd.Scan0;
		return p;
	}

	/// <summary>
	/// The data of the last lock that getBitmapDataAddress took.
	/// </summary>
	public static BitmapData s_bd;

	/**
	 * ビットマップデータへの読取り専用アドレスを返します。
	 * 
	 * @param bmp Bitmap ビットマップ
	 * @return IntPtr アドレス
	 */
	public static System.IntPtr readBitmapDataAddress(Bitmap bmp) {
		System.IntPtr p = getBitmapDataAddress(bmp, ImageLockMode.ReadOnly);
		return p;
	}

	/// <summary>
	/// Keeps the last glyph bitmap alive, so its locked data stays valid until the next call
	/// releases it.
	/// </summary>
	private static Bitmap s_bmpFont;
	private static BitmapData s_bdFont;

	/**
	 * 指定文字を指定形式で描いたイメージのアドレスを返します。
	 * 一辺 (int)font.Size の正方形に、透明な背景で 0, 0 から描きます。
	 * 
	 * @param wc char 出力文字
	 * @param font Font 出力文字のフォント情報
	 * @param pf PixelFormat 画素形式
	 * @return IntPtr アドレス
	 */
	public static System.IntPtr getFontImage(char wc, Font font, PixelFormat pf) {
		int wh = (int)font.Size;
		if (s_bmpFont != null) {
			s_bmpFont.UnlockBits(s_bdFont);
			s_bmpFont.Dispose();
		}
		s_bmpFont = new Bitmap(wh, wh, pf);
		drawText(s_bmpFont, wc.ToString(), font, 0, 0, Color.White);
		System.IntPtr p = readBitmapDataAddress(s_bmpFont);
		s_bdFont = s_bd;
		return p;
	}

	/**
	 * 指定文字を 32bit ARGB で描いたイメージのアドレスを返します。
	 * 
	 * @param wc char 出力文字
	 * @param font Font 出力文字のフォント情報
	 * @return IntPtr アドレス
	 */
	public static System.IntPtr getFontImageARGB(char wc, Font font) {
		System.IntPtr p = getFontImage(wc, font, PixelFormat.Format32bppArgb);
		return p;
	}

	/**
	 * 指定文字のイメージを 1行 32bit のビット配列に変換します。
	 * 色のある画素のビットが立ちます。
	 * 
	 * @param wc char 出力文字
	 * @param font Font 出力文字のフォント情報
	 * @return uint[] ビット配列
	 */
	public unsafe static uint[] getFontImageBit(char wc, Font font) {
		int x, y;
		uint[] bits = null;
		int wh;
		int p;
		uint* pt;
		System.IntPtr data = getFontImageARGB(wc, font);
		pt = (uint*)data.ToPointer();
		// The glyph image is taken as square with side font.Size truncated to int; for 24 the loop
		// reads a 24 by 24 block.
		wh = (int)font.Size;
		bits = new uint[wh];

		for (x = 0;x < wh;++x) {
			// The inner loop reads the row's own wh pixels, at most 32, so for sizes over 32 the
			// extra columns are dropped.
			for (y = 0;y < wh && y < 32;++y) {
				p = (int)pt[x * wh + y];
				if (p != 0) {
					// Column 0 maps to the highest bit, so a row reads left to right from bit 31
					// down.
					bits[x] |= 1u << (31 - y);
				}
			}
		}
		return bits;
	}

	/**
	 * 指定文字のイメージを byte[,] に変換します。
	 * ARGB の各成分の平均を値とします。
	 * @param wc char  出力文字
	 * @param font Font 出力文字のフォント情報
	 * @return byte[,] 
	 */
	public unsafe static byte[,] getFontImageByte(char wc, Font font) {
		int a, b;
		int x, y;
		int wh;
		byte[,] data = null;
		uint* pt;
		System.IntPtr p;

		p = getFontImageARGB(wc, font);
		pt = (uint*)p.ToPointer();
		wh = (int)font.Size;
		data = new byte[wh, wh];
		for (y = 0;y < wh;++y) {
			for (x = 0;x < wh;++x) {
				// Row stride is taken as wh pixels, so this matches the image only when the bitmap
				// width equals font.Size.
				b = (int)pt[y * wh + x];
				// Averages the four bytes A, R, G, B; a fully opaque white pixel 0xFFFFFFFF gives
				// 255, an opaque black one 0xFF000000 gives 63.
				a = (((b & 0xFF)
						+ ((b >> 8) & 0xFF)
						+ ((b >> 16) & 0xFF)
						+ ((b >> 24) & 0xFF)) >> 2);
				data[y, x] = (byte)a;
			}
		}
		return data;
	}
}
}
