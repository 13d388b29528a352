/*
 * Declares the load, paint and size event callbacks a panel listener receives.
 */
namespace jp.sytelio.free.tugame {
    /* リスナー */
    public interface TUPanelListener {
        /* イベント */
        void wmLoad();
        void wmPaint();
        void wmSize();
    }
}
