namespace jp.sytelio.free.tugame {
public class TU2DEllipse : TU2DShape {
	/// <summary>
	/// Arguments are ignored; nothing is drawn by this class.
	/// </summary>
	public TU2DEllipse(float x, float y, float width, float height) {
	}
}
}
