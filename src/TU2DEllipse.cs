namespace jp.sytelio.free.tugame {
public class TU2DEllipse : TU2DShape {
	/// <summary>
	/// The ellipse fills the box x, y, width, height.
	/// </summary>
	public TU2DEllipse(float x, float y, float width, float height) {
		m_shape = new TUShape(x, y, width, height);
	}

	public override void draw(float x, float y) {
		TUGraphicsOGL.setColor((uint)m_color.getARGB());
		// Filled it is a whole pie; else the outline is drawn inside the box, m_fStroke wide.
		TUGraphicsOGL.fillArc(x + getX(), y + getY(), getWidth(), getHeight(), 0, 360, (m_bFill != 0) ? 0 : m_fStroke);
	}
}
}
