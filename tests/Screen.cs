using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using jp.sytelio.free.tugame;

// Games share one UI thread's worth of static state, so they run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TUGameTests
{
    /// <summary>
    /// Reads back the frame being painted and closes the game window.
    /// </summary>
    static class Screen
    {
        [DllImport("libGL.so.1")]
        static extern void glReadPixels(int x, int y, int width, int height, uint format, uint type, byte[] pixels);

        /// <summary>
        /// The colour at window pixel x, y (y down) of the frame being painted, as 0xRRGGBB.
        /// </summary>
        public static int rgb(int x, int y)
        {
            byte[] b = new byte[4];
            glReadPixels(x, TUGameWF.s_tupwf.ClientSize.Height - 1 - y, 1, 1, 0x80E1, 0x1401, b);
            return b[2] << 16 | b[1] << 8 | b[0];
        }

        /// <summary>
        /// Closes the game window once the current event has finished, so its constructor returns.
        /// </summary>
        public static void close()
        {
            TUGameWF.s_tupwf.BeginInvoke((Action)TUGameWF.s_tupwf.Close);
        }

        /// <summary>
        /// Closes the window after ms, for a test that waits on the game's own events.
        /// </summary>
        public static void closeAfter(int ms)
        {
            Timer t = new Timer();
            t.Interval = ms;
            t.Tick += (s, e) => { t.Stop(); close(); };
            t.Start();
        }

        /// <summary>
        /// Opens a 320x240 game on a 0x102030 background whose first paint draws the windows,
        /// then runs draw and closes.
        /// </summary>
        public static void paint(Action draw)
        {
            PaintGame.s_draw = draw;
            reset();
            new PaintGame();
        }

        class PaintGame : TUGame
        {
            public static Action s_draw;

            public override void wmCreate()
            {
                setClientSize(320, 240);
            }

            public override void wmLoad()
            {
                setBackground(0x102030);
            }

            public override void wmPaint()
            {
                base.wmPaint();
                s_draw();
                close();
            }
        }

        /// <summary>
        /// Presses and releases a key as the window passes it on.
        /// </summary>
        public static void press(Keys key)
        {
            TUGameWF.s_tupwf.wmKeyDown(key);
            TUGameWF.s_tupwf.wmKeyUp(key);
        }

        /// <summary>
        /// Forgets the windows of the games before.
        /// </summary>
        public static void reset()
        {
            TUGame.s_tuwm = new TUWindowMgr<ITUWindow>();
        }
    }
}
