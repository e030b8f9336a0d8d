using System.Drawing;

namespace FendeZo.Windows.Forms
{
    /// <summary>
    /// Draws the command link: the plain or hover background, a border whose colour follows the
    /// mouse, and the thumbnail, title and description laid out as on the banner.
    /// </summary>
    public sealed class FlexCommandLinkRenderer : FlexControlRenderer
    {
        #region Constructors (1)

        public FlexCommandLinkRenderer(FlexControl control, Graphics graphics)
            : base(control, graphics)
        {
        }

        #endregion Constructors

        #region Properties (3)

        public new FlexCommandLink Control
        {
            get { return (FlexCommandLink)base.Control; }
        }

        private Rectangle ThumbnailArea
        {
            get { return new Rectangle(new Point(6, 6), Control.ThumbnailSize); }
        }

        // The title sits right of the thumbnail, as high as the 16 px title text measures when
        // wrapped at its width.
        private Rectangle TitleArea
        {
            get
            {
                int width = Control.Width - ThumbnailArea.Right - 12;
                using (Font font = new Font(Control.Font.FontFamily, 16, GraphicsUnit.Pixel))
                {
                    return new Rectangle(ThumbnailArea.Right + 6, 3, width,
                                         (int)Graphics.MeasureString(Control.Title, font, width).Height);
                }
            }
        }

        #endregion Properties

        #region Methods (6)

        public void DrawHoverBackground()
        {
            DrawGradient(Control.HoverBackColorOne, Control.HoverBackColorTwo);
        }

        /// <summary>
        /// The hover and pressed colours are read here, on each paint, since their setters do not
        /// repaint.
        /// </summary>
        public override void DrawBorder()
        {
            Color color = Control.BorderColor;
            if (!Control.Enabled) color = FlexColors.Disabled;
            else if (Control.MousePressed) color = Control.PressedBorderColor;
            else if (Control.MouseHovering) color = Control.HoverBorderColor;

            if (Control.BorderStyle == FlexBorderStyles.Rounded) DrawRoundedBorder(color);
            else if (Control.BorderStyle != FlexBorderStyles.None) DrawSquaredBorder(color);
        }

        public void DrawThumbnail()
        {
            if (Control.Thumbnail == null) return;

            if (Control.Enabled)
            {
                Graphics.DrawImage(Control.Thumbnail, ThumbnailArea);
                return;
            }

            using (Bitmap original = new Bitmap(Control.Thumbnail))
            using (Bitmap grayscale = ConvertToGrayscale(original))
            {
                Graphics.DrawImage(grayscale, ThumbnailArea);
            }
        }

        public void DrawTitle()
        {
            using (Font font = new Font(Control.Font.FontFamily, 16, FontStyle.Underline, GraphicsUnit.Pixel))
            {
                DrawText(Control.Title, font, Control.TitleColor, TitleArea);
            }
        }

        public void DrawDescription()
        {
            Rectangle titleArea = TitleArea;
            DrawText(Control.Description, Control.Font, Control.DescriptionColor,
                     new Rectangle(titleArea.X, titleArea.Bottom, Control.Width - titleArea.X - 6, Control.Height - 6));
        }

        private void DrawText(string text, Font font, Color color, Rectangle area)
        {
            using (SolidBrush brush = new SolidBrush(Control.Enabled ? color : FlexColors.Disabled))
            {
                Graphics.DrawString(text, font, brush, area);
            }
        }

        #endregion Methods
    }
}
