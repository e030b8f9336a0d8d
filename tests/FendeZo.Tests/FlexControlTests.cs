/*
 * Paints a bare FlexControl on a form and reads its pixels. It checks the gradient direction, the
 * clamping of BackColorAngle to the range -360 to 360, each border style, and the disabled border
 * colour.
 */
using System.Drawing;
using System.Windows.Forms;
using FendeZo.Windows.Forms;
using Xunit;

namespace FendeZo.Tests
{
    public class FlexControlTests
    {
        [Fact]
        public void PaintsTheGradientAtTheClampedAngle()
        {
            FlexControl control = new FlexControl { Size = new Size(100, 60), BackColorOne = Color.Red, BackColorTwo = Color.Blue, BorderStyle = FlexBorderStyles.None };
            using (Form form = Painted.OnForm(control))
            {
                using (Bitmap vertical = Painted.Draw(control))
                {
                    // At the default angle the gradient runs top to bottom, so the top row is near
                    // BackColorOne and the bottom row near BackColorTwo, within 20.
                    Assert.True(Painted.Near(vertical.GetPixel(50, 1), Color.Red, 20));
                    Assert.True(Painted.Near(vertical.GetPixel(50, 58), Color.Blue, 20));
                }

                // 400 is stored as 360, and at 360 the gradient runs left to right instead of the
                // default top to bottom.
                control.BackColorAngle = 400f;
                Assert.Equal(360f, control.BackColorAngle);
                using (Bitmap horizontal = Painted.Draw(control))
                {
                    Assert.True(Painted.Near(horizontal.GetPixel(1, 30), Color.Red, 20));
                    Assert.True(Painted.Near(horizontal.GetPixel(98, 30), Color.Blue, 20));
                }

                control.BackColorAngle = -500f;
                Assert.Equal(-360f, control.BackColorAngle);
            }
        }

        [Fact]
        public void DrawsEachBorderStyleAndTheDisabledColour()
        {
            FlexControl control = new FlexControl { Size = new Size(100, 60), BackColorOne = Color.White, BackColorTwo = Color.White, BorderColor = Color.Black };
            using (Form form = Painted.OnForm(control))
            {
                Assert.Equal(FlexBorderStyles.Standard, control.BorderStyle);
                using (Bitmap standard = Painted.Draw(control))
                {
                    Assert.True(Painted.Near(standard.GetPixel(0, 0), Color.Black));
                    Assert.True(Painted.Near(standard.GetPixel(0, 30), Color.Black));
                }

                control.BorderStyle = FlexBorderStyles.Rounded;
                using (Bitmap rounded = Painted.Draw(control))
                {
                    // Rounded corners leave the corner pixels unpainted, so they show the form's
                    // lime background. Halfway down the edge, at (0, 30), the border is still
                    // black.
                    Assert.True(Painted.Near(rounded.GetPixel(0, 0), form.BackColor));
                    Assert.True(Painted.Near(rounded.GetPixel(99, 59), form.BackColor));
                    Assert.True(Painted.Near(rounded.GetPixel(0, 30), Color.Black));
                }

                control.BorderStyle = FlexBorderStyles.None;
                using (Bitmap none = Painted.Draw(control))
                {
                    // With None, the white background reaches the very edge.
                    Assert.True(Painted.Near(none.GetPixel(0, 30), Color.White));
                }

                control.BorderStyle = FlexBorderStyles.Standard;
                control.Enabled = false;
                using (Bitmap disabled = Painted.Draw(control))
                {
                    // Disabled replaces BorderColor with FlexColors.Disabled, matched within 2.
                    Assert.True(Painted.Near(disabled.GetPixel(0, 30), FlexColors.Disabled, 2));
                }
            }
        }
    }
}
