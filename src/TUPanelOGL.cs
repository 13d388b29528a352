/*
 * A window that draws each frame with OpenGL. Construction creates a rendering context for the
 * window handle. Each paint makes that context current on the paint device context, sets the
 * viewport and a top-left-origin orthographic projection, and clears if a colour was set. It then
 * turns on alpha blending and texture replace, lets the listener's wmPaint draw, and finally
 * flushes, swaps buffers and releases the context. The logical drawing size is either the client
 * size in pixels or a size given through setOrtho, optionally adjusted to the window's shape; it
 * lives in static fields shared by all panels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace jp.sytelio.free.tugame
{
    public class TUPanelOGL : TUPanelWF
    {
        private const uint GL_TEXTURE_ENV = 0x2300;
        private const uint GL_TEXTURE_ENV_MODE = 0x2200;
        private const uint GL_REPLACE = 0x1E01;
        private const uint GL_MODELVIEW = 0x1700;
        private const uint GL_PROJECTION = 0x1701;
        private const uint GL_BLEND = 0x0BE2;
        private const uint GL_SRC_ALPHA = 0x0302;
        private const uint GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        private const uint GL_COLOR_BUFFER_BIT = 0x4000;

        [DllImport("opengl32.dll")]
        private static extern int wglMakeCurrent(IntPtr hdc, IntPtr hglrc);

        [DllImport("opengl32.dll")]
        private static extern void glViewport(int x, int y, int width, int height);

        [DllImport("opengl32.dll")]
        private static extern void glTexEnvf(uint target, uint pname, float param);

        [DllImport("opengl32.dll")]
        private static extern void glMatrixMode(uint mode);

        [DllImport("opengl32.dll")]
        private static extern void glEnable(uint cap);

        [DllImport("opengl32.dll")]
        private static extern void glBlendFunc(uint sfactor, uint dfactor);

        [DllImport("opengl32.dll")]
        private static extern void glFlush();

        [DllImport("opengl32.dll")]
        private static extern void glClearColor(float red, float green, float blue, float alpha);

        [DllImport("opengl32.dll")]
        private static extern void glClear(uint mask);

        [DllImport("opengl32.dll")]
        private static extern void glLoadIdentity();

        [DllImport("opengl32.dll")]
        private static extern void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar);

        [DllImport("gdi32.dll")]
        private static extern int SwapBuffers(IntPtr hdc);

        public static TUPanelOGL s_o;

        // OpenGLコンテキスト
        public IntPtr m_hGLRC;

        /// <summary>
        /// m_uiClear holds the ARGB clear colour, and m_glbClear holds the glClear mask, which
        /// stays zero until setClear is called.
        /// </summary>
        protected uint m_uiClear;
        protected uint m_glbClear;

        // OpenGL平行投影カメラ制御
        protected static float s_fOrthoW;
        protected static float s_fOrthoH;
        protected static float s_fHeightf;
        protected static float s_fWidthf;
        /// <summary>
        /// A non-zero value makes getOrthoW and getOrthoH stretch the requested size to fit the
        /// window's shape.
        /// </summary>
        protected static byte s_bAspectRatio;

        public TUPanelOGL(TUPanelListener tupl, int width, int height)
        {
            // If init or setClientSize throws, lbDispose is still false, so the finally block
            // disposes the form before the exception propagates. On success nothing is disposed.
            bool lbDispose = false;
            try {
                init(tupl);
                setClientSize(width, height);
                lbDispose = true;
            }
            finally {
                if (!lbDispose) {
                    base.Dispose(true);
                }
            }
        }

        public TUPanelOGL(TUPanelListener tupl)
        {
            bool lbDispose = false;
            try {
                init(tupl);
                lbDispose = true;
            }
            finally {
                if (!lbDispose) {
                    base.Dispose(true);
                }
            }
        }

        private void init(TUPanelListener tupl)
        {
            if (s_o == null) {
                s_o = this;
            }
            m_tupl = tupl;
            // Reading Handle makes Windows Forms create the window, so the context can already be
            // made during construction.
            m_hGLRC = TUGraphicsOGL.createContextHWnd(Handle);
        }

        override protected void OnPaint(PaintEventArgs e)
        {
            IntPtr lHDC = e.Graphics.GetHdc();

            // OpenGL描画の開始
            wglMakeCurrent(lHDC, m_hGLRC);

            Size lSize = ClientSize;
            glViewport(0, 0, lSize.Width, lSize.Height);

            clear();

            ortho();

            // GL_REPLACE makes textured quads show texture colours unchanged, ignoring the current
            // colour.
            glTexEnvf(
                GL_TEXTURE_ENV,
                GL_TEXTURE_ENV_MODE,
                GL_REPLACE);
            glMatrixMode(GL_MODELVIEW);
            // ブレンディングの有効化
            glEnable(GL_BLEND);
            // Standard alpha blending, so a texture's alpha channel controls its transparency.
            glBlendFunc(GL_SRC_ALPHA, GL_ONE_MINUS_SRC_ALPHA);

            m_tupl.wmPaint();

            glFlush();
            SwapBuffers(lHDC);
            wglMakeCurrent(lHDC, IntPtr.Zero);
            e.Graphics.ReleaseHdc(lHDC);
            // OpenGL描画の終了
        }

        // 画像を描画する前に、全体を指定した色で塗りつぶす
        protected void clear()
        {
            // Until setClear has been called, the buffer is not cleared before wmPaint draws.
            if (m_glbClear != 0) {
                // The channel indices 2, 1, 0 and 3 are passed in red, green, blue, alpha order.
                glClearColor(
                    TUGraphicsOGL.toFloat(m_uiClear, 2),
                    TUGraphicsOGL.toFloat(m_uiClear, 1), 
                    TUGraphicsOGL.toFloat(m_uiClear, 0), 
                    TUGraphicsOGL.toFloat(m_uiClear, 3));
                glClear(m_glbClear);
            }
        }

        public void setClear(uint argb)
        {
            m_uiClear = argb;
            m_glbClear = GL_COLOR_BUFFER_BIT;
        }

        public static float getHeightf()
        {
            float ret = s_fHeightf;

            return ret;
        }

        public static float getWidthf()
        {
            float ret = s_fWidthf;

            return ret;
        }

        public float getOrthoH()
        {
            float ret;

            // With aspect matching on, this compares logical units per pixel on each axis, keeps
            // the larger rate, and stretches the other axis so the whole requested area stays
            // visible. For a 640×480 request in an 800×480 client, height gives 1 and width gives
            // 0.8. Height therefore stays 480, while getOrthoW widens to 800.
            if (s_bAspectRatio == 0) {
                ret = s_fOrthoH;
            } else {
                float lcy;
                float lc;
                lcy = s_fOrthoH / getHeightp();
                lc  = s_fOrthoW / getWidthp();
                if (lcy >= lc) {
                    ret = s_fOrthoH;
                } else {
                    ret = getHeightp() * lc;
                }
            }

            return ret;
        }

        public float getOrthoW()
        {
            float ret;

            // Mirror of getOrthoH: keeps the requested width unless height needs more units per
            // pixel, in which case it scales the client width by that rate.
            if (s_bAspectRatio == 0) {
                ret = s_fOrthoW;
            } else {
                float lcy;
                float lc;
                lcy = s_fOrthoH / getHeightp();
                lc  = s_fOrthoW / getWidthp();
                if (lcy <= lc) {
                    ret = s_fOrthoW;
                } else {
                    ret = getWidthp() * lcy;
                }
            }

            return ret;
        }
 
        // コーディネイトをアスペクト比をゲーム設定と一致させる
        public static void setAspectRatio(byte b)
        {
            s_bAspectRatio = b;
        }

        // 2D描画用 ローカル座標をピクセル座標にする
        public void ortho()
        {
            // クライアント領域全体を使う
            if (s_fOrthoW == 0) {
                s_fWidthf = ClientSize.Width;
            } else {
                s_fWidthf = getOrthoW();
            }
            if (s_fOrthoH == 0) {
                s_fHeightf = ClientSize.Height;
            } else {
                s_fHeightf = getOrthoH();
            }

            glMatrixMode(GL_PROJECTION);
            glLoadIdentity();
            // Passing top 0 and bottom height puts the origin at the top-left with y growing
            // downward, matching window coordinates.
            glOrtho(0, s_fWidthf, s_fHeightf, 0, -32768, 32767);
        }

        public static void ortho3D()
        {
            glMatrixMode(GL_PROJECTION);
            glLoadIdentity();
            // Centres the origin with y pointing up, using the size computed by the last ortho
            // call.
            glOrtho(-s_fWidthf/2, s_fWidthf/2, -s_fHeightf/2, s_fHeightf/2, -32768, 32767);
        }

        public static void setOrtho(float width, float height)
        {
            s_fOrthoW = width;
            s_fOrthoH = height;
            // Seeds the current size only while it is still zero, so getWidthf and getHeightf have
            // a value before the first paint. After that, the new size takes effect at the next
            // ortho.
            if (s_fHeightf == 0) {
                s_fHeightf = height;
            }
            if (s_fWidthf == 0) {
                s_fWidthf = width;
            }
        }
    }
}
