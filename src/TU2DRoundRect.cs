namespace jp.sytelio.free.tugame {
/// <summary>
/// 角を丸くした四角を描く
/// </summary>
public class TU2DRoundRect : TU2DRect {
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public TU2DRoundRect(float x, float y, float width, float height, float aw, float ah) : base(x, y, width, height) {
	}
}
}
