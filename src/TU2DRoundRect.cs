namespace jp.sytelio.free.tugame {
/// <summary>
/// 角を丸くした四角を描く
/// </summary>
public class TU2DRoundRect : TU2DRect {
	/// <summary>
	/// 角の弧の幅と高さ
	/// </summary>
	protected float m_fArcWidth;
	protected float m_fArcHeight;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public TU2DRoundRect(float x, float y, float width, float height, float aw, float ah) : base(x, y, width, height) {
		m_fArcWidth = aw;
		m_fArcHeight = ah;
	}

	public override void draw(float x, float y) {
		TUGraphicsOGL.setColor((uint)m_color.getARGB());
		// Filled it is the whole rounded box; else the outline is drawn inside it, m_fStroke wide.
		TUGraphicsOGL.fillRoundRect(x + getX(), y + getY(), getWidth(), getHeight(), m_fArcWidth, m_fArcHeight, (m_bFill != 0) ? 0 : m_fStroke);
	}
}
}
