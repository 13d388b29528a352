/*
 * Base window that forwards Windows Forms events. Load and resize go to the TUPanelListener in
 * m_tupl, which must be set before the window loads or resizes. Key events go to empty virtual
 * handlers that subclasses override. It also reports the client size in pixels and sets bitmaps'
 * DPI from the window's own Graphics.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace jp.sytelio.free.tugame
{
    public class TUPanelWF : Form
    {
        protected TUPanelListener m_tupl;
        public static byte s_bClientSize;

        // グラフィックス取得インスタンス
        public Graphics m_g;

        public void clearResolution(Bitmap bmp)
        {
            // The Graphics is created on first use and kept for later calls.
            if (m_g == null) {
                m_g = CreateGraphics();
            }

            // Gives the bitmap the screen's DPI in place of the one stored with the image.
            bmp.SetResolution(m_g.DpiX, m_g.DpiY);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            wmKeyDown(e.KeyCode);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            wmKeyUp(e.KeyCode);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_tupl.wmLoad();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // ちらつき防止
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            m_tupl.wmSize();
            // Queues a repaint so the frame is redrawn at the new size.
            Invalidate();
        }

        public virtual void wmKeyDown(Keys key)
        {
        }

        public virtual void wmKeyUp(Keys key)
        {
        }

        public int getHeightp()
        {
            int ret = ClientSize.Height;

            return ret;
        }

        public int getWidthp()
        {
            int ret = ClientSize.Width;

            return ret;
        }

        // Form.ClientSizeを再定義しているので名前を変えた
        public void setClientSize(int width, int height)
        {
            // A static flag shared by all windows: after any explicit size, setClientSizeFirst
            // does nothing.
            s_bClientSize = 1;
            Size lSize = new Size(width, height);
            ClientSize = lSize;
        }

        public void setClientSizeFirst(int width, int height)
        {
            // The size is applied only if no setClientSize call has happened yet, so a size set
            // earlier takes precedence.
            if (s_bClientSize == 0) {
                setClientSize(width, height);
            }
        }

        public void setDesktopLocation(int x, int y)
        {
            Point ltMove = new Point(x, y);

            DesktopLocation = ltMove;
        }
    }
}
