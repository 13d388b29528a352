using System;

namespace jp.sytelio.free.tugame {
    public struct TUPoint3D {
        /* データ */
        public Single x; /* 左上x */
        /// <summary>
        /// This is a plain value type, so it is copied on assignment.
        /// </summary>
        public Single y; /* 左上y */
        public Single z; /* 左上z */
    }
}
