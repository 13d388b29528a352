namespace jp.sytelio.free.tugame {
	/// <summary>
	/// A drawable shape with colour, fill and stroke; position is m_x, m_y added to the shape's own
	/// origin.
	/// </summary>
	public class TU2DShape : TU2DTransform, TU2DDraw, TU2DSize {
		public byte m_bEnable = 1;
		protected TUColor m_color;
		protected byte m_bFill;
		protected TUShape m_shape;
		protected float m_fStroke = 1;

		/// <summary>
		/// コンストラクタ(文字列)
		/// </summary>
		public TU2DShape(string x, string y) {
			m_bEnable = 1;
			m_fStroke = 1;
			m_x = System.Convert.ToSingle(x.Trim());
			m_y = System.Convert.ToSingle(y.Trim());
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="s">TUShape 形状</param>
		public TU2DShape(TUShape s) {
			// This constructor leaves m_color null, so drawing a rectangle built this way throws.
			m_shape = s;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="x">float 原点</param>
		/// <param name="y">float 原点</param>
		public TU2DShape(float x, float y) {
			m_x = x;
			m_y = y;
			// -1 is opaque white.
			m_color = new TUColor(-1);
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TU2DShape() {
			m_color = new TUColor(-1);
		}

		/// <summary>
		/// 指定位置へ移動して描く
		/// </summary>
		public override void draw(float x, float y) {
			// Translates, draws, then translates back so the matrix ends where it began.
			OGL.glTranslatef(x, y, 0);
			draw();
			OGL.glTranslatef(-x, -y, 0);
		}

		/// <summary>
		/// 描く処理
		/// </summary>
		public virtual void draw() {
		}

		/// <summary>
		/// 高さを返します。
		/// @return float 高さ
		/// </summary>
		public virtual float getHeight() {
			float f;
			if (m_shape == null) {
				f = 0;
			} else {
				f = m_shape.getHeight();
			}
			return f;
		}

		/// <summary>
		/// 幅を返します。
		/// @return float 幅
		/// </summary>
		public virtual float getWidth() {
			float f;

			if (m_shape == null) {
				f = 0;
			} else {
				f = m_shape.getWidth();
			}
			return f;
		}

		/// <summary>
		/// X 参照情報を返します。
		/// @return float
		/// </summary>
		public float getX() {
			// Throws when m_shape is null, unlike getWidth and getHeight which return 0.
			return m_shape.getX() + m_x;
		}

		/// <summary>
		/// Y 参照情報を返します。
		/// @return float
		/// </summary>
		public float getY() {
			return m_shape.getY() + m_y;
		}

		/// <summary>
		/// 色を設定します。
		/// @return this
		/// </summary>
		public TU2DShape set(TUColor tuc) {
			return setColor(tuc.getARGB());
		}

		/// <summary>
		/// 色を設定します。
		/// @param argb int ARGB の色です
		/// @return this
		/// </summary>
		public TU2DShape setColor(int argb) {
			m_color = new TUColor(argb);
			return this;
		}

		/// <summary>
		/// 塗りつぶしを設定します。
		/// </summary>
		public TU2DShape setFill(byte fill) {
			m_bFill = fill;
			return this;
		}

		/// <summary>
		/// 境界線の幅を設定します。
		/// @param width float 境界線の幅
		/// @return this
		/// </summary>
		public TU2DShape setStroke(float width) {
			m_fStroke = width;
			return this;
		}
	}
}
