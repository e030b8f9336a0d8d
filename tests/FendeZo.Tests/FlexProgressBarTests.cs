/*
 * Exercises FlexProgressBar in four ways: the range rules of Minimum, Maximum and Value; pixel
 * checks of each fill style with glass overlay and status text; marquee movement seen through the
 * message loop; and the switch from the system renderer to the custom one when visual styles go
 * away. Pump runs Application.DoEvents so that marshalled marquee updates arrive, then reads
 * MarqueeRectangle.X as the marquee's position.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using FendeZo.Windows.Forms;
using Xunit;

namespace FendeZo.Tests
{
    public class FlexProgressBarTests
    {
        // A red bar on black at half its range, 200 px wide, blocks 10 px apart by 4.
        private static FlexProgressBar HalfBar()
        {
            return new FlexProgressBar { Size = new Size(200, 21), BackColorOne = Color.Black, BackColorTwo = Color.Black,
                BarColorOne = Color.Red, BarColorTwo = Color.Red, BlockWidth = 10, BlockSpacing = 4, Value = 50 };
        }

        [Fact]
        public void KeepsMinimumMaximumAndValueInsideTheRange()
        {
            // Value 5 is raised to the new Minimum of 20. It is then held at 20 when set to 3, and
            // at the default Maximum of 100 when set to 150.
            FlexProgressBar bar = new FlexProgressBar { Value = 5 };
            bar.Minimum = 20;
            Assert.Equal(20, bar.Minimum);
            Assert.Equal(20, bar.Value);
            bar.Value = 3;
            Assert.Equal(20, bar.Value);
            bar.Value = 150;
            Assert.Equal(100, bar.Value);

            // Lowering Maximum pulls Value down to it. A Maximum below Minimum drags Minimum down
            // too, here from 20 to 10.
            bar.Maximum = 60;
            Assert.Equal(60, bar.Value);
            bar.Maximum = 10;
            Assert.Equal(10, bar.Minimum);
            Assert.Equal(10, bar.Value);

            // Minimum has a floor of 0.
            bar.Minimum = -5;
            Assert.Equal(0, bar.Minimum);

            // Maximum has a floor of 1. Value, still 10, drops to the new Maximum.
            bar.Maximum = 0;
            Assert.Equal(1, bar.Maximum);
            Assert.Equal(0, bar.Minimum);
            Assert.Equal(1, bar.Value);

            // Raising Minimum past Maximum pushes Maximum up to it, and Value with it.
            bar.Minimum = 5;
            Assert.Equal(5, bar.Maximum);
            Assert.Equal(5, bar.Value);
        }

        [Fact]
        public void DrawsEachStyleWithOverlayAndStatusTextAndRaisesProgressChanged()
        {
            FlexProgressBar bar = HalfBar();
            int changes = 0;
            bar.ProgressChanged += delegate { changes++; };
            using (Form form = Painted.OnForm(bar))
            {
                using (Bitmap smooth = Painted.Draw(bar))
                {
                    // Value 50 of 0 to 100 fills half of the 200 px bar, so x 90 is red and x 110
                    // is black.
                    Assert.True(Painted.Near(smooth.GetPixel(14, 10), Color.Red));
                    Assert.True(Painted.Near(smooth.GetPixel(90, 10), Color.Red));
                    Assert.True(Painted.Near(smooth.GetPixel(110, 10), Color.Black));
                }

                bar.Style = FlexProgressBarStyles.Blocks;
                using (Bitmap blocks = Painted.Draw(bar))
                {
                    Assert.True(Painted.Near(blocks.GetPixel(5, 10), Color.Red));
                    // x 14, red in Smooth, is black here, so it falls in a gap between blocks.
                    Assert.True(Painted.Near(blocks.GetPixel(14, 10), Color.Black));
                    Assert.True(Painted.Near(blocks.GetPixel(110, 10), Color.Black));
                }

                bar.Style = FlexProgressBarStyles.SmoothBlocks;
                using (Bitmap smoothBlocks = Painted.Draw(bar))
                {
                    Assert.True(Painted.Near(smoothBlocks.GetPixel(14, 10), Color.Red));
                    Assert.True(Painted.Near(smoothBlocks.GetPixel(16, 10), Color.Black));
                }

                bar.Style = FlexProgressBarStyles.Smooth;
                bar.GlassOverlay = true;
                using (Bitmap glass = Painted.Draw(bar))
                {
                    // The overlay lightens the upper half of the fill at y 5 but not the lower
                    // half at y 15. Without GlassOverlaySpring, the unfilled part stays black.
                    Assert.False(Painted.Near(glass.GetPixel(50, 5), Color.Red));
                    Assert.True(Painted.Near(glass.GetPixel(50, 15), Color.Red));
                    Assert.True(Painted.Near(glass.GetPixel(150, 5), Color.Black));
                }
                bar.GlassOverlaySpring = true;
                using (Bitmap spring = Painted.Draw(bar))
                {
                    // GlassOverlaySpring carries the overlay past the fill into the unfilled right
                    // half.
                    Assert.False(Painted.Near(spring.GetPixel(150, 5), Color.Black));
                }

                bar.EnableStatusText = true;
                bar.StatusText = "50%";
                bar.StatusTextColor = Color.Cyan;
                using (Bitmap status = Painted.Draw(bar))
                {
                    // The status text lands within the last 40 px, at the right-hand end, and none
                    // of it falls over the filled left half.
                    Assert.True(Painted.Any(status, new Rectangle(160, 0, 40, 21), c => Painted.Near(c, Color.Cyan, 60)));
                    Assert.False(Painted.Any(status, new Rectangle(0, 0, 100, 21), c => Painted.Near(c, Color.Cyan, 60)));
                }

                // Assigning the same Value still raises ProgressChanged, so two assignments of 50
                // count 2.
                bar.Value = 50;
                bar.Value = 50;
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void MarqueeMovesOnceShownAndStopsWhenLeft()
        {
            FlexProgressBar bar = HalfBar();
            // Set to Marquee long before it has a handle, as a form's designer code would.
            FlexProgressBar other = new FlexProgressBar { Style = FlexProgressBarStyles.Marquee };
            using (Form form = Painted.OnForm(bar))
            {
                bar.Style = FlexProgressBarStyles.Marquee;
                // Painted before the loop posts its first rectangle.
                Painted.Draw(bar).Dispose();
                // X must grow between two 300 ms pumps. This shows that the marquee thread
                // advances the rectangle and that the message loop delivers the change.
                int first = Pump(bar, 300);
                int later = Pump(bar, 300);
                Assert.True(later > first, "the marquee moved from " + first + " to " + later);
                using (Bitmap marquee = Painted.Draw(bar))
                {
                    // Math.Max keeps the sample inside the bitmap when X is below 0. The pixel 2
                    // px past the marquee's left edge must be bar red.
                    Assert.True(Painted.Near(marquee.GetPixel(Math.Max(later + 2, 2), 10), Color.Red));
                }

                // A marquee block at BarColorAngle 0 runs from BarColorOne on its left to BarColorTwo
                // on its right. The rectangle is read and painted in one UI-thread step.
                bar.BarColorTwo = Color.Blue;
                bar.BarColorAngle = 0;
                bar.BlockWidth = 20;
                bar.MarqueeStyle = FlexProgressBarMarqueeStyles.Blocks;
                int x;
                // Waits in 20 ms steps until X is between 2 and 150, so both sampled pixels, x and
                // x + 19, lie inside the 200 px bar.
                while ((x = Pump(bar, 20)) < 2 || x > 150) { }
                using (Bitmap blocks = Painted.Draw(bar))
                {
                    Color left = blocks.GetPixel(x, 10), right = blocks.GetPixel(x + 19, 10);
                    Assert.True(left.R > left.B && right.B > right.R, "block from " + left + " to " + right);
                }

                // The second bar runs its own marquee once it gets a handle, and goes on when the
                // first bar leaves Marquee.
                form.Controls.Add(other);
                bar.Style = FlexProgressBarStyles.Smooth;
                // A 100 ms pump lets any pending update land. After that, X must hold still
                // through another 300 ms.
                int stopped = Pump(bar, 100);
                int otherX = other.MarqueeRectangle.X;
                Assert.Equal(stopped, Pump(bar, 300));
                Assert.True(other.MarqueeRectangle.X > otherX, "the second marquee stayed at " + otherX);
            }
        }

        // Runs the message loop for a while, as the program's own loop would, and tells where the
        // marquee stands.
        private static int Pump(FlexProgressBar bar, int milliseconds)
        {
            // Runs against the clock. The 5 ms sleep keeps the loop from spinning while the
            // marquee thread posts its updates.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return bar.MarqueeRectangle.X;
        }

        [Fact]
        public void SystemRendererDrawsWithVisualStylesAndFallsBackWithout()
        {
            FlexProgressBar bar = HalfBar();
            using (Form form = Painted.OnForm(bar))
            {
                // The failure message names the environment setting that gives visual styles,
                // without which the rest of the test cannot run.
                Assert.True(ProgressBarRenderer.IsSupported, "run with MONO_VISUAL_STYLES=gtkplus");
                bar.UseSystemRenderer = true;
                using (Bitmap system = Painted.Draw(bar))
                {
                    Assert.True(bar.UseSystemRenderer);
                    // The system renderer does not use BarColorOne, so x 50, inside the fill, is
                    // not red.
                    Assert.False(Painted.Near(system.GetPixel(50, 10), Color.Red));
                }
                bar.UseSystemVertical = true;
                Painted.Draw(bar).Dispose();
                Assert.True(bar.UseSystemRenderer);

                // With visual styles off, the next paint switches UseSystemRenderer off and draws
                // the custom red bar, and setting it to true again is refused.
                Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.NoneEnabled;
                try
                {
                    Assert.False(ProgressBarRenderer.IsSupported);
                    using (Bitmap custom = Painted.Draw(bar))
                    {
                        Assert.False(bar.UseSystemRenderer);
                        Assert.True(Painted.Near(custom.GetPixel(50, 10), Color.Red));
                    }
                    bar.UseSystemRenderer = true;
                    Assert.False(bar.UseSystemRenderer);
                }
                finally
                {
                    // Turns visual styles back on. The setting holds for the whole process, and
                    // the tests run one after another.
                    Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled;
                }
            }
        }
    }
}
