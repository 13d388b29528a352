/*
 * Draws text as a shape at a position, in a colour and optional font. The glyph work goes to a
 * TU2DCharArray that is built from the text on the first draw or width query and then kept.
 * Instances come from explicit arguments, string arrays or CSV rows, and each static create
 * overload makes one instance per array entry or row. Height depends only on the font, while width
 * needs the character array.
 */
using System;

namespace jp.sytelio.free.tugame
{
    public class TU2DString : TU2DShape
    {
        private String m_s;
        private TU2DCharArray m_ca;
        private TUFont m_tuf;

        /// <summary>
        /// CSV row layout: column 0 is the text, 1 is x, 2 is y, 3 is the ARGB colour as an
        /// integer, and the optional column 4 is a font size. A row with only four columns leaves
        /// m_tuf null, so the default font is used.
        /// </summary>
        public TU2DString(TUCSV csv, int row)
            : base(csv.get(row, 1), csv.get(row, 2))
        {
            m_s = csv.get(row, 0);
            setColor(csv.parseInt(row, 3));

            if (csv.column(row) >= 5) {
                setFont(csv.parseInt(row, 4));
            }
        }

        public TU2DString(String s, float x, float y, int argb, int fsize) : base(x, y)
        {
            m_s = s;
            setColor(argb);
            set(new TUFont(fsize));
        }

        public TU2DString(String s, float x, float y, int argb, TUFont tuf) : base(x, y)
        {
            m_s = s;
            setColor(argb);
            set(tuf);
        }

        public TU2DString(String s, float x, float y, int argb) : base(x, y)
        {
            m_s = s;
            setColor(argb);
        }

        public TU2DString(String s, float x, float y) : base(x, y)
        {
            m_s = s;
        }

        /// <summary>
        /// No position or colour is given here, so both keep the base shape's defaults.
        /// </summary>
        public TU2DString(String s, TUFont tuf)
        {
            m_s = s;
            m_tuf = tuf;
        }

        public TU2DString(String s)
        {
            m_s = s;
        }

        override public void draw()
        {
            getTU2DCharArray().draw(m_x, m_y);
        }

        /// <summary>
        /// The array is built once, from the text and whichever font is set at the first call.
        /// Later changes to the font or text do not rebuild it. The current colour is pushed in on
        /// every call, so setColor takes effect at the next draw.
        /// </summary>
        public TU2DCharArray getTU2DCharArray()
        {
            if (m_ca == null) {
                m_ca = new TU2DCharArray(m_s.ToCharArray(), m_tuf);
            }

            m_ca.set(m_color);

            return m_ca;
        }

        public static TU2DString[] create(String[] sa, TUFont tuf)
        {
            TU2DString[] tu2dsa = new TU2DString[sa.Length];
            for (int i = 0; i < sa.Length; i++) {
                tu2dsa[i] = new TU2DString(sa[i], tuf);
            }

            return tu2dsa;
        }

        public static TU2DString[] create(String[] sa)
        {
            TU2DString[] tu2dsa = new TU2DString[sa.Length];
            for (int i = 0; i < sa.Length; i++) {
                tu2dsa[i] = new TU2DString(sa[i]);
            }

            return tu2dsa;
        }

        public static TU2DString[] create(TUCSV csv)
        {
            TU2DString[] tu2dsa = new TU2DString[csv.row()];
            for (int i = 0; i < csv.row(); i++) {
                tu2dsa[i] = new TU2DString(csv, i);
            }

            return tu2dsa;
        }

        /// <summary>
        /// Without a font of its own, the size of the shared TUFont.s_o instance is used as the
        /// height.
        /// </summary>
        override public float getHeight()
        {
            float ret;
            if (m_tuf != null) {
                ret = m_tuf.getHeight();
            } else {
                ret = TUFont.s_o.getSize();
            }

            return ret;
        }

        override public float getWidth()
        {
            return getTU2DCharArray().getWidth();
        }

        // 基点のマージン
        public static int getAscent()
        {
            return 0;
        }

        public String toString()
        {
            return m_s;
        }

        /// <summary>
        /// Returns this so it can be chained after construction.
        /// </summary>
        public TU2DString set(TUFont tuf)
        {
            m_tuf = tuf;

            return this;
        }

        public TU2DString setFont(float size)
        {
            m_tuf = new TUFont(size);

            return this;
        }
    }
}
