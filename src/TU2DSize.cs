/*
 * Declares a 2D object that reports its height and its width.
 */
using System;

namespace jp.sytelio.free.tugame {
    /* ２Ｄサイズ */
    public interface TU2DSize {
        Single getHeight();
        Single getWidth();
    }
}
