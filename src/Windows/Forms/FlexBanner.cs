using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace FendeZo.Windows.Forms {
    public partial class FlexBanner : FlexControl {
        //Initializes the control

        public FlexBanner() {
            // Creates the components container that Dispose releases.
            InitializeComponent();
        }

        private string m_Description = "Banner Description";
        private Color m_DescriptionColor = FlexColors.Text;
        private Color m_TitleColor = FlexColors.Title;
        private string m_Title = "Banner";
        /// <summary>
        /// Left unset, both alignments start at the first VerticalAlignment member, Top.
        /// </summary>
        private VerticalAlignment m_TextAlignment;
        private VerticalAlignment m_ThumbnailAlignment;
        private Image m_Thumbnail;
        /// <summary>
        /// This starting size matches the DefaultValue given on ThumbnailSize, so change both
        /// together.
        /// </summary>
        private Size m_ThumbnailSize = new Size(16, 16);

        //Sets the description
        [Description("Sets the description of the control"), Category("Flex Extension")]
        public string Description {
            get { return m_Description; }
            set {
                // Each setter stores the value and then calls Invalidate, so the next paint uses
                // it; there is no equality check, so assigning the same value still repaints.
                m_Description = value;
                Invalidate();
            }
        }

        //Sets the description color
        [Description("Sets the color of the description"), Category("Flex Extension")]
        public Color DescriptionColor {
            get { return m_DescriptionColor; }
            set {
                m_DescriptionColor = value;
                Invalidate();
            }
        }

        //Overriding the font from the FlexControl class
        [DefaultValue(typeof(Font), "Tahoma, 11px"), Description("Sets the font of the control"), Category("Flex Extension")]
        public override Font Font {
            get { return base.Font; }
            set { base.Font = value; }
        }

        //Sets the color of the title
        [Description("Sets the color of the title"), Category("Flex Extension")]
        public Color TitleColor {
            get { return m_TitleColor; }
            set {
                m_TitleColor = value;
                Invalidate();
            }
        }

        //Shadowing the forecolor from the FlexControl class
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new Color ForeColor {
            // Hidden from the designer and editor lists because the banner is coloured through
            // TitleColor and DescriptionColor instead.
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        //Overriding the text from the FlexControl class
        [Browsable(false)]
        public override string Text {
            // Hidden from the property grid so designers set Title rather than Text.
            get { return base.Text; }
            set { base.Text = value; }
        }

        //Sets the vertical text alignment
        public VerticalAlignment TextAlignment {
            get { return m_TextAlignment; }
            set {
                m_TextAlignment = value;
                Invalidate();
            }
        }

        //Sets the vertical thumbnail alignment
        public VerticalAlignment ThumbnailAlignment {
            get { return m_ThumbnailAlignment; }
            set {
                m_ThumbnailAlignment = value;
                Invalidate();
            }
        }

        //Sets the title
        [Category("Flex Extension"), Description("Sets the text of the control")]
        public string Title {
            get { return m_Title; }
            set {
                m_Title = value;
                Invalidate();
            }
        }

        //Sets the thumbnail
        [Category("Flex Extension"), Description("Sets the thumbnail of the control")]
        public Image Thumbnail {
            get { return m_Thumbnail; }
            set {
                // The picture is always stored as a 48 by 48 copy whatever its source size, so the
                // getter returns that copy, not the image assigned; the copy it replaces is the
                // banner's own and is disposed. Assigning null leaves the current thumbnail in place
                // but still repaints.
                if (value != null)
                {
                    Image previous = m_Thumbnail;
                    m_Thumbnail = value.GetThumbnailImage(48, 48, null, System.IntPtr.Zero);
                    if (previous != null) previous.Dispose();
                }
                Invalidate();
            }
        }

        //Sets the thumbnail size
        [DefaultValue(typeof(Size), "16, 16"), Category("Flex Extension"), Description("Sets the thumbnail size")]
        public Size ThumbnailSize {
            get { return m_ThumbnailSize; }
            set {
                m_ThumbnailSize = value;
                Invalidate();
            }
        }

        //Paints the control
        protected override void OnPaint(PaintEventArgs e) {

            //Creates the banner renderer
            FlexBannerRenderer renderer = new FlexBannerRenderer(this, e.Graphics);

            //Draws the background
            renderer.DrawBackground();

            //Draws the border
            renderer.DrawBorder();

            //Draws the thumbnail
            renderer.DrawThumbnail();

            //Draws the title
            renderer.DrawTitle();

            //Draws the description
            renderer.DrawDescription();
        }
    }
}
