/*
 * Takes a command link through plain, hover and pressed states on a shown form and checks the
 * background and border colour of each paint. It then checks that releasing the button counts one
 * click and clears MousePressed. Mouse input arrives as raw messages through Control's protected
 * WndProc, which is reached by reflection.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using FendeZo.Windows.Forms;
using Xunit;

namespace FendeZo.Tests
{
    public class FlexCommandLinkTests
    {
        // Hands a window message to the control as its message loop would.
        private static void Send(Control control, int msg)
        {
            // 0x0201 and 0x0202 are WM_LBUTTONDOWN and WM_LBUTTONUP. For the down message, wParam
            // 1 is MK_LBUTTON. lParam packs the point (20, 20), with y in the high word and x in
            // the low word.
            object[] args = { Message.Create(control.Handle, msg, msg == 0x0201 ? (IntPtr)1 : IntPtr.Zero, (IntPtr)((20 << 16) | 20)) };
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, args);
        }

        [Fact]
        public void HoverAndPressChangeThePaintAndClickReachesTheCaller()
        {
            FlexCommandLink link = new FlexCommandLink { BackColorOne = Color.Black, BackColorTwo = Color.Black, BorderColor = Color.Gray,
                HoverBackColorOne = Color.Red, HoverBackColorTwo = Color.Red, HoverBorderColor = Color.Blue, PressedBorderColor = Color.Yellow,
                Thumbnail = new Bitmap(16, 16), TitleColor = Color.White, DescriptionColor = Color.Cyan };
            Graphics.FromImage(link.Thumbnail).Clear(Color.Lime);
            int clicks = 0;
            link.Click += delegate { clicks++; };
            using (Form form = Painted.OnForm(link))
            {
                using (Bitmap plain = Painted.Draw(link))
                {
                    Assert.True(Painted.Near(plain.GetPixel(3, 40), Color.Black));
                    // Pixel (0, 27) sits on the left edge, where the border is drawn. Pixel (3,
                    // 40) lies just inside it, on the background.
                    Assert.True(Painted.Near(plain.GetPixel(0, 27), Color.Gray));
                    Assert.True(Painted.Near(plain.GetPixel(13, 13), Color.Lime));
                    Assert.True(Painted.Any(plain, new Rectangle(28, 3, 100, 18), c => Painted.Near(c, Color.White, 40)));
                    Assert.True(Painted.Any(plain, new Rectangle(28, 22, 150, 14), c => Painted.Near(c, Color.Cyan, 40)));
                }

                // Calls OnMouseEnter directly, so the hover state does not depend on where the
                // real pointer is.
                typeof(Control).GetMethod("OnMouseEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(link, new object[] { EventArgs.Empty });
                using (Bitmap hover = Painted.Draw(link))
                {
                    Assert.True(Painted.Near(hover.GetPixel(3, 40), Color.Red));
                    Assert.True(Painted.Near(hover.GetPixel(0, 27), Color.Blue));
                }

                Send(link, 0x0201);
                using (Bitmap pressed = Painted.Draw(link))
                {
                    Assert.True(Painted.Near(pressed.GetPixel(0, 27), Color.Yellow));
                }
                Send(link, 0x0202);
                Assert.Equal(1, clicks);
                Assert.False(link.MousePressed);
            }
        }
    }
}
