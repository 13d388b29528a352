using System.Collections.Generic;
using jp.sytelio.free.tugame;
using Xunit;

namespace TUGameTests
{
    public class GameTests
    {
        class WindowGame : TUGame
        {
            public List<string> calls = new List<string>();
            public int rect, background, width, height;

            public override void wmCreate()
            {
                calls.Add("create");
                setClientSize(320, 240);
            }

            public override void wmLoad()
            {
                calls.Add("load");
                setBackground(0x203040);
            }

            public override void wmSize()
            {
                calls.Add("size");
            }

            public override void wmPaint()
            {
                calls.Add("paint");
                base.wmPaint();
                setColor(0xffff0000);
                fillRect(10, 10, 20, 20);
                rect = Screen.rgb(15, 15);
                background = Screen.rgb(50, 50);
                width = getWidthp();
                height = getHeightp();
                Screen.close();
            }
        }

        [Fact]
        public void GameWindowPaintsBackgroundAndRect()
        {
            Screen.reset();
            WindowGame g = new WindowGame();
            Assert.Equal(new[] { "create", "size", "load", "paint" }, g.calls.GetRange(0, 4));
            Assert.Equal(320, g.width);
            Assert.Equal(240, g.height);
            Assert.Equal(0xff0000, g.rect);
            Assert.Equal(0x203040, g.background);
        }
    }
}
