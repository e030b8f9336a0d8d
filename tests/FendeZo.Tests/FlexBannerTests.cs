/*
 * Paints a banner in solid colours on a form and samples the bitmap: red thumbnail, white
 * background beside it, blue title and lime description. It then checks that the thumbnail turns
 * grey and the title loses its blue when the banner is disabled.
 */
using System.Drawing;
using System.Windows.Forms;
using FendeZo.Windows.Forms;
using Xunit;

namespace FendeZo.Tests
{
    public class FlexBannerTests
    {
        [Fact]
        public void PaintsThumbnailTitleAndDescriptionAndTheGreyThumbnailWhenDisabled()
        {
            Bitmap picture = new Bitmap(100, 60);
            using (Graphics graphics = Graphics.FromImage(picture)) graphics.Clear(Color.Red);
            FlexBanner banner = new FlexBanner { Size = new Size(300, 70), BackColorOne = Color.White, BackColorTwo = Color.White,
                Thumbnail = picture, ThumbnailSize = new Size(32, 32), TitleColor = Color.Blue, DescriptionColor = Color.Lime };
            // The 100 x 60 picture comes back as 48 x 48, so setting Thumbnail resizes the image
            // itself, apart from the 32 px ThumbnailSize it is drawn at.
            Assert.Equal(new Size(48, 48), banner.Thumbnail.Size);

            using (Form form = Painted.OnForm(banner))
            {
                using (Bitmap enabled = Painted.Draw(banner))
                {
                    Assert.True(Painted.Near(enabled.GetPixel(20, 20), Color.Red));
                    Assert.True(Painted.Near(enabled.GetPixel(40, 20), Color.White));
                    Assert.True(Painted.Any(enabled, new Rectangle(44, 3, 60, 18), c => Painted.Near(c, Color.Blue, 40)));
                    Assert.True(Painted.Any(enabled, new Rectangle(44, 22, 200, 16), c => Painted.Near(c, Color.Lime, 40)));
                }

                banner.Enabled = false;
                using (Bitmap disabled = Painted.Draw(banner))
                {
                    // Where the enabled thumbnail was pure red, the disabled one must read as grey
                    // 77 in all three channels, within 3.
                    Assert.True(Painted.Near(disabled.GetPixel(20, 20), Color.FromArgb(77, 77, 77), 3));
                    Assert.False(Painted.Any(disabled, new Rectangle(44, 3, 60, 18), c => Painted.Near(c, Color.Blue, 40)));
                }
            }
        }
    }
}
