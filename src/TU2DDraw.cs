/*
 * Declares anything that can draw itself at a given 2D position.
 */
using System;

namespace jp.sytelio.free.tugame {
    /* ２Ｄ描画対象 */
    public interface TU2DDraw {
        void draw(Single x, Single y);
    }
}
