/*
 * Checks the rules the drawing rests on without opening a game window. These cover CSV reading,
 * key-pad state, conversion of numbers to characters, text widths, image-map indexing and search,
 * the window list, command-cursor wrap, glyph bitmaps and TUList. Input files are written by write
 * in Shift_JIS beside the test binaries. Key tests drive TUKey.wmDown and wmUp directly and
 * release every key they press, since the key state is static. The window-list test calls
 * Screen.reset before and after, so the static list is empty for others.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using jp.sytelio.free.tugame;
using Xunit;

namespace TUGameTests
{
    /// <summary>
    /// The rules the drawing rests on, run without a game window.
    /// </summary>
    public class RuleTests
    {
        static string write(string name, string text)
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + name;
            // Writing in Shift_JIS means the CSV test covers reading that encoding, seen in 漢字
            // coming back intact.
            File.WriteAllText(path, text, Encoding.GetEncoding("shift_jis"));
            return path;
        }

        [Fact]
        public void CsvReadsShiftJisRowsAndParsesFields()
        {
            TUCSV csv = new TUCSV(write("data.csv", "漢字, 0x1F ,0,-5\nab,12,x,127\n"));
            Assert.Equal(2, csv.row());
            Assert.Equal(4, csv.column());
            Assert.Equal(8, csv.size());
            Assert.Equal("漢字", csv.get(0, 0));
            // get keeps a field's spaces as written, while parseInt accepts the padded hex and
            // reads 31.
            Assert.Equal(" 0x1F ", csv.get(0, 1));
            Assert.Equal(31, csv.parseInt(0, 1));
            Assert.Equal(12, csv.parseInt(1, 1));
            Assert.Equal(-5, csv.getSByte(0, 3));
            // Each field becomes 1 unless it reads 0: 漢字, 0x1F and -5 give 1, "0" gives 0. The
            // second row's x also gives 1.
            Assert.Equal(new byte[] { 1, 1, 0, 1 }, csv.toJagBool()[0]);
            Assert.Equal(new byte[] { 1, 1, 1, 1 }, csv.toJagBool()[1]);
            // The non-number fields make the sbyte conversion throw. The file below has rows of 2
            // and 1 fields, which come back as rows of those lengths.
            Assert.Throws<FormatException>(() => csv.toListSByte());
            TUCSV numbers = new TUCSV(write("numbers.csv", "1, -2\n3\n"));
            Assert.Equal(new sbyte[] { 1, -2 }, numbers.toListSByte()[0]);
            Assert.Equal(new sbyte[] { 3 }, numbers.toListSByte()[1]);
        }

        static int angle(params Keys[] keys)
        {
            foreach (Keys k in keys) {
                // Keys are pressed in order and all released after the angle is read, so no key
                // stays down for later tests.
                TUKey.wmDown((int)k);
            }
            int a = TUKeyPad.getAngle8();
            foreach (Keys k in keys) {
                TUKey.wmUp((int)k);
            }
            return a;
        }

        [Fact]
        public void KeyPadAnswersButtonsAndEightAngles()
        {
            Assert.Equal(-1, angle());
            // Angles count counter-clockwise from right in eighths: Right with Up is 1, Left with
            // Down 5. Opposite keys cancel to -1, so Up, Left and Down leave Left, 4.
            Assert.Equal(1, angle(Keys.Right, Keys.Up));
            Assert.Equal(5, angle(Keys.Left, Keys.Down));
            Assert.Equal(-1, angle(Keys.Left, Keys.Right));
            Assert.Equal(4, angle(Keys.Up, Keys.Left, Keys.Down));
            // Enter counts as the A button and Escape as B; both must be released for isA and isB
            // to read 0 again.
            TUKey.wmDown((int)Keys.Enter);
            TUKey.wmDown((int)Keys.Escape);
            Assert.Equal(1, TUKeyPad.isA());
            Assert.Equal(1, TUKeyPad.getA());
            Assert.Equal(1, TUKeyPad.isB());
            TUKey.wmUp((int)Keys.Enter);
            TUKey.wmUp((int)Keys.Escape);
            Assert.Equal(0, TUKeyPad.isA());
            Assert.Equal(0, TUKeyPad.isB());
        }

        class Chars : TUCharArray
        {
            public Chars(int size) : base(size)
            {
            }

            public string text()
            {
                return new string(m_ca);
            }
        }

        [Fact]
        public void CharArraySetWritesSignDigitsAndTerminator()
        {
            Chars tuca = new Chars(6);
            // set returns the count of characters written, 4 for "-305", and follows them with a
            // '\0'.
            Assert.Equal(4, tuca.set(-305, 0));
            Assert.StartsWith("-305\0", tuca.text());
            Assert.Equal(1, tuca.set(0, 0));
            Assert.StartsWith("0\0", tuca.text());
        }

        [Fact]
        public void FullWidthNumbersUseUnicodeForms()
        {
            Chars tuca = new Chars(8);
            // Mode 1 writes the full-width forms, here 3 characters for -12.
            Assert.Equal(3, tuca.set(-12, 1));
            Assert.StartsWith("－１２\0", tuca.text());
            // Sets the shared 24 font, which the number with a null font uses; its three
            // full-width characters then measure 3 × 24 = 72.
            TUFont.setFont(TUFont.getTUFont(24));
            TU2DNumber number = new TU2DNumber(-12, 1, null);
            Assert.Equal("－１２", number.getString());
            Assert.Equal(72, number.getWidth());
            Assert.Equal("！Ａ～", new string(TUCharArray.toZenkaku("!A~")));
        }

        [Fact]
        public void TextWidthCountsHalfWidthAsHalfAndCsvRowsSetTheFont()
        {
            TUFont.setFont(TUFont.getTUFont(24));
            TUCharArray tuca = new TUCharArray("A漢".ToCharArray());
            // Length counts half-width units: A is 1 and 漢 is 2, so 3. At font 24 each unit is 12
            // wide, so the whole is 36. At 48 it becomes 72.
            Assert.Equal(3, tuca.getLength());
            Assert.Equal(12, tuca.getWidth(0));
            Assert.Equal(36, tuca.getWidth());
            Assert.Equal(72, new TU2DString("A漢", new TUFont(48)).getWidth());
            TU2DString[] rows = TU2DString.create(new TUCSV(write("text.csv", "大,5,6,0xff00ff00,32\nsmall,1,2,-1\n")));
            // A fifth field of 32 sets the first row's size. The second row has only four fields
            // and keeps the shared 24.
            Assert.Equal(32, rows[0].getHeight());
            Assert.Equal(24, rows[1].getHeight());
        }

        [Fact]
        public void ImageMapWrapsMeasuresAndSearches()
        {
            TUImageMap<int> map = new TUImageMap<int>(10, 4, 0);
            // Even before looping is set, distances are measured round the edge: 1 and 9 on a
            // width of 10 are 2 apart, and 0 and 3 on a height of 4 are 1 apart.
            Assert.Equal(2, map.getDistanceX(1, 9));
            Assert.Equal(1, map.getDistanceY(0, 3));
            Assert.Equal(-1, map.getIndex(-1, 0));
            // Without looping, x 10 is off the map, so getIndex answers -1 and seti answers 0 and
            // writes nothing. After setLoop, -1 wraps to 9 and (10, 4) wraps to (0, 0).
            Assert.Equal(0, map.seti(10, 0, 3));
            map.setLoop(1, 1);
            Assert.Equal(9, map.getIndex(-1, 0));
            Assert.Equal(1, map.seti(10, 4, 3));
            Assert.Equal(3, map.getTypei(0, 0));
            map.seti(3, 2, 5);
            map.seti(8, 2, 5);
            // (3,2) lies 2 from (5,2), (8,2) lies 3; the range is strict.
            Assert.Equal(23, map.search(5, 2, new[] { 5 }, 4));
            Assert.Equal(-1, map.search(5, 2, new[] { 5 }, 2));
            map.setType(new[] { 0, 7 });
            map.sett(0, 1);
            // With the table {0, 7} in place, cell (0, 0) answers 7 where it answered its stored 3
            // before.
            Assert.Equal(7, map.getTypei(0, 0));
            Assert.Equal(1, map.isType(0, 0, new[] { 4, 7 }));
        }

        [Fact]
        public void WindowListEnablesGetsAndRemovesByIndex()
        {
            Screen.reset();
            TUWindow first = new TUWindow(), second = new TUWindow();
            Assert.Equal(0, TUGame.add(first));
            Assert.Equal(1, TUGame.add(second));
            // The enable array is longer than the two-window list; entry 0 disables the first
            // window and entry 1 enables the second.
            TUGame.setWindowEnable(new byte[] { 0, 1, 1 });
            Assert.Equal(0, TUGame.isWindow(0));
            Assert.Equal(1, TUGame.isWindow(1));
            Assert.Equal(1, TUGame.remove(first));
            // Removing a window that is already gone answers 0. The survivor moves up to index 0.
            Assert.Equal(0, TUGame.remove(first));
            Assert.Same(second, TUGame.getWindow(0));
            Screen.reset();
        }

        [Fact]
        public void CommandCursorWrapsOverFilledRowsOnly()
        {
            TUCommandWindow tucw = new TUCommandWindow(1, 5, 0, 0, 100, 100, -1);
            tucw.set(new[] { "a", "b", "c" });
            tucw.setCursor(0);
            // Five rows are allowed but only three are filled, so getRow answers 3. Up from row 0
            // wraps to row 2, not to row 4.
            Assert.Equal(3, tucw.getRow());
            tucw.wmKeyPadPressUp();
            Assert.Equal(2, tucw.m_iCursor);
            tucw.wmKeyPadPressDown();
            Assert.Equal(0, tucw.m_iCursor);
            tucw.wmKeyPadPressRight();
            Assert.Equal(2, tucw.m_iCursor);
            tucw.wmKeyPadPressLeft();
            Assert.Equal(0, tucw.m_iCursor);
            tucw.close();
        }

        [Fact]
        public unsafe void GlyphBitmapsHoldTheDrawnText()
        {
            Bitmap bmp = new Bitmap(24, 24);
            TUGraphics.drawText(bmp, "\u25a0", TUFont.getFont(), 0, 0, Color.White);
            byte[] data = TUGraphicsOGL.copyData(bmp);
            // Pixel (10, 16) lies inside the square, bytes B, G, R, A.
            Assert.Equal(new byte[] { 255, 255, 255, 255 }, new ArraySegment<byte>(data, (16 * 24 + 10) * 4, 4));
            Assert.Equal(0, data[3]);
            byte[,] glyph = TUGraphics.getFontImageByte('\u25a0', TUFont.getFont());
            // The byte glyph is indexed [y, x], so [16, 10] is the same pixel as above.
            Assert.Equal(255, glyph[16, 10]);
            Assert.Equal(0, glyph[0, 0]);
        }

        [Fact]
        public void GlyphBitRowsMatchTheByteImage()
        {
            Font font = TUFont.getFont();
            foreach (char c in "\u25a0A漢") {
                uint[] bits = TUGraphics.getFontImageBit(c, font);
                byte[,] bytes = TUGraphics.getFontImageByte(c, font);
                for (int y = 0; y < 24; y++) {
                    uint row = 0;
                    for (int x = 0; x < 24; x++) {
                        if (bytes[y, x] != 0) {
                            // Bit 31 holds x 0, so a 24-pixel row fills only the top 24 bits of
                            // each word.
                            row |= 1u << (31 - x);
                        }
                    }
                    Assert.Equal(row, bits[y]);
                }
            }
        }

        [Fact]
        public void ListAddsAndRemoves()
        {
            TUList<int> list = new TUList<int>();
            list.add(1);
            list.addAll(new[] { 2, 3, 2, 2 });
            // remove takes out only the first 2, leaving the later two.
            list.remove(2);
            Assert.Equal(new[] { 1, 3, 2, 2 }, list);
            Assert.Equal(4, list.size());
            // removeAll drops every match and answers true if anything was removed. Given the list
            // itself, it empties it.
            Assert.True(list.removeAll(new[] { 2, 9 }));
            Assert.Equal(new[] { 1, 3 }, list);
            Assert.False(list.removeAll(new[] { 9 }));
            Assert.True(list.removeAll(list));
            Assert.Equal(0, list.size());
            list.add(4);
            list.clear();
            Assert.Equal(0, list.size());
        }
    }
}
