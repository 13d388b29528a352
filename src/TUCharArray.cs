using System;

namespace jp.sytelio.free.tugame
{
public class TUCharArray : TU2DSize
{
	protected char[] m_ca;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public TUCharArray(Char[] ca)
	{
		m_ca = ca;
	}

	/// <summary>
	/// コンストラクタ 指定サイズの配列を確保します
	/// </summary>
	public TUCharArray(int size)
	{
		m_ca = new char[size];
	}

	/// <summary>
	/// 文字の高さを返す
	/// </summary>
	public virtual float getHeight()
	{
		// Uses the global default font, so the height follows whatever font was set last.
		return TUFont.s_o.getSize();
	}

	/// <summary>
	/// 半角は半分の幅で描く
	/// </summary>
	public float getWidth(int off, float size)
	{
		float f;

		// A half-width character is drawn at half the size: with 24 it takes 12.
		if (TUCharArray.isZenkaku(m_ca[off]) != 0) {
			f = size;
		}else{
			f = size / 2;
		}
		return f;
	}

	/// <summary>
	/// 半角は半分の幅で描く
	/// </summary>
	public virtual float getWidth(int off)
	{
		return getWidth(off, getHeight());
	}

	/// <summary>
	/// 半角は表示する数が小さくなります。
	/// </summary>
	public virtual float getWidth()
	{
		// getLength counts half-width as 1 and full-width as 2, so half a size per unit: "A" plus
		// one kanji at 24 gives 36.
		return getLength() * TUFont.s_o.getSize() / 2;
	}

	/// <summary>
	/// 半角を 1、全角を 2 として長さを取得します
	/// </summary>
	public int getLength()
	{
		int c;
		int ln = 0;

		// A zero char ends the text early, so the array can hold a shorter string.
		for (c = 0;(c < m_ca.Length) && (m_ca[c] != 0);++c) {
			if (TUCharArray.isZenkaku(m_ca[c]) != 0) {
				++ln;
			}
			++ln;
		}
		return ln;
	}

	public static byte isZenkaku(char c)
	{
		byte a;

		// Any code of 256 or more counts as full-width, not only Shift_JIS double-byte ones.
		if (c >= 256) {
			a = 1;
		}else{
			a = 0;
		}
		return a;
	}

	/**
	 * 配列要素数を返します
	 * @return int 配列の要素数
	 */
	public int length()
	{
		return m_ca.Length;
	}

	/// <summary>
	/// 数値を文字列に変換して格納します。末尾に NULL 文字を付加します
	/// @param val int 変換数値
	/// @param zen byte 全角半角
	/// @return int 書込み文字数
	/// </summary>
	public int set(int val, byte zen)
	{
		int i, j, off;
		int bstr;
		byte minus = 0;

		if (val < 0) {
			// int.MinValue stays negative after negation, and val % 10 is then negative.
			val = -val;
			minus = 1;
		}
		if (zen != 0) {
			// Full-width digits are U+FF10 to U+FF19.
			bstr = 0xFF10;
		}else{
			bstr = 0x30;
		}
		i = m_ca.Length;
		// Digits are written from the end of the array backwards, then moved to the front.
		do {
			--i;
			m_ca[i] = (char)(bstr + val % 10);
			val /= 10;
		} while (val > 0);
		if (minus != 0) {
			if (zen != 0) {
				--i;
				m_ca[i] = (char)0xFF0D;
			}else{
				--i;
				m_ca[i] = (char)0x002D;
			}
		}
		// off is the number of chars written; the terminator needs one more slot, so the array
		// must be longer than digits plus sign.
		off = m_ca.Length - i;
		for (j = 0;j < off;++j) {
			m_ca[j] = m_ca[i + j];
		}
		// With an array length of 32 this leaves room for a sign, ten digits and the terminator.
		m_ca[off] = (char)0x0000;
		return off;
	}

	/// <summary>
	/// 数値を文字列へ
	/// </summary>
	public void set(System.IConvertible n, byte zen)
	{
		// The value is truncated to int; larger values wrap.
		if (n != null) {
			set((int)n.ToInt64(null), zen);
		}
	}

	public static char toZenkaku(char c)
	{
		if (isZenkaku(c) == 0) {
			// Shifts every half-width char by the same fixed offset, used on number strings: the
			// printable ASCII 0x21 to 0x7E lands on the full-width forms U+FF01 to U+FF5E.
			c = (char)(c + (0xFF01 - 0x0021));
		}
		return c;
	}

	/// <summary>
	/// char[] の変換を行います
	/// @param ca char[] 変換文字
	/// @return 全角に変換したchar
	/// </summary>
	public static char[] toZenkaku(char[] ca)
	{
		int x;

		for (x = 0;x < ca.Length;++x) {
			// Changes the given array in place and returns the same array.
			ca[x] = toZenkaku(ca[x]);
		}
		return ca;
	}

	public static char[] toZenkaku(String s)
	{
		return toZenkaku(s.ToCharArray());
	}
}
}
