using System;
using System.Windows.Forms;

namespace jp.sytelio.free.tugame
{
    public class TUKey
    {
        /// <summary>
        /// Indexed by Keys value; every key code a key event gives is below 256.
        /// </summary>
        public static sbyte[] s_sbaKey = new sbyte[256];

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
