/*
 * A Windows Forms control that paints its own gradient background and border. The constructor
 * turns on user painting with double buffering and repaint on resize. The designer-visible
 * properties store the gradient angle, both gradient colors, and the border color and style, and
 * each setter calls Invalidate so the change shows on the next paint. OnPaint passes this control
 * and the paint Graphics to FlexControlRenderer, which draws the background first and then the
 * border.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FendeZo.Windows.Forms
{
    public class FlexControl : Control
    {
        private IContainer components;

        // dispose the control
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // initialize component
        private void InitializeComponent() {
            components = new Container();
        }

        private float m_BackColorAngle = 90f;
        private Color m_BackColorOne = FlexColors.BackgroundPrimary;
        private Color m_BackColorTwo = FlexColors.BackgroundSecondary;
        private Color m_BorderColor = FlexColors.PassiveBorder;
        private FlexBorderStyles m_BorderStyle;

        public FlexControl() {
            InitializeComponent();
            // With UserPaint, AllPaintingInWmPaint skips the separate background erase, so all
            // drawing happens in OnPaint and the gradient is not overdrawn by a plain fill first.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Resizing repaints the whole control, so the gradient and border are redrawn to the
            // new size.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }

        /// <summary>
        /// The DefaultValue matches the field's initial 90, so the designer treats 90 as unchanged.
        /// </summary>
        [Category("Flex Extension"), DefaultValue(90f), Description("Sets the angle in which the gradient is drawn for the background")]
        public float BackColorAngle
        {
            get { return m_BackColorAngle; }
            set {
                // The angle is clamped to -360..360: for example, 400 becomes 360, -500 becomes
                // -360, and 45 is kept.
                if (value < -360f) {
                    m_BackColorAngle = -360f;
                } else if (value > 360f) {
                    m_BackColorAngle = 360f;
                } else { 
                    m_BackColorAngle = value;
                }
                Invalidate();
            }
        }

        [Category("Flex Extension"), Description("Sets the primary background color")]
        public Color BackColorOne {
            get { return m_BackColorOne; }
            set {
                m_BackColorOne = value;
                Invalidate();
            }
        }

        [Category("Flex Extension"), Description("Sets the secondary background color")]
        public Color BackColorTwo {
            get { return m_BackColorTwo; }
            set {
                m_BackColorTwo = value;
                Invalidate();
            }
        }

        [Category("Flex Extension"), Description("Sets the color of the border")]
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set {
                m_BorderColor = value;
                Invalidate();
            }
        }

        [Category("Flex Extension"), DefaultValue(typeof(FlexBorderStyles), "Standard"), Description("Sets the border style")]
        public FlexBorderStyles BorderStyle
        {
            get { return m_BorderStyle; }
            set {
                m_BorderStyle = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A new renderer is built on every paint, using the Graphics of that paint event.
            FlexControlRenderer renderer = new FlexControlRenderer(this, e.Graphics);
            renderer.DrawBackground();
            renderer.DrawBorder();
        }
    }
}
