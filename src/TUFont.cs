/*
 * Keeps one TUFont per size in s_do and one grey glyph image per char in s_di, each filled on
 * first request. s_o is the current font: static draw and TUCharArray read its size, and setFont
 * replaces it. Each glyph is rasterised once at s_iSize pixels and then scaled to the requested
 * size when TUGraphicsOGL.drawByteImage draws it.
 */
using System.Collections.Generic;
using System.Drawing;

namespace jp.sytelio.free.tugame {
public class TUFont {
	private static readonly Dictionary<char, byte[,]> s_di = new Dictionary<char, byte[,]>();
	private static readonly Dictionary<float, TUFont> s_do = new Dictionary<float, TUFont>();
	public float m_fSize;
	public float m_fWidth;
	/// <summary>
	/// This must stay declared above s_o, because static initialisers run in order and s_o's
	/// getTUFont call needs s_do and this value already set.
	/// </summary>
	private static int s_iSize = 24;
	public static TUFont s_o = getTUFont(s_iSize);

	public TUFont(float size) {
		m_fSize = size;
	}

	public TUFont() {
		m_fSize = s_iSize;
	}

	public static TUFont getTUFont(float size) {
		if (!s_do.ContainsKey(size)) {
			s_do.Add(size, new TUFont(size));
		}
		return s_do[size];
	}

	public static TUFont getTUFont() {
		return s_o;
	}

	public static Font getFont(int size) {
		return new Font("MS Gothic", size, GraphicsUnit.Pixel);
	}

	public static Font getFont() {
		return getFont(s_iSize);
	}

	public static byte[,] getFontImage(char c) {
		if (!s_di.ContainsKey(c)) {
			using (Font font = getFont()) {
				s_di.Add(c, TUGraphics.getFontImageByte(c, font));
			}
		}
		return s_di[c];
	}

	public float getHeight() {
		return m_fSize;
	}

	public float getSize() {
		return m_fSize;
	}

	public static float draw(char c, TUColor tuc, float x, float y, float width) {
		draw(c, x, y, s_o.m_fSize, s_o.m_fSize, (uint)tuc.getARGB());
		return width;
	}

	public static void draw(char c, float x, float y, float w, float h, uint argb) {
		TUGraphicsOGL.drawByteImage(getFontImage(c), x, y, w, h, argb);
	}

	/// <summary>
	/// Returns the advance: at size 24, 'A' gives 12, and a char from 256 up gives 24.
	/// </summary>
	public float draw(char c, float x, float y, uint argb) {
		draw(c, x, y, m_fSize, m_fSize, argb);
		float w;

		if (c < 256) {
			w = m_fSize / 2;
		}else{
			w = m_fSize;
		}
		return w;
	}

	public float getWidth() {
		float f;

		if (m_fWidth == 0) {
			f = m_fSize;
		}else{
			f = m_fWidth;
		}
		return f;
	}

	public static void setFont(TUFont tuf) {
		s_o = tuf;
	}

	public void setFont() {
		s_o = this;
	}
}
}
