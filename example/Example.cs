/*
 * Sets up a 640 by 480 game whose map is a 20 by 15 grid of 32 by 32 colour chips, with five cells
 * changed to the second or third colour. Over the map it places a text window, a status window and
 * a three-item command menu. The timer runs at 30 frames a second. On each tick it increments the
 * one-element frame array, which the status window reads by reference, and asks for a repaint. The
 * game is the menu's listener: a choice writes the chosen item's name into the text window, and a
 * cancel closes the menu.
 */
using jp.sytelio.free.tugame;

namespace Example
{
    /// <summary>
    /// A map of colour chips under a text window, a command menu and a status window whose
    /// number counts the frames.
    /// </summary>
    public class Game : TUGameMesh<int>, TUCommandWindow.Listener
    {
        /// <summary>
        /// The menu rows and the choice handler both use this array, so a row index from the menu
        /// is also an index into it.
        /// </summary>
        private static readonly string[] s_items = { "Look", "Talk", "Rest" };
        private TUTextWindow m_text;
        /// <summary>
        /// An array rather than an int, so the status window keeps a reference through setColumnRef
        /// and shows the count current at each draw.
        /// </summary>
        private int[] m_frames = new int[1];

        public override void wmCreate()
        {
            setClientSize(640, 480);
        }

        public override void wmLoad()
        {
            setBackground(0x000020);
            TUColor[] colours = { new TUColor(unchecked((int)0xff206020)), new TUColor(unchecked((int)0xff2050c0)), new TUColor(unchecked((int)0xff806040)) };
            initMesh(20, 15, 1, 0).set(32, 32, colours);
            setMesh(2, 10, 1);
            setMesh(3, 10, 1);
            setMesh(3, 11, 1);
            setMesh(12, 4, 2);
            setMesh(13, 4, 2);

            m_text = new TUTextWindow(180, 20, 420, 80, unchecked((int)0xd0000060));
            m_text.setBorder(2, 4, -1);
            m_text.setFont(20);
            m_text.add("Arrow keys move the cursor.", "Z or Enter chooses, X or Escape closes.");
            add(m_text);

            TUStatusWindow status = new TUStatusWindow(2, 1, 180, 380, 200, 60, unchecked((int)0xd0600000), 12, 2, 4, -1);
            status.setFont(20);
            status.set(0, 0, "Frame");
            status.setColumnRef(1, m_frames);
            add(status);

            TUCommandWindow command = new TUCommandWindow(1, 3, 20, 20, 140, 120, unchecked((int)0xd0000060));
            command.setBorder(2, 4, -1);
            command.setMargin(12);
            command.setFont(20);
            command.set(s_items);
            // 116 is the window's 140 width less twice the 12 margin set above.
            command.setCursor(new TU2DRect(0, 0, 116, 32).setFill(1).setColor(0x60ffffff));
            command.setCursor(0);
            // Without a listener, the tests show that cancel closes the window itself; with one,
            // cancel only reaches the cancel method below.
            command.setChoice(this);
            add(command);
            setFrameRate(30);
        }

        public override void wmTimer()
        {
            m_frames[0]++;
            repaint();
        }

        public void choice(TUCommandWindow tucw, int c)
        {
            // c is the menu row, 0 to 2, as set from s_items at setup.
            m_text.set("You chose:", s_items[c]);
        }

        public void cancel(TUCommandWindow tucw)
        {
            tucw.close();
        }

        public static void Main()
        {
            // Construction alone runs the game; the tests show the constructor calling wmCreate,
            // wmSize, wmLoad and wmPaint in that order before it returns.
            new Game();
        }
    }
}
