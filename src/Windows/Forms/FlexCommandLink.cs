/*
 * Draws a clickable link-style control with a thumbnail, a title and a description, handing each
 * layer to a FlexCommandLinkRenderer built for every paint. The mouse overrides keep two flags,
 * hovering and pressed, and each change of either repaints the whole control so OnPaint can pick
 * the hover or normal background. Title, description, their colors and the thumbnail settings
 * store their value and invalidate, while the hover and pressed colors are only stored. Text and
 * ForeColor are hidden from the property grid, and the displayed wording comes from Title and
 * Description.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FendeZo.Windows.Forms
{
    public sealed class FlexCommandLink : FlexControl
    {

        // Methods
        public FlexCommandLink()
        {
            this.InitializeComponent();
            this.BorderStyle = FlexBorderStyles.Rounded;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Any mouse button sets the flag, and only OnMouseUp clears it; OnPaint here does not
            // branch on it, but MousePressed exposes it.
            this.m_MousePressed = true;
            base.Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Hovering decides which background OnPaint draws, so each change repaints the whole
            // control.
            this.m_MouseHovering = true;
            base.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.m_MouseHovering = false;
            base.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.m_MousePressed = false;
            base.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A renderer is built for each paint from this control and the paint Graphics, and is
            // not kept past this call.
            var renderer = new FlexCommandLinkRenderer(this, e.Graphics);

            if (this.MouseHovering)
            {
                renderer.DrawHoverBackground();
            }
            else
            {
                renderer.DrawBackground();
            }

            // Layers go from back to front: the border comes after the background so it stays
            // visible, then the thumbnail, title and description.
            renderer.DrawBorder();
            renderer.DrawThumbnail();
            renderer.DrawTitle();
            renderer.DrawDescription();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 8.25 pt Tahoma font is 11 px at 96 DPI (8.25 × 96 / 72 = 11), matching the
        /// DefaultValue declared on Font.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FlexCommandLink
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(254, 54);
            this.ResumeLayout(false);

        }

        private string m_Description = "CommandLink Description";
        private Color m_DescriptionColor = FlexColors.Text;
        private Color m_TitleColor = FlexColors.Title;
        private Color m_HoverBackColorOne = Color.White;
        private Color m_HoverBackColorTwo = Color.FromArgb(0xea, 0xf7, 0xff);
        private Color m_HoverBorderColor = FlexColors.ActiveBorder;
        private string m_Title = "CommandLink";
        private Color m_PressedBorderColor = FlexColors.PressedBorder;
        /// <summary>
        /// Matches the 16, 16 DefaultValue on ThumbnailSize, so the designer treats this starting
        /// size as the default.
        /// </summary>
        private Size m_ThumbnailSize = new Size(16, 16);
        /// <summary>
        /// Null until a non-null image is assigned; the Thumbnail setter never sets it back to
        /// null.
        /// </summary>
        private Image m_Thumbnail;
        /// <summary>
        /// Both flags are written only by the mouse overrides and are read-only from outside.
        /// </summary>
        private bool m_MouseHovering;
        private bool m_MousePressed;
        private IContainer components;

        // Properties
        [Browsable(true), Description("Sets the description of the control"), Category("Flex Extension")]
        public string Description
        {
            get
            {
                return this.m_Description;
            }
            set
            {
                this.m_Description = value;
                this.Invalidate();
            }
        }

        [Category("Flex Extension"), Description("Sets the color of the description"), Browsable(true)]
        public Color DescriptionColor
        {
            get
            {
                return this.m_DescriptionColor;
            }
            set
            {
                this.m_DescriptionColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Overridden only to attach the designer attributes; reads and writes go straight to the
        /// base Font.
        /// </summary>
        [DefaultValue(typeof(Font), "Tahoma, 11px"), Description("Sets the font of the control"), Category("Flex Extension"), Browsable(true)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        [Browsable(true), Description("Sets the color of the title"), Category("Flex Extension")]
        public Color TitleColor
        {
            get
            {
                return this.m_TitleColor;
            }
            set
            {
                this.m_TitleColor = value;
                this.Invalidate();
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        [Description("Sets the hovering back color one"), Browsable(true), Category("Flex Extension")]
        public Color HoverBackColorOne
        {
            get
            {
                return this.m_HoverBackColorOne;
            }
            // Stores the color without invalidating, so it shows at the next repaint, such as the
            // next mouse enter.
            set
            {
                this.m_HoverBackColorOne = value;
            }
        }

        [Description("Sets the hovering back color one"), Category("Flex Extension"), Browsable(true)]
        public Color HoverBackColorTwo
        {
            get
            {
                return this.m_HoverBackColorTwo;
            }
            // Like HoverBackColorOne, only stored; the next repaint picks it up.
            set
            {
                this.m_HoverBackColorTwo = value;
            }
        }

        [Browsable(true), Category("Flex Extension"), Description("Sets the hovering border color")]
        public Color HoverBorderColor
        {
            get
            {
                return this.m_HoverBorderColor;
            }
            set
            {
                this.m_HoverBorderColor = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid but still usable from code; the getter and setter pass
        /// straight to the base property.
        /// </summary>
        [Browsable(false)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        [Category("Flex Extension"), Browsable(true), Description("Sets the text of the control")]
        public string Title
        {
            get
            {
                return this.m_Title;
            }
            set
            {
                this.m_Title = value;
                this.Invalidate();
            }
        }

        [Browsable(false)]
        public bool MouseHovering
        {
            get
            {
                return this.m_MouseHovering;
            }
        }

        [Browsable(false)]
        public bool MousePressed
        {
            get
            {
                return this.m_MousePressed;
            }
        }

        [Browsable(true), Description("Sets the pressed border color"), Category("Flex Extension")]
        public Color PressedBorderColor
        {
            get
            {
                return this.m_PressedBorderColor;
            }
            // Also stored without a repaint; the next mouse-down or mouse-up invalidates the
            // control.
            set
            {
                this.m_PressedBorderColor = value;
            }
        }

        [Category("Flex Extension"), Browsable(true), Description("Sets the thumbnail of the control")]
        public Image Thumbnail
        {
            get
            {
                return this.m_Thumbnail;
            }
            // A null value is ignored, keeping the previous image, yet still causes a repaint;
            // assigning null cannot remove a thumbnail.
            set
            {
                if (value != null)
                {
                    this.m_Thumbnail = value;
                }
                this.Invalidate();
            }
        }

        [DefaultValue(typeof(Size), "16, 16"), Description("Sets the thumbnail size"), Browsable(true), Category("Flex Extension")]
        public Size ThumbnailSize
        {
            get
            {
                return this.m_ThumbnailSize;
            }
            // Any Size is accepted without checks, including zero or negative dimensions, and a
            // repaint follows.
            set
            {
                this.m_ThumbnailSize = value;
                this.Invalidate();
            }
        }
    }
}
