using System;
using System.Drawing;

namespace jp.sytelio.free.tugame
{
    /// <summary>
    /// Holds either a bitmap or a shape with a colour to draw in place of one.
    /// </summary>
    public class TUImage : TU2DDraw
    {
        private const uint GL_TEXTURE_2D = 0x0DE1;
        private const int GL_RGBA = 0x1908;
        private const uint GL_BGRA_EXT = 0x80E1;
        private const uint GL_UNSIGNED_BYTE = 0x1401;
        private const uint GL_TEXTURE_WRAP_S = 0x2802;
        private const uint GL_TEXTURE_WRAP_T = 0x2803;
        private const uint GL_CLAMP_TO_EDGE = 0x812F;

        public TUColor m_tuc;
        public TU2DShape m_tu2ds;

        public Bitmap m_bmp;

        // Bmpを受け取り TUImageオブジェクト生成
        public TUImage(Bitmap bmp)
        {
            m_bmp = bmp;
        }

        /// <summary>
        /// Loads from file and sets the bitmap to screen DPI.
        /// </summary>
        public TUImage(String fname)
        {
            m_bmp = TUGameWF.readBMP(fname, true);
        }

        public TUImage(TU2DShape tu2ds)
        {
            m_tu2ds = tu2ds;
        }

        public TUImage()
        {
        }

        /// <summary>
        /// A bitmap is drawn at its pixel size as a texture, keeping its transparency; a shape is
        /// drawn in this image's colour, or in its own when none is set.
        /// </summary>
        public unsafe void draw(float x, float y)
        {
            if (m_bmp != null) {
                // copyData gives bytes B, G, R, A per pixel, top row first, so t 0 is the top edge.
                byte[] data = TUGraphicsOGL.copyData(m_bmp);
                float* tex = stackalloc float[] { 0, 1, 0, 0, 1, 0, 1, 1 };
                fixed (byte* p = data) {
                    OGL.glTexImage2D(GL_TEXTURE_2D, 0, GL_RGBA, getWidth(), getHeight(), 0, GL_BGRA_EXT, GL_UNSIGNED_BYTE, p);
                }
                // Clamped, a scaled image's edges don't blend in the opposite edge.
                OGL.glTexParameterf(GL_TEXTURE_2D, GL_TEXTURE_WRAP_S, GL_CLAMP_TO_EDGE);
                OGL.glTexParameterf(GL_TEXTURE_2D, GL_TEXTURE_WRAP_T, GL_CLAMP_TO_EDGE);
                OGL.glEnable(GL_TEXTURE_2D);
                TUGraphicsOGL.fillRect(x, y, getWidth(), getHeight(), tex);
                OGL.glDisable(GL_TEXTURE_2D);
            } else if (m_tu2ds != null) {
                if (m_tuc != null) {
                    m_tu2ds.set(m_tuc);
                }
                m_tu2ds.draw(x, y);
            }
        }

        public static TUImage[] create(String[] fname)
        {
            int n = fname.Length;
            TUImage[] tuia = new TUImage[n];
            for (int i = 0; i < n; i++) {
                tuia[i] = new TUImage(fname[i]);
            }

            return tuia;
        }

        // ビットマップから部分ビットマップオブジェクトを生成
        public static Bitmap getSubimage(Bitmap bmp, int x, int y, int w, int h)
        {
            Bitmap subBmp;
            Rectangle rect = new Rectangle(x, y, w, h);
            // Copies the rectangle into a new bitmap of the same pixel format; the rectangle must
            // lie inside the source.
            subBmp = bmp.Clone(rect, bmp.PixelFormat);

            return subBmp;
        }

        public TUImage getSubimage(int x, int y, int w, int h)
        {
            TUImage tui;
            tui = new TUImage(getSubimage(m_bmp, x, y, w, h));

            return tui;
        }

        public int getHeight()
        {
            int ret = m_bmp.Height;

            return ret;
        }

        public int getWidth()
        {
            int ret = m_bmp.Width;

            return ret;
        }


        // TU2DShape と TUColorを設定
        public void set(TU2DShape tu2ds, TUColor tuc)
        {
            m_tu2ds = tu2ds;
            m_tuc = tuc;
        }

        public void set(TU2DShape tu2ds)
        {
            m_tu2ds = tu2ds;
        }
    }
}
