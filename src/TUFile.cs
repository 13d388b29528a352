using System.Collections.Generic;
using System.IO;
using System.Text;

namespace jp.sytelio.free.tugame
{
/// <summary>
/// ファイルを扱う
/// </summary>
public class TUFile
{
	/// <summary>
	/// テキストファイルを Shift_JIS で全行読込み
	/// </summary>
	/// <param name="filename">ファイル名 カレントディレクトリ相対指定</param>
	/// <returns>読込んだ行の配列</returns>
	public static string[] readAllLines(string filename)
	{
		// Shift_JIS is fixed here, so files in UTF-8 or another encoding load without error but
		// with wrong characters.
		return File.ReadAllLines(filename, Encoding.GetEncoding("shift_jis"));
	}

	/// <summary>
	/// テキストファイル読込み
	/// </summary>
	/// <param name="filename">ファイル名 カレントディレクトリ相対指定</param>
	/// <returns>Listインターフェース List&lt;string&gt; 読込んだ行</returns>
	public static List<string> readString(string filename)
	{
		// Each call rereads the whole file; the list is a fresh copy the caller owns.
		return new List<string>(readAllLines(filename));
	}
}

}
