using System;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame
{
/// <summary>
/// 数値を文字列化して描きます.
/// </summary>
public class TU2DNumber : TU2DShape
{
	private IConvertible m_n;
	public byte m_bZenkaku;
	public TU2DCharArray m_tuca;
	public TUFont m_tuf;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public TU2DNumber(IConvertible n, byte zen, TUFont tuf)
	{
		// m_n may be any IConvertible, but it is truncated to int when drawn.
		m_n = n;
		m_bZenkaku = zen;
		m_tuf = tuf;
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public TU2DNumber(int n)
	{
		m_n = n;
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public TU2DNumber(IConvertible n)
	{
		m_n = n;
	}

	/// <summary>
	/// 文字列を描く
	/// </summary>
	public override void draw()
	{
		// The base draw(x, y) already translated; m_x, m_y are added again here.
		getTU2DCharArray().draw(m_x, m_y);
	}

	/// <summary>
	/// 文字高さを返す
	/// </summary>
	public override float getHeight()
	{
		float f;

		if (m_tuf != null) {
			f = m_tuf.getHeight();
		}else{
			f = TUFont.s_o.getSize();
		}
		return f;
	}

	/// <summary>
	/// 文字幅を返す
	/// @return float TU2DCharArray.getWidth
	/// </summary>
	public override float getWidth()
	{
		return getTU2DCharArray().getWidth();
	}

	/// <summary>
	/// 値 0 の TU2DNumber を指定数持つリストを作成します
	/// </summary>
	public static List<TU2DNumber> createList(int size)
	{
		List<TU2DNumber> lta = new List<TU2DNumber>();
		// Adds size items; zero or negative gives an empty list.
		for (;;) {
			--size;
			if (size < 0) {
				break;
			}
			lta.Add(new TU2DNumber(0));
		}
		return lta;
	}

	/// <summary>
	/// 数値を設定した文字列を返す
	/// </summary>
	public TU2DCharArray getTU2DCharArray()
	{
		if (m_tuca == null) {
			// 32 chars leave room for a sign, ten digits and the terminator.
			m_tuca = new TU2DCharArray(32, m_tuf);
		}
		// The text is rebuilt from m_n on every call so value changes show.
		m_tuca.set(m_n, m_bZenkaku);
		m_tuca.set(m_color);
		return m_tuca;
	}

	/// <summary>
	/// 文字列で返す
	/// </summary>
	public string getString()
	{
		String s;

		if (m_bZenkaku != 0) {
			// Converts every char of ToString, including '-' or '.'.
			s = new string(TUCharArray.toZenkaku(m_n.ToString()));
		}else{
			s = m_n.ToString();
		}
		return s;
	}

	public void setZenkaku(byte zen)
	{
		m_bZenkaku = zen;
	}
}
}
