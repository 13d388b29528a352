/*
 * Declares a window that takes 2D drawables singly, as an array slice, a whole array or a typed
 * list, draws them, and reads or sets a Byte enable flag.
 */
using System;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame {
    /* ＴＵウインドゥインターフェイス */
    public interface ITUWindow {
        /* 表示情報の追加 */
        Int32 add(TU2DDraw[] da, Int32 off, Int32 len);
        Int32 add(TU2DDraw[] da);
        Int32 add(TU2DDraw d);
        Int32 add<T>(List<T> ld) where T : TU2DDraw;
        void draw();
        Byte isEnable();
        void setEnable(Byte e);
    }
}
