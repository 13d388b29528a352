/*
 * Static facade over the single window held in s_tupwf, which must be assigned before any method
 * here runs. It forwards size queries, repaint requests, window placement and bitmap DPI changes
 * to that window, and it loads bitmaps from the program's base directory. The constructor records
 * the latest instance in s_o, and the key handlers are empty virtuals for subclasses to override.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace jp.sytelio.free.tugame
{
    public class TUGameWF
    {
        public static TUGameWF s_o;

        public static TUPanelWF s_tupwf;

        public TUGameWF()
        {
            s_o = this;
        }

        public virtual void wmKeyDown(Keys code)
        {
        }

        public virtual void wmKeyUp(Keys code)
        {
        }

        public static void clearResolution(Bitmap bmp)
        {
            Console.WriteLine("TUGameWF#clearResolution");
            s_tupwf.clearResolution(bmp);
        }

        public int getHeightp()
        {
            int ret;

            ret = s_tupwf.getHeightp();

            return ret;
        }

        public int getWidthp()
        {
            int ret;

            ret = s_tupwf.getWidthp();

            return ret;
        }

        // resolution : 画像の解像度に合わせスケールするか？
        public static Bitmap readBMP(String fname, bool cr)
        {
            Console.WriteLine("TUGameWF#readBMP ST " + fname + " " + cr);
            Bitmap bmp = readBMP(fname);
if (cr) {
            clearResolution(bmp);
}

            return bmp;
        }

        public static Bitmap readBMP(String fname)
        {
            // The file name is appended to the application base directory, so it must be relative
            // to the executable's folder.
            Bitmap bmp = new Bitmap(AppDomain.CurrentDomain.BaseDirectory + fname);

            return bmp;
        }

        public void repaint()
        {
            // Invalidate only queues a repaint; the drawing itself happens later in the panel's
            // OnPaint.
            s_tupwf.Invalidate();
        }

        public static void setDesktopLocation(int x, int y)
        {
            s_tupwf.setDesktopLocation(x, y);
        }
    }
}
