/*
 * Holds only a position in m_x and m_y, with no drawing code.
 */
namespace jp.sytelio.free.tugame {
public class TUSprite {
	public float m_x;
	public float m_y;

	public TUSprite() {
	}
}
}
