/*
 * Holds a drawable's origin in m_x and m_y. setXY returns this so calls can chain, and subclasses
 * supply draw.
 */
namespace jp.sytelio.free.tugame {
public abstract class TU2DTransform : TU2DDraw {
	public float m_x;
	public float m_y;

	public abstract void draw(float x, float y);

	public TU2DTransform(float x, float y) {
		m_x = x;
		m_y = y;
	}

	public TU2DTransform() {
	}

	public TU2DTransform setXY(float x, float y) {
		m_x = x;
		m_y = y;
		return this;
	}
}
}
