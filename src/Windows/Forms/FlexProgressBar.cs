/*
 * Implements a progress bar painted by FlexProgressBarRenderer, whose setters keep 0 ≤ Minimum ≤
 * Value ≤ Maximum with Maximum at least 1 by clamping their input and dragging the other bounds
 * along. Setting Value repaints either the whole control or just the strip between the old and new
 * filled widths, then raises ProgressChanged. The Marquee style is animated by one background
 * thread per bar that shifts a rectangle one pixel per step and hands each position to the UI
 * thread through Invoke. Style, OnHandleCreated and OnHandleDestroyed start that thread only when
 * a handle exists and stop it when the handle is destroyed. Most appearance setters clamp numeric
 * input where a range applies and request a repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace FendeZo.Windows.Forms
{
    /// <summary>
    /// Makes Value the default property for the property grid and for simple data binding; the COM
    /// attributes expose the class through a late-bound dispatch interface.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch), DefaultBindingProperty("Value"), DefaultProperty("Value")]
    public class FlexProgressBar : FlexControl
    {
        // Events
        private static readonly object EventProgressChanged = new object();

        // Fields
        private Thread m_MarqueeThread;
        private bool m_EnableStatusText;
        private bool m_GlassOverlay;
        private bool m_GlassOverlaySpring;
        /// <summary>
        /// Each bar's own, like its thread. It holds the last rectangle posted by the marquee loop
        /// and is exposed through MarqueeRectangle.
        /// </summary>
        private Rectangle m_MarqueeRectangle;
        /// <summary>
        /// Together with m_Value 0 and m_Maximum 100 below, the starting values already satisfy the
        /// range the setters keep.
        /// </summary>
        private int m_Minimum;
        private bool m_UseSystemRenderer;
        private bool m_UseSystemVertical;
        private int m_Value;
        private IContainer components;
        private float m_BarColorAngle = 90f;
        private Color m_BarColorOne = FlexColors.ProgressPrimary;
        private Color m_BarColorTwo = FlexColors.ProgressSecondary;
        private int m_BarPadding = 1;
        private int m_BlockSpacing = 1;
        private int m_BlockWidth = 10;
        private int m_GlassOverlayAlpha = 35;
        /// <summary>
        /// Milliseconds the marquee thread sleeps before each one-pixel step; at 7 the marquee
        /// moves at most about 143 px per second (1000 / 7), slower once Invoke time is added.
        /// </summary>
        private int m_MarqueeModifier = 7;
        private FlexProgressBarMarqueeStyles m_MarqueeStyle = FlexProgressBarMarqueeStyles.Smooth;
        private int m_MarqueeWidth = 45;
        private int m_Maximum = 100;
        /// <summary>
        /// Starts as 0% and changes only through StatusText; the Value setter does not update it.
        /// </summary>
        private string m_StatusText = "0%";
        private HorizontalAlignment m_StatusAlignment = HorizontalAlignment.Right;
        private Color m_StatusTextColor = FlexColors.Text;
        /// <summary>
        /// An 11-pixel Tahoma font, matching the DefaultValue on StatusFont; GraphicsUnit.Pixel
        /// fixes the size in pixels rather than points.
        /// </summary>
        private Font m_StatusFont = new Font("Tahoma", 11f, GraphicsUnit.Pixel);
        private FlexProgressBarStyles m_Style = FlexProgressBarStyles.Smooth;

        // Methods
        public FlexProgressBar()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the combined delegate stored under the static key and calls it with this as
        /// sender; the sender parameter is ignored.
        /// </summary>
        protected virtual void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The cast holds because the add accessor only accepts
            // EventHandler<ProgressChangedEventArgs>; with no handlers the lookup returns null and
            // nothing is called.
            var handler = (EventHandler<ProgressChangedEventArgs>)Events[EventProgressChanged];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Handlers live in the component's Events list, not in a field; the static key is shared
        /// by all bars while each bar keeps its own list, and removing a handler never added leaves
        /// the list unchanged.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged
        {
            add
            {
                base.Events.AddHandler(EventProgressChanged, value);
            }
            remove
            {
                base.Events.RemoveHandler(EventProgressChanged, value);
            }
        }

        // Properties
        [Category("Flex Extension"), Browsable(true), DefaultValue(90f), Description("Sets the angle of the bars gradient")]
        public float BarColorAngle
        {
            get
            {
                return this.m_BarColorAngle;
            }
            set
            {
                // Out-of-range angles are clamped, not wrapped: 400 stores 360 and −500 stores
                // −360.
                if (value < -360f)
                {
                    this.m_BarColorAngle = -360f;
                }
                else if (value > 360f)
                {
                    this.m_BarColorAngle = 360f;
                }
                else
                {
                    this.m_BarColorAngle = value;
                }
                base.Invalidate();
            }
        }

        [Browsable(true), Category("Flex Extension"), Description("Sets the primary color of the progress bar")]
        public Color BarColorOne
        {
            get
            {
                return this.m_BarColorOne;
            }
            set
            {
                this.m_BarColorOne = value;
                base.Invalidate();
            }
        }

        [Description("Sets the secondary color of the progress bar"), Browsable(true), Category("Flex Extension")]
        public Color BarColorTwo
        {
            get
            {
                return this.m_BarColorTwo;
            }
            set
            {
                this.m_BarColorTwo = value;
                base.Invalidate();
            }
        }

        [DefaultValue(1), Category("Flex Extension"), Description("Sets the inner padding of the progress bar"), Browsable(true)]
        public int BarPadding
        {
            get
            {
                return this.m_BarPadding;
            }
            set
            {
                // Negative padding becomes 0 and there is no upper bound; the value also caps
                // MarqueeWidth and insets the marquee rectangle.
                if (value < 0)
                {
                    this.m_BarPadding = 0;
                }
                else
                {
                    this.m_BarPadding = value;
                }
                base.Invalidate();
            }
        }

        [Category("Flex Extension"), Description("Sets the distance between each block in the Blocks style"), DefaultValue(1), Browsable(true)]
        public int BlockSpacing
        {
            get
            {
                return this.m_BlockSpacing;
            }
            set
            {
                // Spacing and, below, block width both have a floor of 1, so a zero or negative
                // value stores 1.
                if (value < 1)
                {
                    this.m_BlockSpacing = 1;
                }
                else
                {
                    this.m_BlockSpacing = value;
                }
                base.Invalidate();
            }
        }

        [Description("Sets the width of each block used for the Blocks style"), DefaultValue(10), Browsable(true), Category("Flex Extension")]
        public int BlockWidth
        {
            get
            {
                return this.m_BlockWidth;
            }
            set
            {
                if (value < 1)
                {
                    this.m_BlockWidth = 1;
                }
                else
                {
                    this.m_BlockWidth = value;
                }
                base.Invalidate();
            }
        }

        [Category("Flex Extension"), DefaultValue(false), Description("Gets or Sets whether the status text will be drawn on the progress bar"), Browsable(true)]
        public bool EnableStatusText
        {
            get
            {
                return this.m_EnableStatusText;
            }
            set
            {
                this.m_EnableStatusText = value;
                base.Invalidate();
            }
        }

        /// <summary>
        /// Hidden from the designer and IntelliSense, as are ForeColor and Text below; status text
        /// has its own StatusFont and StatusTextColor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new Font Font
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

        [DefaultValue(false), Browsable(true), Category("Flex Extension"), Description("Sets whether the glass overlay should be drawn on the progress bar")]
        public bool GlassOverlay
        {
            get
            {
                return this.m_GlassOverlay;
            }
            set
            {
                this.m_GlassOverlay = value;
                base.Invalidate();
            }
        }

        [DefaultValue(35), Description("Sets the alpha component of the glass overlay on the progress bar"), Category("Flex Extension"), Browsable(true)]
        public int GlassOverlayAlpha
        {
            get
            {
                return this.m_GlassOverlayAlpha;
            }
            set
            {
                // Kept within the 0–255 range of a color's alpha channel: 300 stores 255, −5
                // stores 0.
                if (value > 255)
                {
                    this.m_GlassOverlayAlpha = 255;
                }
                else if (value < 0)
                {
                    this.m_GlassOverlayAlpha = 0;
                }
                else
                {
                    this.m_GlassOverlayAlpha = value;
                }
                base.Invalidate();
            }
        }

        [Description("Gets or Sets whether the glass overlay springs the width of the progress bar"), Browsable(true), Category("Flex Extension"), DefaultValue(false)]
        public bool GlassOverlaySpring
        {
            get
            {
                return this.m_GlassOverlaySpring;
            }
            set
            {
                this.m_GlassOverlaySpring = value;
                base.Invalidate();
            }
        }

        [Category("Flex Extension"), Browsable(true), Description("Gets or Sets the marquee speed modifier"), DefaultValue(7)]
        public int MarqueeModifier
        {
            get
            {
                return this.m_MarqueeModifier;
            }
            set
            {
                // Neither validated nor repainted; the marquee thread reads it on its next pass.
                this.m_MarqueeModifier = value;
            }
        }

        /// <summary>
        /// Returns a copy, since Rectangle is a struct; the stored value changes only when
        /// InvokeInvalidate runs on the UI thread.
        /// </summary>
        public Rectangle MarqueeRectangle
        {
            get
            {
                return m_MarqueeRectangle;
            }
        }

        [Description("Gets or Sets the marquee style of the progress bar"), Browsable(true), Category("Flex Extension"), DefaultValue(typeof(FlexProgressBarMarqueeStyles), "Smooth")]
        public FlexProgressBarMarqueeStyles MarqueeStyle
        {
            get
            {
                return this.m_MarqueeStyle;
            }
            set
            {
                // Only stored; no repaint is requested.
                this.m_MarqueeStyle = value;
            }
        }

        [Browsable(true), DefaultValue(45), Category("Flex Extension"), Description("Gets or Sets the width of the marquee")]
        public int MarqueeWidth
        {
            get
            {
                return this.m_MarqueeWidth;
            }
            set
            {
                // The width is held between 1 and half the inner width, computed from the current
                // Width: a 250 px bar with padding 1 caps it at (250 − 2) / 2 = 124. Later resizes
                // do not recheck it.
                if (value < 1)
                {
                    this.m_MarqueeWidth = 1;
                }
                else if (value > ((base.Width - (this.m_BarPadding * 2)) / 2))
                {
                    this.m_MarqueeWidth = (base.Width - (this.m_BarPadding * 2)) / 2;
                }
                else
                {
                    this.m_MarqueeWidth = value;
                }
            }
        }

        [DefaultValue(100), Browsable(true), Category("Flex Extension"), Description("Sets the maximum value of the progress bar")]
        public int Maximum
        {
            get
            {
                return this.m_Maximum;
            }
            set
            {
                // Maximum has a floor of 1, and a value below Minimum pulls Minimum down to it:
                // with Minimum 50, setting Maximum to 20 makes both 20, and Value is clamped to 20
                // below.
                if (value < 1)
                {
                    value = 1;
                }
                if (value < this.m_Minimum)
                {
                    this.m_Minimum = value;
                }
                this.m_Maximum = value;
                if (this.m_Value > this.m_Maximum)
                {
                    this.m_Value = this.m_Maximum;
                }
                base.Invalidate();
            }
        }

        [DefaultValue(0), Category("Flex Extension"), Browsable(true), Description("Sets the minimum value of the progress bar")]
        public int Minimum
        {
            get
            {
                return this.m_Minimum;
            }
            set
            {
                if (value < 0)
                {
                    this.m_Minimum = 0;
                }
                else
                {
                    this.m_Minimum = value;
                }
                // Setting Minimum above Maximum drags Maximum up to the same value.
                if (this.m_Maximum < this.m_Minimum)
                {
                    this.m_Maximum = this.m_Minimum;
                }
                // Value is raised to the new Minimum, so Minimum 30 with Value 10 leaves Value at
                // 30.
                if (this.m_Value < this.m_Minimum)
                {
                    this.m_Value = this.m_Minimum;
                }
                base.Invalidate();
            }
        }

        [DefaultValue("0%"), Browsable(true), Description("Sets the status description of the current progress"), Category("Flex Extension")]
        public string StatusText
        {
            get
            {
                return this.m_StatusText;
            }
            set
            {
                this.m_StatusText = value;
                base.Invalidate();
            }
        }

        [DefaultValue(typeof(HorizontalAlignment), "Right"), Browsable(true), Description("Sets the status alignment of the status text"), Category("Flex Extension")]
        public HorizontalAlignment StatusAlignment
        {
            get
            {
                return this.m_StatusAlignment;
            }
            set
            {
                this.m_StatusAlignment = value;
                base.Invalidate();
            }
        }

        [Browsable(true), Category("Flex Extension"), Description("Sets the color of the status text")]
        public Color StatusTextColor
        {
            get
            {
                return this.m_StatusTextColor;
            }
            set
            {
                this.m_StatusTextColor = value;
                base.Invalidate();
            }
        }

        [Description("Sets the status text font"), Browsable(true), DefaultValue(typeof(Font), "Tahoma, 11px"), Category("Flex Extension")]
        public Font StatusFont
        {
            get
            {
                return this.m_StatusFont;
            }
            set
            {
                this.m_StatusFont = value;
                base.Invalidate();
            }
        }

        [DefaultValue(typeof(FlexProgressBarStyles), "Smooth"), Category("Flex Extension"), Browsable(true), Description("Sets the style of the progress bar")]
        public FlexProgressBarStyles Style
        {
            get
            {
                return this.m_Style;
            }
            set
            {
                // The style is stored before the thread starts because the marquee loop's
                // condition reads m_Style; starting first could let the loop see the old style and
                // exit at once.
                this.m_Style = value;
                // Entering Marquee starts this bar's background thread only if none exists and the
                // bar has a handle to invoke on; OnHandleCreated starts it otherwise. IsBackground
                // stops that thread from keeping the process alive at exit.
                if (this.m_Style == FlexProgressBarStyles.Marquee)
                {
                    if (m_MarqueeThread == null && base.IsHandleCreated)
                    {
                        m_MarqueeThread = new Thread(this.RunMarqueeStyle);
                        m_MarqueeThread.IsBackground = true;
                        m_MarqueeThread.Start();
                    }
                }
                else
                {
                    // Leaving Marquee aborts the thread and clears the field, even when the thread
                    // has already ended, so the next switch to Marquee starts a fresh thread. The
                    // loop also checks Style on each pass and exits when it is no longer Marquee.
                    if ((m_MarqueeThread != null) && m_MarqueeThread.IsAlive)
                    {
                        try
                        {
                            m_MarqueeThread.Abort();
                        }
                        catch (ThreadAbortException)
                        {
                        }
                    }
                    m_MarqueeThread = null;
                    // Repaints so the bar is drawn in its new style instead of the last marquee
                    // frame.
                    base.Invalidate();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new string Text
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

        [DefaultValue(false), Category("Flex Extension"), Browsable(true), Description("Gets or Sets whether the system progress bar renderer will be used.")]
        public bool UseSystemRenderer
        {
            get
            {
                return this.m_UseSystemRenderer;
            }
            set
            {
                // When visual styles are unavailable the flag is forced to false whatever was
                // assigned; the warning box appears only at design time, and this branch requests
                // no repaint.
                if (!ProgressBarRenderer.IsSupported)
                {
                    if (base.DesignMode)
                    {
                        MessageBox.Show("The Visual Style ProgressBarRenderer cannot be used if the system does not support Visual Styles, or if Visual Styles are not enabled.", "Design Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    this.m_UseSystemRenderer = false;
                }
                else
                {
                    this.m_UseSystemRenderer = value;
                    base.Invalidate();
                }
            }
        }

        [Category("Flex Extension"), Browsable(true), Description("Gets or Sets whether the progress bar will be drawn vertically"), DefaultValue(false)]
        public bool UseSystemVertical
        {
            get
            {
                return this.m_UseSystemVertical;
            }
            set
            {
                // Only stored and repainted; no check against ProgressBarRenderer support is made
                // here, unlike UseSystemRenderer.
                this.m_UseSystemVertical = value;
                base.Invalidate();
            }
        }

        [Category("Flex Extension"), Description("Sets the value of the progress bar"), DefaultValue(0), Browsable(true)]
        public int Value
        {
            get
            {
                return this.m_Value;
            }
            set
            {
                // The previous value is captured before clamping so the old and new filled widths
                // can be compared.
                int previousValue = this.m_Value;
                if (value < this.m_Minimum)
                {
                    this.m_Value = this.m_Minimum;
                }
                else if (value > this.m_Maximum)
                {
                    this.m_Value = this.m_Maximum;
                }
                else
                {
                    this.m_Value = value;
                }

                var rectNew = this.ClientRectangle;
                var rectOld = this.ClientRectangle;

                // Both fractions are positions within Minimum..Maximum: with Minimum 0, Maximum
                // 100 and a 200 px client width, going from 30 to 50 gives widths 60 and 100.
                float fPercentNew = (float)(this.m_Value - this.m_Minimum) / (float)(this.m_Maximum - this.m_Minimum);
                float fPercentOld = (float)(previousValue - this.m_Minimum) / (float)(this.m_Maximum - this.m_Minimum);

                rectNew.Width = (int)(rectNew.Width * fPercentNew);
                rectOld.Width = (int)(rectOld.Width * fPercentOld);

                Rectangle rectUpdate = new Rectangle();
                // The update strip spans the gap between the two widths whichever way the value
                // moved; for 30 → 50 it is X 60, width 40, full height, starting at Y 0.
                if (rectNew.Width > rectOld.Width)
                {
                    rectUpdate.X = rectOld.Size.Width;
                    rectUpdate.Width = rectNew.Width - rectOld.Width;
                }
                else
                {
                    rectUpdate.X = rectNew.Size.Width;
                    rectUpdate.Width = rectOld.Width - rectNew.Width;
                }
                rectUpdate.Height = this.Height;

                // The comparison uses the requested value, not the clamped one: any request below
                // the previous value repaints the whole control, as does the Smooth style, and
                // other styles repaint only the strip.
                if (previousValue > value)
                {
                    base.Invalidate();
                }

                //Invalidate the area of the progress bar that
                //has changed since the last progress change
                else if (this.m_Style == FlexProgressBarStyles.Smooth)
                {
                    base.Invalidate();
                }
                else
                {
                    base.Invalidate(rectUpdate);
                }

                // Raised on every assignment, even when clamping leaves the value unchanged, and
                // with null event data, so handlers must not read e.
                this.OnProgressChanged(this, null);

            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke from the marquee loop; the rectangle is stored
        /// before the full invalidate so the next paint sees the new position.
        /// </summary>
        private void InvokeInvalidate(Rectangle rect)
        {
            m_MarqueeRectangle = rect;
            base.Invalidate();
        }

        private void RunMarqueeStyle()
        {
            // The marquee starts fully left of the control (X = −MarqueeWidth) and is inset
            // vertically by 1 + BarPadding on each side; the default 21 px bar with padding 1
            // gives a height of 21 − 2 − 2 = 17.
            Rectangle rect = new Rectangle();
            rect.X = -this.m_MarqueeWidth;
            rect.Y = 1 + this.m_BarPadding;
            rect.Height = base.Height - 2 - (this.m_BarPadding * 2);
            rect.Width = this.m_MarqueeWidth;

            // Control.Invoke needs a delegate, so InvokeInvalidate is wrapped once here and reused
            // on each pass.
            InvokeInvalidateDelegate invoke = new InvokeInvalidateDelegate(this.InvokeInvalidate);

            // Style is re-read on every pass; once it leaves Marquee the loop ends after the
            // current step.
            while (this.m_Style == FlexProgressBarStyles.Marquee)
            {
                // Y, height and width are recomputed each pass so resizes and changes to
                // BarPadding or MarqueeWidth take effect while running.
                rect.Y = 1 + this.m_BarPadding;
                rect.Height = base.Height - 2 - (this.m_BarPadding * 2);
                rect.Width = this.m_MarqueeWidth;
                Thread.Sleep(this.m_MarqueeModifier);
                // Invoke blocks this thread until the UI thread has stored the rectangle and
                // invalidated, so steps never queue up faster than the UI handles them.
                base.Invoke(invoke, new object[] { rect });
                // The rectangle advances one pixel until its left edge reaches the right edge,
                // then restarts just left of the inner area: with width 45 and padding 1 it
                // restarts at X = 2 − 45 = −43.
                if (rect.X < base.Width)
                {
                    rect.X++;
                }
                else
                {
                    rect.X = (1 + this.m_BarPadding) - rect.Width;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The border is drawn last so the progress fill cannot cover it.
            FlexProgressBarRenderer renderer = new FlexProgressBarRenderer(this, e.Graphics);
            renderer.DrawBackground();
            renderer.DrawProgress();
            renderer.DrawBorder();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // A bar set to Marquee before it had a handle starts its marquee thread now.
            if (this.m_Style == FlexProgressBarStyles.Marquee)
            {
                // Assigning the stored value again runs the Style setter, which now finds a handle
                // and no thread and starts one.
                this.Style = FlexProgressBarStyles.Marquee;
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The marquee thread invokes on this handle, so it stops before the handle goes, as
            // when the form closes; OnHandleCreated starts it again for a new handle.
            if (m_MarqueeThread != null)
            {
                m_MarqueeThread.Abort();
                m_MarqueeThread = null;
            }
            base.OnHandleDestroyed(e);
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
        /// Sets the starting size of 250 × 21, from which the marquee geometry above is derived
        /// until the control is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FlexProgressBar
            // 
            this.Name = "ProgressBarExtended";
            this.Size = new System.Drawing.Size(250, 21);
            this.ResumeLayout(false);

        }

        // Nested Types
        private delegate void InvokeInvalidateDelegate(Rectangle rect);
    }
}
