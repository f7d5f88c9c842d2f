/*
 * Checks the SimpleEngine wrapper. Colours set through its six properties must read back with
 * their alpha intact, CreateContext must answer 1 for a real window handle and 0 for IntPtr.Zero,
 * and calling Dispose twice must not throw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ManagedSimpleEngine;
using Xunit;

namespace Plugin.Tests
{
    public class SimpleEngineTests
    {
        [Fact]
        public void ColoursSetThroughThePropertiesComeBackWithTheirAlpha()
        {
            using (SimpleEngine engine = new SimpleEngine())
            {
                engine.ColorTopCorner = Color.Red;
                engine.ColorRightFront = Color.FromArgb(1, 2, 3, 4);
                engine.ColorLeftFront = Color.FromArgb(5, 6, 7, 8);
                engine.ColorBackLeft = Color.FromArgb(9, 10, 11, 12);
                engine.ColorBackRight = Color.FromArgb(13, 14, 15, 16);
                // An alpha of 128 checks that the alpha byte survives the round trip through the
                // engine, not just the colour channels.
                engine.ColorBackBuffer = Color.FromArgb(128, 17, 18, 19);

                // Compares ToArgb values rather than Color values, because Color equality also
                // compares names: Color.Red would not equal a colour rebuilt from its ARGB value.
                Assert.Equal(new[] { Color.Red.ToArgb(), Color.FromArgb(1, 2, 3, 4).ToArgb(), Color.FromArgb(5, 6, 7, 8).ToArgb(),
                                     Color.FromArgb(9, 10, 11, 12).ToArgb(), Color.FromArgb(13, 14, 15, 16).ToArgb(), Color.FromArgb(128, 17, 18, 19).ToArgb() },
                             new[] { engine.ColorTopCorner.ToArgb(), engine.ColorRightFront.ToArgb(), engine.ColorLeftFront.ToArgb(),
                                     engine.ColorBackLeft.ToArgb(), engine.ColorBackRight.ToArgb(), engine.ColorBackBuffer.ToArgb() });
            }
        }

        [Fact]
        public void CreateContextAnswersOneForAWindowAndZeroForNone()
        {
            using (Form window = new Form())
            using (SimpleEngine engine = new SimpleEngine())
            {
                Assert.Equal(1, engine.CreateContext(window.Handle, 64, 64));
                // Uses the same engine again with a zero handle, which must be refused with 0.
                Assert.Equal(0, engine.CreateContext(IntPtr.Zero, 64, 64));
            }
        }

        [Fact]
        public void SecondDisposeFreesNothingTwice()
        {
            SimpleEngine engine = new SimpleEngine();
            engine.Dispose();
            engine.Dispose();
        }
    }
}
