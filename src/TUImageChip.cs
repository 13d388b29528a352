/*
 * Splits one sprite-sheet image into equal chips and draws them by index; with no image, it holds
 * a list of solid colour rectangles of chip size instead. The chip grid is column() by row(),
 * computed from the image size by integer division. init sizes a cache with one slot per chip, and
 * getImage fills a slot on first use by cutting that sub-bitmap out of the sheet. In colour mode
 * no cut happens, because set(TUColor[]) fills every slot up front. Drawing adds the transform's
 * own position to the given point, and the draw without an index uses the one chosen by setIndex.
 */
using System;

namespace jp.sytelio.free.tugame
{
    public class TUImageChip : TU2DTransform
    {
        private TUImage m_tui;
        private TUImage[] m_tuia;
        private int m_width;    // チップの横幅
        private int m_height;   // チップの縦幅
        private int m_idx;

        public TUImageChip(TUImage tui, int width, int height)
        {
            init(tui, width, height);
        }

        public TUImageChip(String fname, int width, int height)
        {
            init(new TUImage(fname), width, height);
        }

        /// <summary>
        /// set sizes the image array to the colour count, replacing the empty one made in init.
        /// </summary>
        public TUImageChip(int width, int height, TUColor[] tuca, TU2DShape tu2ds)
        {
            init(null, width, height);
            set(tuca, tu2ds);
        }

        public TUImageChip(int width, int height, TUColor[] tuca)
        {
            init(null, width, height);
            set(tuca);
        }

        public TUImageChip(int width, int height)
        {
            init(null, width, height);
        }

        // ビットマップを横に何分割できるか？
        public int column()
        {
            int ret;

            if (m_tui == null) {
                ret = 0;
            } else {
                // Integer division drops any partial chip at the right edge: an image 70 wide with
                // 16-wide chips gives 4 columns.
                ret = m_tui.getWidth() / m_width;
            }

            return ret;
        }

        public static TUImageChip[] create(TUImage[] tuia, int width, int height)
        {
            int n = tuia.Length;
            TUImageChip[] tuica = new TUImageChip[n];
            for (int i = 0; i < n; i++) {
                tuica[i] = new TUImageChip(tuia[i], width, height);
            }

            return tuica;
        }

        public static TUImageChip[] create(String[] fna, int width, int height)
        {
            TUImageChip[] tuica = create(TUImage.create(fna), width, height);

            return tuica;
        }

        public static TUImageChip[] create(TUCSV csv)
        {
            // Each CSV row becomes one chip set, read by create(TUCSV, int).
            TUImageChip[] tuica = new TUImageChip[csv.row()];
            for (int i = 0; i < tuica.Length; i++) {
                tuica[i] = create(csv, i);
            }

            return tuica;
        }

        public static TUImageChip[] create(String[][] arg)
        {
            TUImageChip[] tuica = new TUImageChip[arg.Length];
            for (int i = 0; i < arg.Length; i++) {
                tuica[i] = create(arg[i]);
            }

            return tuica;
        }

        public static TUImageChip create(TUCSV csv, int row)
        {
            // The file name is trimmed of surrounding whitespace, and the width and height go
            // through the CSV's own integer parsing.
            TUImageChip ret = new TUImageChip(
                csv.get(row, 0).Trim(), // ファイル名
                csv.parseInt(row,1),    //      横幅
                csv.parseInt(row,2));   //      縦幅

            return ret;
        }

        public static TUImageChip create(String[] arg)
        {
            // Unlike the CSV form, the file name is not trimmed, and Convert.ToInt32 throws
            // FormatException when a size is not numeric.
            TUImageChip ret = new TUImageChip(
                arg[0],                 // ファイル名
                Convert.ToInt32(arg[1]),// 横幅
                Convert.ToInt32(arg[2]));//縦幅
            

            return ret;
        }


        public void draw(int idx, float x, float y)
        {
            // The chip is placed at the transform's m_x, m_y plus the given point, so x and y act
            // as an offset from the chip's own position.
            getImage(idx).draw(m_x + x, m_y + y);
        }

        // draw(m_idx,x,y)
        public override void draw(float x, float y)
        {
            draw(m_idx, x, y);
        }

        public int getHeight()
        {
            int ret = m_height;

            return ret;
        }

        public int getWidth()
        {
            int ret = m_width;

            return ret;
        }
        
        /// <summary>
        /// Chips are numbered row by row. With a 64×32 sheet and 16×16 chips, column() is 4, so
        /// index 5 gives c 1 and r 1, and the cut starts at pixel (16, 16). An index at or past the
        /// cache length throws IndexOutOfRangeException.
        /// </summary>
        public TUImage getImage(int idx)
        {
            int r, c;
            if (m_tuia[idx] == null) {
                c = idx % column();
                r = idx / column();

                m_tuia[idx] = m_tui.getSubimage(c * m_width, r * m_height, m_width, m_height);
            }

            return (m_tuia[idx]);
        }

        // image と 画像フレーム横縦のサイズ
        public void init(TUImage tui, int width, int height)
        {
            m_tui = tui;
            m_width = width;
            m_height = height;
            // Without an image the cache is empty; set(TUColor[]) sizes it to the colours.
            m_tuia = new TUImage[column() * row()];
        }

        // ビットマップを縦に何分割できるか？
        public int row()
        {
            int ret;

            if (m_tui == null) {
                ret = 0;
            } else {
                ret = m_tui.getHeight() / m_height;
            }

            return ret;
        }

        /// <summary>
        /// Each slot first gets the rectangle and its colour from set(TUColor[]). Its shape is then
        /// replaced by tu2ds while the colour stays, so TUImage applies each slot's colour to tu2ds
        /// just before drawing it.
        /// </summary>
        public void set(TUColor[] tuca, TU2DShape tu2ds)
        {
            set(tuca);
            for (int i = 0; i < tuca.Length; i++) {
                m_tuia[i].set(tu2ds);
            }
        }

        public void set(TUColor[] tuca)
        {
            // One filled rectangle of chip size is shared by every slot; each TUImage applies its
            // own colour to it at draw time.
            TU2DShape tu2ds = new TU2DRect(m_width, m_height).setFill(1);
            // Array.Resize here only ever grows the cache, keeping existing entries. A cache
            // already longer than the colour list keeps its extra slots unchanged.
            if (m_tuia.Length < tuca.Length) {
                Array.Resize(ref m_tuia, tuca.Length);
            }
            for (int i = 0; i < tuca.Length; i++) {
                // Existing slots are reused, so repeated calls recolour them rather than replace
                // them.
                if (m_tuia[i] == null) {
                    m_tuia[i] = new TUImage();
                }
                m_tuia[i].set(tu2ds, tuca[i]);
            }
        }

        /// <summary>
        /// The index is not range-checked here; a bad value surfaces only when draw(float, float)
        /// reaches getImage.
        /// </summary>
        public void setIndex(int idx)
        {
            m_idx = idx;
        }
    }
}
