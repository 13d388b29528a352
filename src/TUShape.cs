namespace jp.sytelio.free.tugame {
/// <summary>
/// Plain rectangle of origin and size; the parameterless constructor leaves all four values at 0.
/// </summary>
public class TUShape {
	private float m_fX;
	private float m_fY;
	private float m_fWidth;
	private float m_fHeight;

	/**
	 * コンストラクタ
	 * @param x float 原点
	 * @param y float 原点
	 * @param width float 幅
	 * @param height float 高さ
	 */
	public TUShape(float x, float y, float width, float height) {
		m_fX = x;
		m_fY = y;
		m_fWidth = width;
		m_fHeight = height;
	}

	/**
	 * コンストラクタ
	 */
	public TUShape() {
	}

	/**
	 * 高さを返します。
	 * @return float 高さ
	 */
	public float getHeight() {
		return m_fHeight;
	}

	/**
	 * 幅を返します。
	 * @return float 幅
	 */
	public float getWidth() {
		return m_fWidth;
	}

	/**
	 * X 参照情報を返します。
	 * @return float X 参照情報
	 */
	public float getX() {
		return m_fX;
	}

	/**
	 * Y 参照情報を返します。
	 * @return float Y 参照情報
	 */
	public float getY() {
		return m_fY;
	}
}
}
