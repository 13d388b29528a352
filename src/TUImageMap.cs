/*
 * Tile map of column × row cells, stored row by row in a flat list of T values. Each value is read
 * as an int that picks a chip sheet and a chip within it. Every lookup goes through getIndex,
 * which wraps coordinates on axes set to loop and returns -1 off the map. draw scrolls by whole
 * cells from the setLocation position and sizes cells from the first chip sheet times the cell
 * scale; it can also stagger odd rows or columns and overlay grid lines. Pixel-to-cell lookups,
 * wrap-around distances and a nearest-cell search by type serve game logic, and an optional type
 * table remaps values written through sett.
 */
using System;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame
{
    public class TUImageMap<T> : TU2DDraw where T : IConvertible
    {
        private TUImageChip[] m_tuica;
        /// <summary>
        /// Number of low bits that hold the chip index inside a cell value. The bits above it pick
        /// the chip sheet, so each sheet addresses up to 1024 chips.
        /// </summary>
        private int m_bs = 10;
        private int m_column;
        private int m_row;
        /// <summary>
        /// Cell (x, y) lives at position y * m_column + x.
        /// </summary>
        private List<T> m_index = new List<T>();
        /// <summary>
        /// Optional lookup table used by geti; while it is null, values pass through unchanged.
        /// </summary>
        private List<T> m_type;
        private float m_fLocationX;
        private float m_fLocationY;
        private byte m_bLoopX;
        private byte m_bLoopY;

        // cell横/縦 比率サイズ。このまま初期化
        public float m_fCellX=1f;
        public float m_fCellY=1f;
        /// <summary>
        /// Fraction of a cell width added to x on odd rows, and of a cell height added to y on odd
        /// columns. Non-zero values give a staggered layout.
        /// </summary>
        public float m_fOddX=0f;
        public float m_fOddY=0f;

        public TUColor m_tucGrid;
        /// <summary>
        /// Thickness of the grid lines drawn along each cell's right and bottom edges. It is used
        /// only while m_tucGrid is non-null.
        /// </summary>
        public float m_fGrid;

        public TUImageMap(int column, int row, T t)
        {
            init(column, row, t);
        }

        public void clear(T v)
        {
            // Overwrites every existing cell without changing the map size set by init.
            for (int i = m_index.Count - 1; i >= 0; i--) {
                m_index[i] = v;
            }
        }

        public virtual void draw(float x, float y)
        {
            int i, j;
            float lfWidth = getCellWidth();
            float lfHeight= getCellHeight();

            float ly;
            float lx;
            int idx;

            // 行=j
            for (j = 0; j < m_row; j++) {
                // Rows and columns past the window's far edges stop the loops early. Cells above
                // or left of the window are still drawn.
                ly = y + j * lfHeight;
                if (ly >= getWindowHeightf()) {    // 指定値以上は今は表示しない
                    break;
                }
                // 列=i
                for (i = 0; i < m_column; i++) {
                    lx = x + i * lfWidth;
                    if (lx >= getWindowWidthf()) { // 指定値以上は今は表示しない
                        break;
                    }
                    // The location is truncated to whole cells, so a location of 2.7 shows map
                    // column 2 in the first screen column.
                    idx = getTypei((int)m_fLocationX + i, (int)m_fLocationY + j);
                    float x2 = lx + (j & 1) * lfWidth * m_fOddX;
                    float y2 = ly + (i & 1) * lfHeight * m_fOddY;
                    if (idx >= 0 && m_tuica != null) {
                        // A value of 1030 splits into 1030 >> 10 = 1 (the second sheet) and 1030 &
                        // 1023 = 6 (its seventh chip). Negative values, including -1 for cells off
                        // a non-looping map, draw nothing.
                        m_tuica[idx >> m_bs].draw(idx & ((1 << m_bs) - 1), x2, y2);
                    }
                    if (m_tucGrid != null) {
                        TUGraphicsOGL.setColor((uint)m_tucGrid.getARGB());
                        // The right strip ends m_fGrid short of the cell bottom, so it does not
                        // overlap the full-width bottom strip.
                        TUGraphicsOGL.fillRect(x2 + lfWidth - m_fGrid, y2, m_fGrid, lfHeight - m_fGrid);
                        TUGraphicsOGL.fillRect(x2, y2 + lfHeight - m_fGrid, lfWidth, m_fGrid);
                    }
                }
            }
        }

        // グラフィックが読み込まれてないときは 必ず０
        public float getCellHeight()
        {
            float ret;

            if (m_tuica != null) {
                ret = m_tuica[0].getHeight() * m_fCellY;
            } else {
                ret = 0;
            }

            return ret;
        }

        public float getCellWidth()
        {
            float ret;

            if (m_tuica != null) {
                ret = (m_tuica[0].getWidth()) * m_fCellX;
            } else {
                ret = 0;
            }

            return ret;
        }

        /// <summary>
        /// Shortest distance around a ring of m_column cells, whether or not looping is on. With 10
        /// columns, x0 = 1 and x1 = 9 differ by 8, and 10 - 8 gives 2.
        /// </summary>
        public int getDistanceX(int x0, int x1)
        {
            int vx0;
            if (x0 -x1 < 0) {
                vx0 = -(x0 - x1);
            } else {
                vx0 = (x0 - x1);
            }
            int vx1;
            if (vx0 < m_column - vx0) {
                vx1 = vx0;
            } else {
                vx1 = (m_column - vx0);
            }

            return vx1;
        }

        public int getDistanceY(int y0, int y1)
        {
            int v0;
            if (y0 - y1 < 0) {
                v0 = -(y0 - y1);
            } else {
                v0 = (y0 - y1);
            }
            int v1;
            if (v0 < m_row - v0) {
                v1 = v0;
            } else {
                v1 = (m_row - v0);
            }

            return v1;
        }

        public T geti(T typ)
        {
            T ret;
            if (m_type == null) {
                ret = typ;
            } else {
                // typ is converted to an int and used as the table position, so it must lie within
                // the table's length.
                ret = m_type[toInt32(typ)];
            }

            return ret;
        }

        // ループ式まで加味
        public int getIndex(int x, int y)
        {
            // Wrapping is applied before the range check, so on a looping axis any value from
            // -m_column upward can land on the map.
            x = getLoopIndexX(x);
            y = getLoopIndexY(y);
            int ret;

            if (isIndex(x, y) != 0) {
                ret = (y * m_column) + x;
            } else {
                ret = -1;
            }

            return ret;
        }

        public int getLoopIndexX(int x)
        {
            if (m_bLoopX != 0) {
                // Adding m_column first lets values down to -m_column wrap. With 10 columns, -1
                // becomes 9, but -11 becomes -1 and is then rejected by isIndex.
                x = (x + m_column) % m_column;
            }

            return x;
        }

        public int getLoopIndexY(int y)
        {
            if (m_bLoopY != 0) {
                y = (y + m_row) % m_row;
            }

            return y;
        }

        // 今どんな属性？
        public int getType(TUSprite s)
        {
            int ret = getTypef(s.m_x, s.m_y);

            return ret;
        }

        public int getTypef(float x, float y)
        {
            // Pixel positions are divided by the first chip sheet's unscaled size. This ignores
            // m_fCellX/Y and the scroll location, and it needs a chip sheet to have been set.
            int ret = getTypei(getXf(x), getYf(y));

            return ret;
        }

        public int getTypei(int x, int y)
        {
            int ret;

            int idx = getIndex(x, y);
            if (idx < 0) {
                ret = -1;
            } else {
                // A stored value of -1 reads back the same as an off-map cell.
                ret = toInt32(m_index[idx]);
            }

            return ret;
        }

        public float getWindowHeightf()
        {
            float ret = TUPanelOGL.getHeightf();

            return ret;
        }

        public float getWindowWidthf()
        {
            float ret = TUPanelOGL.getWidthf();

            return ret;
        }

        public int getX(TUSprite s)
        {
            int ret = getXf(s.m_x);

            return ret;
        }

        public int getXf(float x)
        {
            int ret = (int)(x / m_tuica[0].getWidth());

            return ret;
        }

        public int getY(TUSprite s)
        {
            int ret = getYf(s.m_y);

            return ret;
        }

        public int getYf(float y)
        {
            int ret = (int)(y / m_tuica[0].getHeight());

            return ret;
        }

        // idxが範囲内か？
        public byte isIndex(int x, int y)
        {
            byte ret;

            if (x >= 0 && x < m_column && y >= 0 && y < m_row) {
                ret = 1;
            } else {
                ret = 0;
            }

            return ret;
        }

        // idxが指定した物？
        public byte isType(int x, int y, T[] sa)
        {
            // Returns 1 on the first listed type equal to the cell's value. Off-map cells read as
            // -1, so a list containing -1 matches them too.
            foreach (T t in sa) {
                int i = toInt32(t);
                if (getTypei(x, y) == i) {
                    return 1;
                }
            }

            return 0;
        }

        // 初期設定
        public void init(int column, int row, T t)
        {
            m_column = column;
            m_row = row;
            // Replaces the list, so all earlier cell contents are dropped and every cell then
            // holds t.
            m_index = new List<T>(column * row);
            for (int i = 0; i < column * row; i++) {
                m_index.Add(t);
            }
        }

        /// <summary>
        /// Searches the cells around (mx, my), in cell units, for the nearest one whose type is in
        /// sa within a circle of radius range. It returns that cell's flat index, or -1. The box
        /// runs from mx - range to mx + range + 1 on each axis, and distances are compared squared.
        /// At (5, 5) with range 2, a match at (6, 5) has squared distance 1, which is under 4, so
        /// it becomes the new limit. Scanning runs from high to low y and x, and only a strictly
        /// smaller distance replaces the result. On a tie, the cell met first (larger y, then
        /// larger x) wins.
        /// </summary>
        public int search(float mx, float my, T[] sa, float range)
        {
            int x, y;
            float vy, vz;
            int ret = -1;

            int x0 = (int)(mx - range);
            int x1 = (int)(mx + range + 1);
            int y0 = (int)(my - range);
            int y1 = (int)(my + range + 1);
            range *= range;
            for (y = y1; y >= y0; y--) {
                vy = (float)y - my;
                vy *= vy;
                for (x = x1; x >= x0; x--) {
                    if (isType(x, y, sa) == 0) {
                        continue;
                    }
                    vz = x - mx;
                    vz = vz * vz + vy;
                    if (range > vz) {
                        range = vz;
                        ret = getIndex(x, y);
                    }
                }
            }

            return (ret);
        }

        // TUImageChipクラスを設定
        public void set(TUImageChip tuic)
        {
            // Wraps a single chip set in a one-element array; only cell values below 1024 address
            // a chip in it.
            m_tuica = new TUImageChip[1];
            m_tuica[0] = tuic;
        }

        public void set(TUImageChip[] tuica)
        {
            m_tuica = tuica;
        }

        public void set(int width, int height, TUColor[] tuca)
        {
            // Colour-only chips: a cell value of n draws the chip-sized rectangle in the n-th
            // colour.
            m_tuica = new TUImageChip[1];
            m_tuica[0] = new TUImageChip(width, height, tuca);
        }

        // index

        public void set(T[] sa)
        {
            // Copies up to the shorter length. Surplus values are ignored, and cells beyond the
            // array keep their contents.
            for (int i = 0; i < sa.Length && i < m_index.Count; i++) {
                m_index[i] = sa[i];
            }
        }

        public void setGrid(TUColor tuc, float width)
        {
            m_tucGrid = tuc;
            m_fGrid = width;
        }

        public void setLocation(float x, float y)
        {
            m_fLocationX = x;
            m_fLocationY = y;
        }

        // ループ対応？
        public void setLoop(byte x, byte y)
        {
            m_bLoopX = x;
            m_bLoopY = y;
        }

        /// <summary>
        /// Takes a flat index, with no wrapping or range check.
        /// </summary>
        public void seti(int i, T idx)
        {
            m_index[i] = idx;
        }

        /// <summary>
        /// Returns 1 when (x, y), after wrapping, lies on the map and was written, and 0 otherwise.
        /// </summary>
        public byte seti(int x, int y, T idx)
        {
            int i = getIndex(x, y);
            if (i >= 0) {
                seti(i, idx);
            }

            byte ret;
            if (i >= 0) {
                ret = 1;
            } else {
                ret = 0;
            }

            return ret;
        }

        /// <summary>
        /// Stores the type-table value for typ rather than typ itself.
        /// </summary>
        public void sett(int i, T typ)
        {
            seti(i, geti(typ));
        }

        // set type 配列
        public void setType(List<T> vt)
        {
            // Keeps the caller's list itself, so later changes to it are seen by geti.
            m_type = vt;
        }

        public void setType(T[] ta)
        {
            m_type = new List<T>(ta.Length);
            for (int i = 0; i < ta.Length; i++) {
                m_type.Add(ta[i]);
            }
        }

        // 型が回収できない時用に付け替え
        public int toInt32(T t)
        {
            int ret = t.ToInt32(null);

            return ret;
        }
    }
}
