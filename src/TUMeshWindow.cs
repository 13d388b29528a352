/*
 * Holds a grid of typed cells as a flat list and mirrors every cell write into a layered image map
 * manager. That manager's map list is the window's draw content. Coordinates are turned into a
 * flat index through layer 0 of the manager, so reads and writes by (x, y) follow that map's
 * mapping, and a negative index means there is no cell. Each setType call passes the current cell
 * values to renewType after the new types are set. The chaining setters return this.
 */
using System;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame {
    public class TUMeshWindow<T> : TUWindow where T : IConvertible {
        public TUMeshWindow(Int32 column, Int32 row, Int32 layer, T t) {
            /* 画像 */
            m_index = new List<T>(column * row);
            // Every cell starts as t; the list has column * row entries, so 4 by 3 gives 12.
            for(Int32 n = 0; n < (column * row); ++n) {
                m_index.Add(t);
            }
            /* メッシュ型設定 */
            m_tuimm = new TUImageMapMgr<T>(column, row, layer, t);
            // The manager's map list becomes this window's draw list.
            add(m_tuimm.m_list);
        }
        /// <summary>
        /// Builds a standalone map; it is not added to the manager or to this window.
        /// </summary>
        public TUImageMap<T> create(Int32 column, Int32 row, T t) {
            TUImageMap<T> tuim = new TUImageMap<T>(column, row, t);
            return tuim;
        }
        public void clear(T v) {
            for(Int32 n = 0; n < m_index.Count; ++n) {
                set(n, v);
            }
        }
        public Int32 get(Int32 x, Int32 y) {
            /* インデックス考慮(※index.length) */
            Int32 n = getIndex(x, y);
            // Cell values are turned into Int32 through IConvertible, and a negative index gives
            // -1.
            Int32 type = (n < 0) ? -1 : toInt32(m_index[n]);
            return type;
        }
        public Int32 getDistanceX(Int32 x0, Int32 x1) {
            // Distances and indexes come only from layer 0's map.
            return m_tuimm.get(0).getDistanceX(x0, x1);
        }
        public Int32 getDistanceY(Int32 y0, Int32 y1) {
            return m_tuimm.get(0).getDistanceY(y0, y1);
        }
        public TUImageMap<T> getImageMap(Int32 idx) {
            TUImageMap<T> tuim = m_tuimm.get(idx);
            return tuim;
        }
        public Int32 getIndex(Int32 x, Int32 y) {
            return m_tuimm.get(0).getIndex(x, y);
        }
        public TUMeshWindow<T> set(TUImageChip tuic) {
            m_tuimm.set(tuic);
            return this;
        }
        public TUMeshWindow<T> set(Int32 width, Int32 height, TUColor[] tuca) {
            m_tuimm.set(width, height, tuca);
            return this;
        }
        public void set(Int32 i, T t) {
            // Keeps the flat list and the manager in step; get reads only the flat list.
            m_index[i] = t;
            m_tuimm.sett(i, t);
        }
        public Byte set(Int32 x, Int32 y, T t) {
            Int32 n = getIndex(x, y);
            if(0 <= n) {
                set(n, t);
            }
            // Returns 0x01 when the cell was written, or 0x00 when (x, y) has no cell and nothing
            // changed.
            return (Byte)((0 <= n) ? 0x01 : 0x00);
        }
        public TUMeshWindow<T> setGrid(TUColor tuc, Single width) {
            m_tuimm.setGrid(tuc, width);
            return this;
        }
        public TUMeshWindow<T> setType(T[][] taa) {
            m_tuimm.setType(taa);
            // Passes the current cell values to renewType after the new types are set.
            m_tuimm.renewType(m_index);
            return this;
        }
        public TUMeshWindow<T> setType(List<List<T>> vvt) {
            m_tuimm.setType(vvt);
            m_tuimm.renewType(m_index);
            return this;
        }
        public TUMeshWindow<T> setType(Int32 layer, T[] ta) {
            m_tuimm.setType(layer, ta);
            m_tuimm.renewType(m_index);
            return this;
        }
        public TUMeshWindow<T> setType(Int32 layer, List<T> vt) {
            m_tuimm.setType(layer, vt);
            m_tuimm.renewType(m_index);
            return this;
        }
        /* 固定値変更 */
        public TUMeshWindow<T> setLocation(Single x, Single y) {
            m_tuimm.setLocation(x, y);
            return this;
        }
        public TUMeshWindow<T> setLoop(Byte x, Byte y) {
            m_tuimm.setLoop(x, y);
            return this;
        }
        public Int32 toInt32(T t) {
            // Converts with no format provider, so a byte or enum cell becomes its number.
            return t.ToInt32(null);
        }
        /* インスタンス */
        private TUImageMapMgr<T> m_tuimm; /* メッシュイメージ */
        private List<T> m_index; /* レイヤーインデックス */
    }
}
