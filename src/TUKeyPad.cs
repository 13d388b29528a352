/*
 * Reads the key-state table kept by TUKey as a game pad. A is Z or Enter, B is Escape or X, and
 * the four arrow keys combine into one of eight directions. Each call samples the table at that
 * moment, so results follow whatever key events have arrived so far.
 */
using System;
using System.Windows.Forms;

namespace jp.sytelio.free.tugame
{
    public class TUKeyPad : TUKey
    {
        public static sbyte getA()
        {
            // The two entries are combined with Math.Max, so the result is the larger of the Z and
            // Enter states.
            sbyte ret = (sbyte)Math.Max(s_sbaKey[(int)Keys.Z], s_sbaKey[(int)Keys.Enter]);

            return ret;
        }

        /// <summary>
        /// The arrow keys form a 4-bit mask: right 1, up 2, left 4, down 8. The table maps right to
        /// 0 and counts counterclockwise in 45° steps up to 7 for down-right, with -1 meaning no
        /// direction. Opposite keys cancel: right, up and down (0x0B) give 0, and all four give -1.
        /// </summary>
        public static int getAngle8()
        {
            int bits = 0;

            int[] i8_angle = new int[16];
            i8_angle[0x00]=-1;  // --
            i8_angle[0x01]=0;  // ->
            i8_angle[0x02]=2;  // ^
            i8_angle[0x03]=1;  // -/

            i8_angle[0x04]=4;  // <-
            i8_angle[0x05]=-1; // <>
            i8_angle[0x06]=3;  // ^\
            i8_angle[0x07]=2;  // ^/

            i8_angle[0x08]=6;  // v
            i8_angle[0x09]=7;  // v/
            i8_angle[0x0A]=-1; // v^
            i8_angle[0x0b]=0;  // v/->

            i8_angle[0x0C]=5;  // v\
            i8_angle[0x0D]=6;  // v\->
            i8_angle[0x0E]=4;  // <-v\ 
            i8_angle[0x0F]=-1; // <>

            if (isRight()) {
                bits |= 1;  // 右
            }
            if (isUp()) {
                bits |= 2;  // 上
            }
            if (isLeft()) {
                bits |= 4;  // 左
            }
            if (isDown()) {
                bits |= 8;  // 下
            }
            int ret = i8_angle[bits];

            return ret;
        }

        public static byte isA()
        {
            byte ret;

            // Any positive state counts as held, for either key.
            if (s_sbaKey[(int)Keys.Enter] <= 0 && s_sbaKey[(int)Keys.Z] <= 0) {
                ret = 0;
            } else {
                ret = 1;
            }

            return ret;
        }

        public static byte isB()
        {
            byte ret;

            if (s_sbaKey[(int)Keys.Escape] <= 0 && s_sbaKey[(int)Keys.X] <= 0) {
                ret = 0;
            } else {
                ret = 1;
            }

            return ret;
        }

        public static bool isRight()
        {
            bool ret = s_sbaKey[(int)Keys.Right] > 0;

            return ret;
        }

        public static bool isLeft()
        {
            bool ret = s_sbaKey[(int)Keys.Left] > 0;

            return ret;
        }

        public static bool isDown()
        {
            bool ret = s_sbaKey[(int)Keys.Down] > 0;

            return ret;
        }

        public static bool isUp()
        {
            bool ret = s_sbaKey[(int)Keys.Up] > 0;

            return ret;
        }
    }
}
