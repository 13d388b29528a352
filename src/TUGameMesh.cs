/*
 * Extends the game with one mesh window over a grid of typed cells. Cell reads and writes,
 * distances, location, looping and image chips are all forwarded to it. initMesh must run before
 * the other mesh methods, since they all use m_tumw. The first call adds the mesh as a window; a
 * later call builds a fresh mesh and swaps it into the window manager in the old one's place.
 * Image chips read from CSV are kept in m_tuic so they can be looked up by index.
 */
using System;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame {
    public class TUGameMesh<T> : TUGame where T : IConvertible {
        public Int32 addMesh(TU2DDraw d) {
            Int32 index = m_tumw.add(d);
            return index;
        }
        public void clearMesh(T v) {
            m_tumw.clear(v);
        }
        public Int32 getMeshDistanceX(Int32 x0, Int32 x1) {
            Int32 n = m_tumw.getDistanceX(x0, x1);
            return n;
        }
        public Int32 getMeshDistanceY(Int32 y0, Int32 y1) {
            Int32 n = m_tumw.getDistanceY(y0, y1);
            return n;
        }
        public Int32 getMeshType(Int32 x, Int32 y) {
            // Returns the cell's value as an Int32, or -1 when (x, y) maps to no cell.
            Int32 n = m_tumw.get(x, y);
            return n;
        }
        /* 変換用 */
        public TUImageChip getTUImageChip(Int32 idx) {
            TUImageChip tuic = m_tuic[idx];
            return tuic;
        }
        public TUMeshWindow<T> initMesh(Int32 width, Int32 height, Int32 layer, T t) {
            // Replacing keeps the mesh's slot instead of adding a second mesh window.
            if(null != m_tumw) {
                TUMeshWindow<T> tumw = m_tumw;
                m_tumw = new TUMeshWindow<T>(width, height, layer, t);
                // A later mesh takes the earlier one's place among the game's windows.
                s_tuwm.replace(tumw, m_tumw);
            } else {
                m_tumw = new TUMeshWindow<T>(width, height, layer, t);
                add(m_tumw);
            }
            return m_tumw;
        }
        public TUImageChip[] readTUImageChip(TUCSV csv) {
            m_tuic = TUImageChip.create(csv);
            return m_tuic;
        }
        public TUMeshWindow<T> setMesh(TUImageChip tuic) {
            TUMeshWindow<T> tumw = m_tumw.set(tuic);
            return tumw;
        }
        /// <summary>
        /// Writes the cell and returns 0x01, or 0x00 when (x, y) maps to no cell.
        /// </summary>
        public Byte setMesh(Int32 x, Int32 y, T v) {
            Byte b = m_tumw.set(x, y, v);
            return b;
        }
        public TUMeshWindow<T> setMeshLocation(Single x, Single y) {
            TUMeshWindow<T> tumw = m_tumw.setLocation(x, y);
            return tumw;
        }
        public TUMeshWindow<T> setMeshLoop(bool x, bool y) {
            // The mesh takes Byte flags, so true becomes 0x01 and false becomes 0x00.
            TUMeshWindow<T> tumw = m_tumw.setLoop((Byte)(x ? 0x01 : 0x00), (Byte)(y ? 0x01: 0x00));
            return tumw;
        }
        /// <summary>
        /// Performs the same write as setMesh(x, y, v).
        /// </summary>
        public Byte setMeshType(Int32 x, Int32 y, T v) {
            Byte b = m_tumw.set(x, y, v);
            return b;
        }
        public TUMeshWindow<T> setMeshType(List<List<T>> vvt) {
            // Sets the types per layer from nested lists; the mesh then re-applies its current
            // cell values.
            TUMeshWindow<T> tumw = m_tumw.setType(vvt);
            return tumw;
        }
        protected TUMeshWindow<T> m_tumw;
        protected TUImageChip[] m_tuic;
    }
}
