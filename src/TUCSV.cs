using System;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame
{
/// <summary>
/// Holds a CSV file as a jagged array of rows; rows may have different column counts and there is
/// no quoting, so a comma inside a field always splits it.
/// </summary>
public class TUCSV
{
	private string[][] m_saa;

	/// <summary>
	/// コンストラクタ データ読込み
	/// </summary>
	/// <param name="filename">ファイル名</param>
	public TUCSV(String filename)
	{
		m_saa = TUCSV.split(TUFile.readString(filename));
	}

	/// <summary>
	/// 各行をカンマで分割する
	/// </summary>
	/// <param name="sv">Listインターフェース属性 String CSVデータ</param>
	public static string[][] split(List<string> sv)
	{
		int x;
		string[][] saa = new string[sv.Count][];
		for (x = 0;x < sv.Count;++x) {
			// An empty line becomes a one-element array holding an empty string, not an empty row.
			saa[x] = sv[x].Split(',');
		}
		return saa;
	}

	/// <summary>
	/// 行の列数を返す
	/// </summary>
	/// <param name="row">int 行項目の指定 省略可 省略時 0行目</param>
	/// <returns>int 指定行の列の要素数</returns>
	public int column(int row)
	{
		return m_saa[row].Length;
	}

	/// <summary>
	/// 0行目の列数を返す
	/// </summary>
	/// <returns>int 0行目の列の要素数</returns>
	public int column()
	{
		return column(0);
	}

	public string get(int row, int clm)
	{
		return m_saa[row][clm];
	}

	/// <summary>
	/// データを返す
	/// </summary>
	/// <param name="row">int行項目</param>
	/// <returns>Stringデータ</returns>
	public string[] get(int row)
	{
		return m_saa[row];
	}

	public sbyte getSByte(int row, int clm)
	{
		// Parses in base 10 after trimming; values outside -128 to 127 or empty fields throw.
		return Convert.ToSByte(getTrim(row, clm), 10);
	}

	public string getTrim(int row, int clm)
	{
		return get(row, clm).Trim();
	}

	/**
	 * 指定行の列のデータを bool に変換して返します。
	 * @param row 行番号
	 * @param clm 列番号
	 * @return 文字を bool に変換して返します。
	 */
	public byte parseBool(int row, int clm)
	{
		String s = getTrim(row, clm);
		// Only an empty field or exactly "0" gives 0; "false", "00" or " 0 " after trimming to
		// "00" all give 1.
		return (byte)((s.Length > 0) && !(s.Equals("0")) ? 1 : 0);
	}

	/**
	 * 指定行の列のデータを int に変換して返します。
	 * @param row 行番号
	 * @param clm 列番号
	 * @return 文字を int に変換して返します。
	 */
	public int parseInt(int row, int clm)
	{
		String s = getTrim(row, clm);

		// Only the lowercase "0x" prefix selects hex; "0X1F" reaches the base-10 parse and throws.
		return s.StartsWith("0x") ? Convert.ToInt32(s.Substring(2), 16) : Convert.ToInt32(s, 10);
	}

	/**
	 * 全体の大きさを返します。
	 */
	public int size()
	{
		// Assumes every row has as many columns as row 0; for ragged data this is not the element
		// count.
		return row() * column();
	}

	/**
	 * 各要素を bool に変換した2次元配列を返します。
	 * @return bool [][] が格納されたオブジェクト。
	 */
	public byte[][] toJagBool()
	{
		int x, y;
		// Each row gets its own length, so ragged rows are kept as they are.
		byte[][] dst = new byte[row()][];

		for (x = 0;x < row();++x) {
			dst[x] = new byte[column(x)];
			for (y = 0;y < column(x);++y) {
				dst[x][y] = parseBool(x, y);
			}
		}
		return dst;
	}

	/**
	 * Listインターフェースで返します。
	 * @return List<List<SByte>> List 格納されたオブジェクト。
	 */
	public List<List<sbyte>> toListSByte()
	{
		int x, y;
		List<sbyte> ls;
		List<List<sbyte>> dst = new List<List<sbyte>>();
		for (x = 0;x < row();++x) {
			ls = new List<sbyte>();
			for (y = 0;y < column(x);++y) {
				ls.Add(getSByte(x, y));
			}
			dst.Add(ls);
		}
		return dst;
	}

	/**
	 * 行の数を返します。
	 * @return 行の数。
	 */
	public int row()
	{
		return m_saa.Length;
	}
}
}
