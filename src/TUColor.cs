namespace jp.sytelio.free.tugame
{
public class TUColor
{
	/// <summary>
	/// Stored signed, so opaque colours are negative; -1 is opaque white.
	/// </summary>
	private int m_argb;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="argb">int単色ARGB　Aα　Rred　Ggreen　Bblue</param>
	public TUColor(int argb)
	{
		m_argb = argb;
	}

	/// <summary>
	/// ARGBを返す
	/// </summary>
	/// <returns>単色ARGB　Aα　Rred　Ggreen　Bblue</returns>
	public int getARGB()
	{
		return m_argb;
	}
}
}
