/*
 * A table window used as a menu. Key and pad events move a selection cursor over the filled rows,
 * A reports the selected row to a listener, and B cancels. The cursor index and the optional
 * cursor drawable are shared by setCursor and draw. setCursor also enables the window and gives it
 * focus. With no listener, choice does nothing.
 */
namespace jp.sytelio.free.tugame {
    /* コマンド型ウィンドウ */
    public class TUCommandWindow : TUTableWindow {
        /* ＯＫ／キャンセル選択クラス */
        public Listener m_listener; /* リスナー */
        /* カーソル */
        public TU2DTransform m_dCursor; /* マウス */
        public int m_iCursor; /* 選択 */
        /* コンストラクタ */
        public TUCommandWindow(int column, int row, float x, float y, float width, 
                float height, int argb)
            : base(column, row, x, y, width, height, argb) {
            setAlign(0.0F, 0.5F);
        }
        /* キャンセル */
        public virtual void cancel() {
            if(m_listener != null) {
                m_listener.cancel(this);
            } else {
                // With no listener, cancel falls back to disabling the window itself.
                m_bEnable = 0;
            }
        }
        /* 選択されたらコールする */
        public virtual void choice(int c) {
            if(m_listener != null) {
                m_listener.choice(this, c);
            }
        }
        public override void draw(float x, float y) {
            base.draw(x, y);
            // A negative index means there is no selection, so no cursor is drawn.
            if((m_dCursor != null) && 0 <= m_iCursor) {
                draw(m_dCursor, x, y);
            }
        }
        /* 画像の数 */
        public int getRow() {
            int n = m_row;
            // Counts back from m_row past null entries at the end of m_draw; for example, m_row 5
            // with entries 3 and 4 null gives 3. A null entry that comes before a non-null one
            // still counts.
            while((0 < n) && (m_draw[n - 1] == null)) {
                --n;
            }
            return n;
        }
        public void setChoice(Listener listener) {
            m_listener = listener;
        }
        public void setCursor(TU2DTransform d) {
            m_dCursor = d;
        }
        public void setCursor(int c) {
            m_iCursor = c;
            if(m_dCursor != null) {
                // The cursor takes column 0's x and the chosen row's y.
                m_dCursor.m_x = getX(0);
                m_dCursor.m_y = getY(c);
            }
            m_bEnable = 0x01;
            TUMain.setFocus(this);
        }
        /* キー＆パッド操作 */
        public override byte wmKeyPadPressDown() {
            // Wraps around: with 3 rows, index 2 moves to 0.
            setCursor((m_iCursor + 1) % getRow());
            return 0x01;
        }
        public override byte wmKeyPadPressUp() {
            // Adding getRow before subtracting keeps the left operand non-negative: with 3 rows,
            // index 0 moves to 2.
            setCursor((m_iCursor + getRow() - 1) % getRow());
            return 0x01;
        }
        /// <summary>
        /// Left and right jump to the first and the last filled row.
        /// </summary>
        public override byte wmKeyPadPressLeft() {
            setCursor(0);
            return 0x01;
        }
        public override byte wmKeyPadPressRight() {
            setCursor(getRow() - 1);
            return 0x01;
        }
        public override byte wmKeyPadPressA() {
            choice(m_iCursor);
            return 0x01;
        }
        public override byte wmKeyPadPressB() {
            cancel();
            return 0x01;
        }
        /* リスナー */
        public interface Listener {
            void cancel(TUCommandWindow tucw);
            void choice(TUCommandWindow tucw, int c);
        }
    }
}
