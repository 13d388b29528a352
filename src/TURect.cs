using System;

namespace jp.sytelio.free.tugame {
    public struct TURect {
        /* データ */
        public Single x; /* 左上x */
        /// <summary>
        /// This is a value type with width and height measured from x and y.
        /// </summary>
        public Single y; /* 左上y */
        public Single width; /* 横幅 */
        public Single height; /* 高さ */
    }
}
