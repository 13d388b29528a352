namespace jp.sytelio.free.tugame
{
/// <summary>
/// 文字列を描きます
/// </summary>
public class TU2DCharArray : TUCharArray, TU2DDraw
{
	private TUColor m_color = new TUColor(-1);
	private TUFont m_tuf;
	public float m_fNumSize;
	public float m_fNumWidth;

	/// <summary>
	/// コンストラクタ 文字 フォント
	/// </summary>
	public TU2DCharArray(char[] ca, TUFont tuf)
		: base(ca)
	{
		set(tuf);
	}

	/// <summary>
	/// コンストラクタ 文字 数値 (サイズ)
	/// src文字
	/// </summary>
	public TU2DCharArray(char[] ca, float font)
		: base(ca)
	{
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public TU2DCharArray(char[] ca)
		: base(ca)
	{
	}

	/// <summary>
	/// コンストラクタ
	/// 数字のサイズと幅を指定します
	/// </summary>
	public TU2DCharArray(int size, float font, float numsize, float numwidth) :
		base(size)
	{
		m_fNumSize = numsize;
		m_fNumWidth = numwidth;
	}

	public TU2DCharArray(int size, TUFont tuf) :
		base(size)
	{
		set(tuf);
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public TU2DCharArray(int size) :
		base(size)
	{
	}

	public virtual void draw(float x, float y)
	{
		if (m_tuf != null) {
			// Makes this font the global default, so it stays in effect after drawing.
			m_tuf.setFont();
		}

		int c;

		for (c = 0;(c < length()) && (m_ca[c] != 0);++c) {
			// Each character advances by its own width: half for half-width ones.
			x = x + TUFont.draw(m_ca[c], m_color
					, x
					, y
					, getWidth(c));
		}
	}

	/// <summary>
	/// 半角は半分の幅で描く
	/// </summary>
	public override float getWidth(int off)
	{
		float f;

		if (m_tuf == null) {
			f = base.getWidth(off);
		}else{
			f = getWidth(off, m_tuf.getWidth());
		}
		return f;
	}

	/// <summary>
	/// 半角は表示する数が小さくなります。
	/// getLength() は半角を 1/2 文字として数えています
	///</summary>
	public override float getWidth()
	{
		float f;

		if (m_tuf == null) {
			f = base.getWidth();
		}else{
			// Half of the font width per length unit, the same rule as the base using this font.
			f = getLength() * m_tuf.getWidth() / 2;
		}
		return f;
	}

	/// <summary>
	/// フォントを設定する
	/// </summary>
	public void set(TUFont tuf)
	{
		m_tuf = tuf;
	}

	/// <summary>
	/// 色を設定する
	/// </summary>
	public void set(TUColor c)
	{
		m_color = c;
	}
}
}
