using System;
using System.Windows.Forms;

namespace jp.sytelio.free.tugame
{
    public class TUKey
    {
        /// <summary>
        /// Indexed by Keys value; the array length is the number of enum names, so key codes at or
        /// above that length are out of range.
        /// </summary>
        public static sbyte[] s_sbaKey = new sbyte[Enum.GetNames(typeof(Keys)).Length];

        public static void wmDown(int code)
        {
            s_sbaKey[code] = 1;
        }

        public static void wmUp(int code)
        {
            s_sbaKey[code] = 0;
        }
    }
}
