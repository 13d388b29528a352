/*
 * Runs the engine's game windows and drawing calls against a test screen and checks single pixels
 * afterwards. Tests that need a whole game call Screen.reset and construct a TUGame subclass. Its
 * overrides record what happened and call Screen.close from wmPaint or wmTimer, so the constructor
 * returns once the values are captured. Tests of plain drawing put their calls in a Screen.paint
 * callback instead. Screen.rgb answers 0xRRGGBB with no alpha. Untouched pixels in a Screen.paint
 * callback are expected to read BG, while a game that sets no background reads 0 outside its
 * drawing. Drawing state such as stroke, ortho and aspect ratio is static, so tests that change it
 * put it back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using jp.sytelio.free.tugame;
using Xunit;

namespace TUGameTests
{
    /// <summary>
    /// Each test opens a game window and reads back what its paint drew.
    /// </summary>
    public class GameTests
    {
        /// <summary>
        /// The colour expected wherever a Screen.paint callback drew nothing.
        /// </summary>
        const int BG = 0x102030;

        class WindowGame : TUGame
        {
            /// <summary>
            /// Each callback appends its name, so the test can check the order in which the engine
            /// calls them.
            /// </summary>
            public List<string> calls = new List<string>();
            public int rect, background, width, height;

            public override void wmCreate()
            {
                calls.Add("create");
                setClientSize(300, 200);
            }

            public override void wmLoad()
            {
                calls.Add("load");
                setBackground(0x203040);
            }

            public override void wmSize()
            {
                // Reports the size in the entry, showing that setClientSize in wmCreate has taken
                // effect before wmSize runs.
                calls.Add("size " + getWidthp() + "x" + getHeightp());
            }

            public override void wmPaint()
            {
                calls.Add("paint");
                // The base paint fills the background set in wmLoad, which is what (50, 50) reads
                // afterwards.
                base.wmPaint();
                setColor(0xffff0000);
                fillRect(10, 10, 20, 20);
                rect = Screen.rgb(15, 15);
                background = Screen.rgb(50, 50);
                width = getWidthp();
                height = getHeightp();
                // Ends the game so the constructor returns and the test can read the fields
                // captured above.
                Screen.close();
            }
        }

        [Fact]
        public void GameWindowPaintsBackgroundAndRect()
        {
            Screen.reset();
            WindowGame g = new WindowGame();
            // Only the first four calls are checked, in case more follow after close.
            Assert.Equal(new[] { "create", "size 300x200", "load", "paint" }, g.calls.GetRange(0, 4));
            Assert.Equal(300, g.width);
            Assert.Equal(200, g.height);
            Assert.Equal(0xff0000, g.rect);
            Assert.Equal(0x203040, g.background);
        }

        class TimerGame : TUGame
        {
            public List<long> times = new List<long>();
            Stopwatch m_sw = Stopwatch.StartNew();

            public override void wmLoad()
            {
                setFrameRate(50);
            }

            public override void wmTimer()
            {
                times.Add(m_sw.ElapsedMilliseconds);
                if (times.Count == 3) {
                    // Sleeping 200 ms on the third frame leaves ten 20 ms slots overdue, which the
                    // timer must make up.
                    Thread.Sleep(200);
                }
                if (times.Count == 25) {
                    // From the 25th frame on, frames are due every 100 ms.
                    setFrameRate(10);
                }
                if (times.Count == 29) {
                    // Four frames at the new rate, so times[24] to times[28] span about 400 ms.
                    Screen.close();
                }
            }
        }

        [Fact]
        public void FrameTimerKeepsTheRateAndCatchesUpLateFrames()
        {
            Screen.reset();
            TimerGame g = new TimerGame();
            // Stops the game's timer so it does not fire again while the counters below are set by
            // hand.
            g.m_timer.Stop();
            // Frames 4 to 13 fell due during the 200 ms frame 3 took, so they run back to back.
            Assert.InRange(g.times[12] - g.times[3], 0, 30);
            // 24 frames at 50 fps take 480 ms, late ones made up.
            Assert.InRange(g.times[24] - g.times[0], 400, 900);
            // A second setFrameRate starts the count again: frames then come 5 times as far apart.
            double ratio = (g.times[28] - g.times[24]) / 4.0 / ((g.times[24] - g.times[0]) / 24.0);
            // Expected near 5: 100 ms per frame after the change over 20 ms before it; the wide
            // range allows for scheduling jitter.
            Assert.InRange(ratio, 3, 8);
            // A frame due after 2147484 frames at 10 fps comes 100 ms after the one before.
            g.m_iTimerCount = 2147483;
            // At 10 fps, frame n is due n × 100 ms after the start, so 2147483 frames fill exactly
            // 214748300 ms. The next frame is due 100 ms from now. 2147484 × 1000 = 2147484000
            // exceeds int.MaxValue, so the count sits right at that bound.
            g.m_lTimerStart = TUGame.timeGetTime() - 214748300;
            Assert.InRange(g.countTimer(), 1, 100);
        }

        class Pad : TUWindow
        {
            /// <summary>
            /// Counts A presses; the test uses it to see which of two open windows received a key.
            /// </summary>
            public int presses;

            public override byte wmKeyPadPressA()
            {
                presses++;
                // Returning 1 marks the key as handled. By the test's counts, the key then reaches
                // no older window and not the game's wmKeyDown.
                return 1;
            }
        }

        class KeyGame : TUGame
        {
            public Pad older, newer;
            public int hook;

            public override void wmLoad()
            {
                older = new Pad();
                newer = new Pad();
                // With both pads open, Z, an A button, goes to the newer pad only.
                Screen.press(Keys.Z);
                newer.close();
                // Enter is also an A button, so with the newer pad closed it lands on the older
                // one.
                Screen.press(Keys.Enter);
                older.close();
                // With no windows left, both this press and the OemQuotes one reach wmKeyDown,
                // giving hook its 2.
                Screen.press(Keys.Z);
                Screen.press(Keys.OemQuotes);
                Screen.close();
            }

            public override void wmKeyDown()
            {
                hook++;
            }
        }

        [Fact]
        public void KeyGoesToNewestFocusedWindowThenToTheGame()
        {
            Screen.reset();
            KeyGame g = new KeyGame();
            Assert.Equal(1, g.newer.presses);
            Assert.Equal(1, g.older.presses);
            Assert.Equal(2, g.hook);
            // Each press leaves Z released in the static key table, so no key stays held into
            // other tests.
            Assert.Equal(0, TUKey.s_sbaKey[(int)Keys.Z]);
        }

        [Fact]
        public void OutlineAndWindowBorderDrawInsideTheirBox()
        {
            int edge = 0, inside = 0, border = 0, window = 0, corner = 0;
            Screen.paint(() => {
                // A stroke of 4 on a 40 by 40 box from (10, 10) should colour x 12 and leave the
                // middle at (30, 30) unpainted.
                TUGame.draw(new TU2DRect(10, 10, 40, 40).setStroke(4).setColor(unchecked((int)0xff00ff00)), 0, 0);
                TUWindow w = new TUWindow(100, 10, 60, 60, unchecked((int)0xff0000ff));
                // -1 is 0xffffffff, so the border is white. Pixel 2 in from the window edge keeps
                // the window's blue, while pixel 5 in is border.
                w.setBorder(2, 4, -1);
                w.draw();
                edge = Screen.rgb(12, 30);
                inside = Screen.rgb(30, 30);
                border = Screen.rgb(105, 40);
                window = Screen.rgb(102, 40);
                corner = Screen.rgb(104, 14);
            });
            Assert.Equal(0x00ff00, edge);
            Assert.Equal(BG, inside);
            Assert.Equal(0xffffff, border);
            Assert.Equal(0x0000ff, window);
            // The border's corners are round.
            Assert.Equal(0x0000ff, corner);
        }

        [Fact]
        public void ArcFillsItsPieCounterClockwiseFromThreeOClock()
        {
            int[] px = null;
            Screen.paint(() => {
                TUGame.setColor(0xff00ff00);
                // The box 100 to 140 gives centre (120, 120) and radius 20. Screen y grows
                // downward, so (130, 110) is the upper right. (137, 103) is about 24 from the
                // centre.
                TUGame.fillArc(100, 100, 40, 40, 0, 90);
                px = new[] { Screen.rgb(130, 110), Screen.rgb(110, 110), Screen.rgb(130, 130), Screen.rgb(137, 103) };
            });
            // Only the upper right quarter is filled, and its corner lies outside the circle.
            Assert.Equal(new[] { 0x00ff00, BG, BG, BG }, px);
        }

        [Fact]
        public void EllipseFillsOrOutlinesItsBox()
        {
            int[] px = null;
            Screen.paint(() => {
                TUGame.draw(new TU2DEllipse(10, 10, 60, 30).setFill(1).setColor(unchecked((int)0xffff0000)), 0, 0);
                // No colour is set on this ellipse, and the test expects its outline in white. The
                // stroke of 3 reaches x 101 but not x 105 or the centre at 130.
                TUGame.draw(new TU2DEllipse(100, 10, 60, 30).setStroke(3), 0, 0);
                px = new[] { Screen.rgb(40, 25), Screen.rgb(12, 12), Screen.rgb(101, 25), Screen.rgb(105, 25), Screen.rgb(130, 25) };
            });
            Assert.Equal(new[] { 0xff0000, BG, 0xffffff, BG, BG }, px);
        }

        [Fact]
        public void RoundRectsLeaveTheirCornersClear()
        {
            int[] filled = null, outlined = null, stroked = null;
            Screen.paint(() => {
                TUGame.draw(new TU2DRoundRect(10, 10, 40, 40, 16, 16).setFill(1).setColor(unchecked((int)0xffff0000)), 0, 0);
                TUGame.draw(new TU2DRoundRect(60, 10, 40, 40, 16, 16).setStroke(3).setColor(unchecked((int)0xff00ff00)), 0, 0);
                TUGame.setColor(0xff0000ff);
                TUGame.setStroke(4);
                TUGame.drawRoundRect(200, 10, 40, 40, 8, 8);
                // Puts the shared stroke back to 1 so later drawing in this or other tests is not
                // affected.
                TUGame.setStroke(1);
                // Corner, straight edge, middle, and a point on the corner's arc.
                filled = new[] { Screen.rgb(11, 11), Screen.rgb(10, 30), Screen.rgb(30, 30), Screen.rgb(13, 13) };
                outlined = new[] { Screen.rgb(61, 11), Screen.rgb(61, 30), Screen.rgb(70, 30), Screen.rgb(63, 13) };
                // The rect spans x 200 to 239 and y 10 to 49. A stroke of 4 covers x 203 and y 47
                // but not x 205.
                stroked = new[] { Screen.rgb(200, 10), Screen.rgb(203, 30), Screen.rgb(205, 30), Screen.rgb(220, 47) };
            });
            Assert.Equal(new[] { BG, 0xff0000, 0xff0000, 0xff0000 }, filled);
            Assert.Equal(new[] { BG, 0x00ff00, BG, 0x00ff00 }, outlined);
            Assert.Equal(new[] { BG, 0x0000ff, BG, 0x0000ff }, stroked);
        }

        [Fact]
        public void TextDrawsGlyphsAndContinuesOnTheNextLine()
        {
            int space = 0, square = 0, next = 0, chars = 0, shared = 0, sharedChars = 0;
            Screen.paint(() => {
                TUGame.setFont(24);
                TUGame.setColor(0xffffffff);
                // A half-width space advances 12, so the square starts at x 22; its glyph fills
                // about columns 2-19 and rows 4-22 of its 24 by 24 cell.
                TUGame.draw(" \u25a0", 10, 10);
                TUGame.draw("\u25a0");
                // A char array made from characters alone draws in white.
                TUGame.draw(new TU2DCharArray("\u25a0".ToCharArray()), 100, 10);
                space = Screen.rgb(16, 26);
                square = Screen.rgb(32, 26);
                // (20, 50) lies in the square that the position-less draw put on the line below,
                // starting again at x 10.
                next = Screen.rgb(20, 50);
                chars = Screen.rgb(110, 26);
                // With no panel font set, text and the next line take the shared font.
                TUGame.set((TUFont)null);
                TUGame.draw("\u25a0", 200, 10);
                TUGame.draw("\u25a0");
                TUGame.draw(new TU2DCharArray("\u25a0".ToCharArray()), 250, 10);
                float size = TUGame.getFontSize();
                // y 10 + 1.5 × size samples the line below the first draw in the shared font, and
                // 10 + size / 2 samples the middle of the first line.
                shared = Screen.rgb(210, (int)(10 + size * 1.5f));
                sharedChars = Screen.rgb(260, (int)(10 + size / 2));
            });
            Assert.Equal(BG, space);
            Assert.Equal(0xffffff, square);
            Assert.Equal(0xffffff, next);
            Assert.Equal(0xffffff, chars);
            Assert.Equal(0xffffff, shared);
            Assert.Equal(0xffffff, sharedChars);
        }

        static string save(Bitmap bmp, string name)
        {
            // Writes beside the test binaries but returns only the bare name, which the callers
            // then pass on as a relative path.
            bmp.Save(AppDomain.CurrentDomain.BaseDirectory + name);
            return name;
        }

        [Fact]
        public void ImageFromFileKeepsItsTransparency()
        {
            Bitmap bmp = new Bitmap(8, 8);
            using (Graphics gr = Graphics.FromImage(bmp)) {
                // A new Bitmap starts fully transparent, so only the left 4 columns are red and
                // the right half stays clear.
                gr.FillRectangle(Brushes.Red, 0, 0, 4, 8);
            }
            string name = save(bmp, "half.png");
            int opaque = 0, clear = 0, sub = 0;
            Screen.paint(() => {
                TUImage tui = new TUImage(name);
                TUGame.draw(tui, 20, 20);
                // The subimage takes columns 4 to 7, the clear half, so nothing shows at (41, 24).
                TUGame.draw(tui.getSubimage(4, 0, 4, 8), 40, 20);
                opaque = Screen.rgb(21, 24);
                clear = Screen.rgb(26, 24);
                sub = Screen.rgb(41, 24);
            });
            Assert.Equal(0xff0000, opaque);
            Assert.Equal(BG, clear);
            Assert.Equal(BG, sub);
        }

        [Fact]
        public void ChipSheetFromCsvDrawsTheChosenChip()
        {
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics gr = Graphics.FromImage(bmp)) {
                // The 16 by 16 sheet, cut into 8 by 8 chips by the CSV row, numbers its chips row
                // by row. Chip 1 is the lime top right, chip 3 the white bottom right, and chips 0
                // and 2 stay clear.
                gr.FillRectangle(Brushes.Lime, 8, 0, 8, 8);
                gr.FillRectangle(Brushes.White, 8, 8, 8, 8);
            }
            string csv = AppDomain.CurrentDomain.BaseDirectory + "chips.csv";
            // The CSV row holds the image file and the 8 by 8 chip size.
            File.WriteAllText(csv, save(bmp, "sheet.png") + ", 8, 8\n");
            int one = 0, three = 0, colour = 0;
            Screen.paint(() => {
                TUImageChip tuic = TUImageChip.create(new TUCSV(csv))[0];
                tuic.draw(1, 50, 50);
                tuic.draw(3, 70, 50);
                // Colour chips made in two steps.
                TUImageChip two = new TUImageChip(8, 8);
                two.set(colours(0xffff0000, 0xff00ff00));
                // Chip 1 of a colour sheet is its second colour, green.
                two.draw(1, 90, 50);
                one = Screen.rgb(54, 54);
                three = Screen.rgb(74, 54);
                colour = Screen.rgb(94, 54);
            });
            Assert.Equal(0x00ff00, one);
            Assert.Equal(0xffffff, three);
            Assert.Equal(0x00ff00, colour);
        }

        class MapGame : TUGameMesh<int>
        {
            public int[] cells = new int[4];

            public override void wmCreate()
            {
                setClientSize(320, 240);
            }

            public override void wmLoad()
            {
                // The second map takes the first one's place.
                initMesh(1, 1, 1, 0).set(16, 16, colours(0xffffffff));
                // With 16-pixel cells, cell (x, y) covers x × 16 to x × 16 + 15. The grid is 4
                // cells wide, so x 70 lies past its 64-pixel edge and reads 0.
                initMesh(4, 3, 1, 0).set(16, 16, colours(0xffff0000, 0xff00ff00, 0xff0000ff));
                // Cell (1, 0) gets chip 1, green, seen at (24, 8); cell (0, 0) keeps chip 0, red.
                setMesh(1, 0, 1);
                // setMeshType also changes what is drawn: cell (2, 1) spans x 32 to 47 and y 16 to
                // 31 and shows chip 2, blue, at (40, 24).
                setMeshType(2, 1, 2);
            }

            public override void wmPaint()
            {
                base.wmPaint();
                cells[0] = Screen.rgb(8, 8);
                cells[1] = Screen.rgb(24, 8);
                cells[2] = Screen.rgb(40, 24);
                cells[3] = Screen.rgb(70, 8);
                Screen.close();
            }
        }

        [Fact]
        public void MeshDrawsColourChipsInItsCells()
        {
            Screen.reset();
            MapGame g = new MapGame();
            Assert.Equal(new[] { 0xff0000, 0x00ff00, 0x0000ff, 0 }, g.cells);
        }

        static TUColor[] colours(params uint[] argb)
        {
            // Casting a non-constant uint to int wraps in the default unchecked context, so ARGB
            // values above 0x7fffffff reach TUColor's int constructor without throwing.
            return Array.ConvertAll(argb, c => new TUColor((int)c));
        }

        [Fact]
        public void MapCellPicksSheetAndChipUnderGridLines()
        {
            int[] px = new int[5];
            Screen.paint(() => {
                TUImageMap<int> map = new TUImageMap<int>(2, 1, 0);
                map.set(new[] { new TUImageChip(16, 16, colours(0xffff0000, 0xff00ff00)), new TUImageChip(16, 16, colours(0xff0000ff, 0xffffff00)) });
                // 1025 is chip 1 of sheet 1.
                map.seti(1, 0, 1025);
                // Grid lines of width 2 cover the last columns and rows of each 16-pixel cell, so
                // (15, 5) and (5, 15) read white. The map ends at x 32, so (33, 5) stays BG.
                map.setGrid(new TUColor(-1), 2);
                TUGame.draw(map, 0, 0);
                px = new[] { Screen.rgb(8, 8), Screen.rgb(24, 8), Screen.rgb(15, 5), Screen.rgb(5, 15), Screen.rgb(33, 5) };
            });
            Assert.Equal(new[] { 0xff0000, 0xffff00, 0xffffff, 0xffffff, BG }, px);
        }

        [Fact]
        public void WindowTextTakesTheWindowFont()
        {
            int text = 0, item = 0, cell = 0;
            Screen.paint(() => {
                int blue = unchecked((int)0xff0000ff);
                // Without setFont, a window's text takes the panel's first font, 24.
                TUTextWindow tw = new TUTextWindow(0, 0, 100, 60, blue).add("\u25a0");
                TUWindow iw = new TUWindow(100, 0, 100, 60, blue);
                iw.setFont(40);
                iw.add("\u25a0", 0, 0);
                TUTableWindow tab = new TUTableWindow(1, 1, 200, 0, 100, 100, blue);
                tab.setFont(40);
                tab.set(0, 0, "\u25a0");
                tab.setAlign(0, 0.5f);
                foreach (TUWindow w in new TUWindow[] { tw, iw, tab }) {
                    // Setting the shared font to 16 before each draw checks that each window
                    // ignores it in favour of its own font.
                    TUGame.setFont(16);
                    w.draw();
                }
                text = Screen.rgb(18, 23);
                item = Screen.rgb(128, 32);
                // Centred on y 50 in the 40 font, the square's top lies above y 47.
                cell = Screen.rgb(215, 47);
            });
            Assert.Equal(new[] { 0xffffff, 0xffffff, 0xffffff }, new[] { text, item, cell });
        }

        class MenuGame : TUGame, TUCommandWindow.Listener
        {
            public List<string> heard = new List<string>();
            public TUCommandWindow menu;
            public int cursor, other;

            public override void wmLoad()
            {
                menu = new TUCommandWindow(1, 3, 0, 0, 100, 90, unchecked((int)0xff0000ff));
                // Three rows in a 90-high window give 30-pixel rows, so (90, 75) lies in row 2 and
                // (90, 15) in row 0.
                menu.set(new[] { "a", "b", "c" });
                menu.setCursor(new TU2DRect(0, 0, 100, 30).setFill(1).setColor(unchecked((int)0x80ffffff)));
                menu.setCursor(0);
                menu.setChoice(this);
                add(menu);
                // Down three times wraps round to the first row, up then goes to the last.
                Screen.press(Keys.Down);
                Screen.press(Keys.Down);
                Screen.press(Keys.Down);
                Screen.press(Keys.Up);
                // Enter chooses the current row, 2 after the wrap round; X then cancels, both
                // reaching the listener.
                Screen.press(Keys.Enter);
                Screen.press(Keys.X);
            }

            public override void wmPaint()
            {
                base.wmPaint();
                cursor = Screen.rgb(90, 75);
                other = Screen.rgb(90, 15);
                // Dropping the listener first means the Escape below closes the menu instead of
                // adding a third entry to heard.
                menu.setChoice(null);
                Screen.press(Keys.Escape);
                Screen.close();
            }

            public void choice(TUCommandWindow tucw, int c)
            {
                heard.Add("choice " + c);
            }

            public void cancel(TUCommandWindow tucw)
            {
                heard.Add("cancel");
            }
        }

        [Fact]
        public void CommandWindowMovesChoosesAndCancels()
        {
            Screen.reset();
            MenuGame g = new MenuGame();
            Assert.Equal(new[] { "choice 2", "cancel" }, g.heard);
            // The half-clear cursor is drawn once over the blue window.
            Assert.InRange(g.cursor, 0x7c7cff, 0x8484ff);
            Assert.Equal(0x0000ff, g.other);
            // Without a listener, cancel closes the window itself.
            Assert.Equal(0, g.menu.isEnable());
        }

        class Status : TUStatusWindow
        {
            public Status() : base(2, 1, 0, 0, 200, 40, unchecked((int)0xff0000ff), 4, 0, 0, 0)
            {
            }

            public string number()
            {
                // Slot 1 of m_draw holds the number drawn for column 1, the one bound by
                // setColumnRef.
                return ((TU2DNumber)m_draw[1]).getString();
            }
        }

        [Fact]
        public void StatusWindowDrawsTheLiveNumber()
        {
            int[] hp = { 7 };
            string first = null, second = null;
            int lit = 0;
            Screen.paint(() => {
                Status status = new Status();
                status.setFont(24);
                status.set(0, 0, "HP");
                status.setColumnRef(1, hp);
                status.draw();
                first = status.number();
                // Changing the array after the first draw shows that each draw reads the
                // referenced value again.
                hp[0] = 12;
                status.draw();
                second = status.number();
                // The number is right aligned in the second column, which ends at x 196.
                for (int x = 170; x < 196; x++) {
                    for (int y = 8; y < 32; y++) {
                        if (Screen.rgb(x, y) == 0xffffff) {
                            lit++;
                        }
                    }
                }
            });
            Assert.Equal("7", first);
            Assert.Equal("12", second);
            Assert.InRange(lit, 20, 400);
        }

        [Fact]
        public void CubeFillsItsCentredBox()
        {
            int plain = 0, outside = 0, lit = 0;
            Screen.paint(() => {
                TUGame.setColor(0xff00ff00);
                // The cube of edge 40 is centred on (100, 100), so it spans x and y 80 to 119;
                // (119, 81) is inside and (122, 100) is outside.
                TUGameQV.fillCube(100, 100, 0, 40);
                TUGameQV.fillCube(200, 100, 0, 40, 1);
                plain = Screen.rgb(119, 81);
                outside = Screen.rgb(122, 100);
                lit = Screen.rgb(200, 100);
            });
            Assert.Equal(0x00ff00, plain);
            Assert.Equal(BG, outside);
            // The lit face turned to the viewer shows its colour.
            Assert.Equal(0x00ff00, lit);
        }

        class CubeGame : TUGameQV
        {
            public int[] px;

            public override void wmCreate()
            {
                setClientSize(320, 240);
            }

            public override void wmLoad()
            {
                // The blue window covers x 150 to 169 and y 110 to 129, over the centre of the 320
                // by 240 client area.
                add(new TUWindow(150, 110, 20, 20, unchecked((int)0xff0000ff)));
            }

            public override void wmPaint3D()
            {
                setColor(0xff00ff00);
                // Centred on the window's centre (160, 120), this cube spans x 140 to 179, so
                // (175, 120) is green.
                fillCube(0, 0, 0, 40);
                // y grows upward from the centre of the window.
                fillCube(60, 40, 0, 20);
            }

            public override void wmPaint()
            {
                // The base paint draws the 3D scene first and then the windows over it, so (160,
                // 120) reads the window's blue.
                base.wmPaint();
                // The second cube sits at screen y 120 - 40 = 80, so (220, 80) is green and (220,
                // 160) is empty.
                px = new[] { Screen.rgb(175, 120), Screen.rgb(160, 120), Screen.rgb(220, 80), Screen.rgb(220, 160) };
                Screen.close();
            }
        }

        [Fact]
        public void GameQVPaintsItsCubesCentredUnderTheWindows()
        {
            Screen.reset();
            CubeGame g = new CubeGame();
            Assert.Equal(new[] { 0x00ff00, 0x0000ff, 0x00ff00, 0 }, g.px);
        }

        [Fact]
        public void OrthoScalesTheDrawingToTheWindow()
        {
            int scaled = 0, past = 0, left = 0, right = 0;
            float width = 0, height = 0;
            Bitmap bmp = new Bitmap(20, 10);
            using (Graphics gr = Graphics.FromImage(bmp)) {
                gr.FillRectangle(Brushes.Red, 0, 0, 10, 10);
            }
            // 160 by 120 drawn into the 320 by 240 client area doubles every coordinate. It is set
            // before the callback, and the static state is put back after it.
            TUGame.setOrtho(160, 120);
            Screen.paint(() => {
                TUGame.setColor(0xffff0000);
                // Doubled, the 10 by 10 rect covers 0 to 19, so (19, 19) is red and (21, 21) is
                // not.
                TUGame.fillRect(0, 0, 10, 10);
                // Scaled twice, the image's edges keep their own colours.
                TUGame.draw(new TUImage(bmp), 20, 0);
                scaled = Screen.rgb(19, 19);
                past = Screen.rgb(21, 21);
                left = Screen.rgb(40, 10);
                // The 20 by 10 image at x 20 doubles to x 40 to 79. Its red left half ends at 59,
                // so x 79 falls in the clear half.
                right = Screen.rgb(79, 10);
                // Keeping the aspect ratio, 160x60 in a 320x240 window grows to 160x120.
                TUGame.setAspectRatio(1);
                TUGame.setOrtho(160, 60);
                // ortho applies the new sizes so getWidthf and getHeightf report them inside this
                // paint.
                TUGame.s_tup.ortho();
                width = TUGame.getWidthf();
                height = TUGame.getHeightf();
            });
            // Restores the static aspect and ortho settings so later tests draw unscaled.
            TUGame.setAspectRatio(0);
            TUGame.setOrtho(0, 0);
            Assert.Equal(0xff0000, scaled);
            Assert.Equal(BG, past);
            Assert.Equal(0xff0000, left);
            Assert.Equal(BG, right);
            Assert.Equal(160, width);
            Assert.Equal(120, height);
        }

        [Fact]
        public void ByteAndBitImagesDrawTheirCells()
        {
            int on = 0, off = 0, bit = 0, nobit = 0;
            Screen.paint(() => {
                // The 2 by 2 array, indexed [y, x], is stretched over 20 by 20. (15, 15) reads
                // entry [1, 1], 255, and (15, 5) reads entry [0, 1], 0.
                TUGraphicsOGL.drawByteImage(new byte[,] { { 255, 0 }, { 0, 255 } }, 0, 0, 20, 20, 0xff00ff00);
                TUGraphicsOGL.setColor(0xffffffff);
                // 0x40000000 has only bit 30 set, the second pixel from the top bit. With 4-pixel
                // cells at x 40, it covers x 44 to 47, so (46, 2) is lit and (42, 2) is not.
                TUGraphicsOGL.drawBitImage(40, 0, new uint[] { 0x40000000 }, 32, 1, 4, 4);
                on = Screen.rgb(15, 15);
                off = Screen.rgb(15, 5);
                bit = Screen.rgb(46, 2);
                nobit = Screen.rgb(42, 2);
            });
            Assert.Equal(0x00ff00, on);
            Assert.Equal(BG, off);
            Assert.Equal(0xffffff, bit);
            Assert.Equal(BG, nobit);
        }

        [DllImport("libGL.so.1")]
        static extern void glEnableClientState(uint array);

        [Fact]
        public unsafe void VertexWrappersDrawArraysAndElements()
        {
            int element = 0, array = 0;
            Screen.paint(() => {
                float[] quad = { 10, 10, 30, 10, 30, 30, 10, 30 };
                ushort[] index = { 0, 1, 2, 3 };
                float[] triangle = { 50, 10, 90, 10, 50, 50 };
                // 0x8074 is OpenGL's GL_VERTEX_ARRAY, which the pointer-based draws below need
                // enabled.
                glEnableClientState(0x8074);
                TUGraphicsOGL.setColor(0xffff0000);
                fixed (float* v = quad)
                fixed (ushort* i = index) {
                    // In OpenGL, 0x0007 is GL_QUADS, 0x1403 GL_UNSIGNED_SHORT for the indices, and
                    // 0x1406 GL_FLOAT for two-component vertices. The quad spans 10 to 30, so (20,
                    // 20) is inside.
                    TUOGL.drawElements(0x0007, 4, 0x1403, i, 2, 0x1406, v);
                }
                fixed (float* v = triangle) {
                    // 0x0004 is GL_TRIANGLES. The triangle (50, 10), (90, 10), (50, 50) contains
                    // (55, 15).
                    TUOGL.drawArrays(0x0004, 3, 2, 0x1406, v);
                }
                element = Screen.rgb(20, 20);
                array = Screen.rgb(55, 15);
            });
            Assert.Equal(0xff0000, element);
            Assert.Equal(0xff0000, array);
        }
    }
}
