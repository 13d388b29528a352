namespace jp.sytelio.free.tugame {
/// <summary>
/// 四角を描きます
/// </summary>
public class TU2DRect : TU2DShape {
	/**
	 * コンストラクタ
	 * @param x float 原点
	 * @param y float 原点
	 * @param width float 幅
	 * @param height float 高さ
	 */
	public TU2DRect(float x, float y, float width, float height) {
		m_shape = new TUShape(x, y, width, height);
	}

	/**
	 * コンストラクタ
	 * @param width float 幅
	 * @param height float 高さ
	 */
	public TU2DRect(float width, float height) {
		m_shape = new TUShape(0, 0, width, height);
	}

	/**
	 * コンストラクタ
	 */
	public TU2DRect() {
		m_shape = new TUShape();
	}

	public override void draw(float x, float y) {
		// m_color must be set; shapes built from a TUShape alone have none.
		TUGraphicsOGL.setColor((uint)m_color.getARGB());
		if (m_bFill != 0) {
			// The offset, the rect's own origin and m_x, m_y are all added together.
			TUGraphicsOGL.fillRect(x + getX(), y + getY(), getWidth(), getHeight());
		} else {
			// The outline is drawn inside the bounds using m_fStroke.
			TUGraphicsOGL.drawRect(x + getX(), y + getY(), getWidth(), getHeight(), m_fStroke);
		}
	}
}
}
