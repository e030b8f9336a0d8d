/*
 * Paints a FlexBanner onto the supplied Graphics: the thumbnail sits in the top-left corner, an
 * underlined 16-pixel title sits to its right, and the description sits below the title. Layout is
 * recomputed on every call from the control's current size. The title's height is measured from
 * its text, and the description starts at the title's bottom edge. Each Draw method works out its
 * own area, so they can run in any order. A disabled control switches to FlexColors.Disabled or a
 * converted thumbnail.
 */
using System.Windows.Forms;
using System.Drawing;

namespace FendeZo.Windows.Forms
{
    public sealed class FlexBannerRenderer : FlexControlRenderer
    {
        #region Constructors (1)

        public FlexBannerRenderer(FlexControl control, Graphics graphics)
            : base(control, graphics)
        {

        }

        #endregion Constructors

        #region Properties (1)

        // Public Properties (1) 

        public new FlexBanner Control
        {
            get
            {
                // Throws InvalidCastException if the renderer was built with a FlexControl that is
                // not a FlexBanner.
                return (FlexBanner)base.Control;
            }
        }

        #endregion Properties

        #region Methods (6)

        // Public Methods (3) 

        public void DrawDescription()
        {
            Color color = (Control.Enabled ? Control.DescriptionColor : FlexColors.Disabled);

            using (SolidBrush solidBrush = new SolidBrush(color))
            {
                Graphics.DrawString(Control.Description, Control.Font, solidBrush, GetDescriptionArea());
            }
        }

        public void DrawThumbnail()
        {
            // A null thumbnail draws nothing. A disabled banner draws a grayscale copy, disposed
            // once drawn, so Thumbnail must then be a Bitmap or the cast throws.
            if (Control.Thumbnail != null)
                if (!Control.Enabled)
                    using (Bitmap grayscale = ConvertToGrayscale((Bitmap)Control.Thumbnail))
                        Graphics.DrawImage(grayscale, GetThumbnailArea());
                else
                    Graphics.DrawImage(Control.Thumbnail, GetThumbnailArea());
        }

        public void DrawTitle()
        {
            // Same family and pixel size as the font GetTitleArea measures with, so the text fits
            // the measured height.
            Font font = new Font(Control.Font.FontFamily, 16, FontStyle.Underline, GraphicsUnit.Pixel);
            Color color = (Control.Enabled ? Control.TitleColor : FlexColors.Disabled);

            using (SolidBrush solidBrush = new SolidBrush(color))
            {
                Graphics.DrawString(Control.Title, font, solidBrush, GetTitleArea());
            }

            font.Dispose();
        }

        // Private Methods (3) 

        private Rectangle GetDescriptionArea()
        {
            Rectangle titleArea = GetTitleArea();

            // For a 300-wide banner with a 48-wide thumbnail, X is 60 and the width is 300 - 60 -
            // 6 = 234, matching the title's width.
            return new Rectangle()
            {
                X = titleArea.X,
                Y = titleArea.Bottom,
                Width = Control.Width - titleArea.X - 6,
                Height = Control.Height - 6
            };
        }

        private Rectangle GetThumbnailArea()
        {
            // The area is fixed by the 6-pixel inset and ThumbnailSize, whether or not a Thumbnail
            // is set.
            return new Rectangle()
            {
                X = 6,
                Y = 6,
                Width = Control.ThumbnailSize.Width,
                Height = Control.ThumbnailSize.Height
            };
        }

        private Rectangle GetTitleArea()
        {
            Rectangle thumbnailArea = GetThumbnailArea();

            Rectangle rectangle = new Rectangle()
            {
                X = thumbnailArea.Right + 6,
                Y = 3,
                Width = Control.Width - thumbnailArea.Right - 12
            };

            using (Font font = new Font(Control.Font.FontFamily, 16, GraphicsUnit.Pixel))
            {
                // The height comes from the title text measured at that width, wrapped lines
                // included, which places the description directly below it.
                rectangle.Height = (int)(Graphics.MeasureString(Control.Title, font, rectangle.Width).Height);
            }

            return rectangle;
        }

        #endregion Methods
    }
}
