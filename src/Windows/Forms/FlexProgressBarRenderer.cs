/*
 * Paints a FlexProgressBar into the Graphics handed to the constructor, either through the
 * platform's ProgressBarRenderer or through its own gradient, block, glass-overlay and status-text
 * drawing. DrawProgress is the entry point: it picks the system path, the marquee path driven by
 * the control's MarqueeRectangle, or the value path (DrawBar, then an optional glass overlay, then
 * optional status text). Each later step paints over the earlier ones, so the call order decides
 * what lies on top. Every filled width comes from the same fraction, (Value - Minimum) / (Maximum
 * - Minimum), read from the control at draw time.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FendeZo.Windows.Forms
{
	public sealed class FlexProgressBarRenderer : FlexControlRenderer
	{
		/// <summary>
		/// The base keeps the control and Graphics; the Control property below casts it to
		/// FlexProgressBar, so passing any other FlexControl fails with an InvalidCastException on
		/// first draw.
		/// </summary>
		public FlexProgressBarRenderer(FlexControl control, Graphics graphics)
			:base(control, graphics)
		{
		}

		#region Methods
		
		/// <summary>
		/// Draws the bar
		/// </summary>
		private void DrawBar()
		{
			// An empty client area, as when a docked bar's form is minimized, has nothing to fill
			// and no gradient brush can be made for it.
			if(Control.Value == 0 || Control.ClientRectangle.Width == 0 || Control.ClientRectangle.Height == 0) return;
			
			// Blocks style is drawn as separate blocks; every other style reaching here gets one
			// gradient rectangle, with SmoothBlocks adding separators on top.
			switch(Control.Style)
			{
				case(FlexProgressBarStyles.Blocks):
					DrawBlocks();
					break;
				default:
					// The fraction of the range filled, e.g. Minimum 0, Maximum 200, Value 50
					// gives 0.25.
					float percentage = (float)(Control.Value - Control.Minimum)
						/ (float)(Control.Maximum - Control.Minimum);
					
					// The bar is inset by the 1-pixel border plus BarPadding on each side; e.g.
					// width 202, padding 2, fraction 0.5: X becomes 3, width 200 then (int)(200 *
					// 0.5) - 4 = 96.
					Rectangle rect = Control.ClientRectangle;
					rect.X += 1;
					rect.X += Control.BarPadding;
					rect.Y += 1;
					rect.Y += Control.BarPadding;
					rect.Height -= 2;
					rect.Height -= Control.BarPadding * 2;
					rect.Width -= 2;
					rect.Width = (int)(rect.Width * percentage) - Control.BarPadding * 2;
					
					// The brush spans the whole client area rather than the bar, so the gradient
					// colours stay at fixed positions and a longer bar shows more of them.
					using(LinearGradientBrush brush = new LinearGradientBrush(Control.ClientRectangle,
					                                                          Control.BarColorOne, Control.BarColorTwo, Control.BarColorAngle)) 
					{
						Graphics.FillRectangle(brush, rect);
					}
					
					// SmoothBlocks paints background-coloured strips over the smooth fill to look
					// like separate blocks.
					if(Control.Style == FlexProgressBarStyles.SmoothBlocks)
						DrawSmoothBlocks();
					
					break;
			}
		}
		
		/// <summary>
		/// Draws the blocks
		/// </summary>
		private void DrawBlocks() {
			if(Control.Value == 0) return;
			
			float percentage = (float)(Control.Value - Control.Minimum)
				/ (float)(Control.Maximum - Control.Minimum);
			
			// One block and one gap are held back so the loop stops short; e.g. width 200,
			// fraction 0.5, BlockWidth 8, BlockSpacing 2 gives 90, so with padding 0 blocks are
			// drawn at X 1, 11, ... 81.
			float barWidth = Control.ClientRectangle.Width * percentage
				- Control.BlockWidth - Control.BlockSpacing;
			
			RectangleF block = new RectangleF();
			block.Width = Control.BlockWidth;
			block.Height = Control.Height - 2 - Control.BarPadding * 2;
			block.X = 1 + Control.BarPadding;
			block.Y = 1 + Control.BarPadding;
			
			using(LinearGradientBrush brush = new LinearGradientBrush(Control.ClientRectangle,
			                                                          Control.BarColorOne, Control.BarColorTwo, Control.BarColorAngle))
			{
				while(block.X < barWidth) {
					Graphics.FillRectangle(brush, block);
					block.X += Control.BlockWidth + Control.BlockSpacing;
				}
				
				// The block left after the loop (X 91 in the example above) is drawn once more,
				// shrunk a pixel at a time so it ends inside the right border and padding.
				while(block.X + block.Width > Control.Width - Control.BarPadding - 1)
					block.Width -= 1;

				Graphics.FillRectangle(brush, block);
			}
		}
		
		/// <summary>
		/// Draws the Glass overlay
		/// </summary>
		private void DrawGlassOverlay() {
			// The block overlay repeats DrawBlocks' layout with half-height translucent white
			// blocks, so the shine lines up with each block.
			if(Control.Style == FlexProgressBarStyles.Blocks) {
				float percentage = (float)(Control.Value - Control.Minimum)
					/ (float)(Control.Maximum - Control.Minimum);
				
				float barWidth = Control.ClientRectangle.Width * percentage
					- Control.BlockWidth - Control.BlockSpacing;
				
				RectangleF block = new RectangleF();
				block.Width = Control.BlockWidth;
				block.Height = (Control.Height / 2) - Control.BarPadding;
				block.X = 1 + Control.BarPadding;
				block.Y = 1 + Control.BarPadding;
				
				// Spring mode covers the whole top half regardless of Value, so it is drawn even
				// at Value 0, unlike the per-block branch.
				if(Control.GlassOverlaySpring) {
					block.X = 0;
					block.Y = 0;
					block.Height = Control.ClientRectangle.Height / 2;
					block.Width = Control.Width;
					using(SolidBrush brush =
					      new SolidBrush(Color.FromArgb(Control.GlassOverlayAlpha, Color.White))) {
						Graphics.FillRectangle(brush, block);
					}
				}
				else {
					if(Control.Value == 0) return;
					using(SolidBrush brush =
					      new SolidBrush(Color.FromArgb(Control.GlassOverlayAlpha, Color.White))) {
						while(block.X < barWidth) {
							Graphics.FillRectangle(brush, block);
							block.X += Control.BlockWidth + Control.BlockSpacing;
						}
						
						while(block.X + block.Width > Control.Width - Control.BarPadding - 1)
							block.Width -= 1;
						
						Graphics.FillRectangle(brush, block);
					}
				}
			}
			else {
				// Unlike DrawBar, this rectangle is not inset for border or padding: it starts at
				// the client origin and covers the top half.
				float percentage = (float)(Control.Value - Control.Minimum)
					/ (float)(Control.Maximum - Control.Minimum);
				Rectangle rect = Control.ClientRectangle;
				
				if(Control.GlassOverlaySpring) rect.Width = Control.Width;
				else rect.Width = (int)(rect.Width * percentage);
				
				rect.Height = rect.Height / 2;
				
				using(SolidBrush brush =
				      new SolidBrush(Color.FromArgb(Control.GlassOverlayAlpha, Color.White))) {
					Graphics.FillRectangle(brush, rect);
				}
			}
		}
		
		/// <summary>
		/// Draws the marquee bar
		/// </summary>
		/// <param name="rect">The rectangle describing the marquee location</param>
		private void DrawMarqueeBar(Rectangle rect)
		{
			// Here the brush is built on the marquee rectangle itself, so the gradient moves with
			// the marquee.
			using(LinearGradientBrush brush =
			      new LinearGradientBrush(rect, Control.BarColorOne, Control.BarColorTwo, Control.BarColorAngle)) {
				Graphics.FillRectangle(brush, rect);
			}
		}
		
		/// <summary>
		/// Draws the blocks of the marquee
		/// </summary>
		/// <param name="rect">The rectangle describing the marquee location</param>
		private void DrawMarqueeBlocks(Rectangle rect) {
			RectangleF block = new RectangleF();
			block.Height = rect.Height;
			block.Width = Control.BlockWidth;
			block.X = rect.X;
			block.Y = rect.Y;
			
			using(LinearGradientBrush brush =
			      new LinearGradientBrush(block, Control.BarColorOne, Control.BarColorTwo, Control.BarColorAngle))
			{
				// Blocks start while their left edge is inside the marquee, so the last one can
				// reach up to BlockWidth - 1 pixels past its right edge.
				while(block.X < rect.X + rect.Width) {
					Graphics.FillRectangle(brush, block);
					block.X += Control.BlockSpacing + Control.BlockWidth;
				}
			}
		}
		
		/// <summary>
		/// Draws the marquee blocks with glass overlay
		/// </summary>
		/// <param name="rect">The rectangle describing the marquee location</param>
		private void DrawMarqueeGlassOverlay(Rectangle rect) {
			// Spring mode shines the whole top half of the control whatever the marquee's
			// position, and skips the per-block and per-bar overlays.
			if(Control.GlassOverlaySpring) {
				RectangleF block = new RectangleF();
				block.Height = Control.Height / 2;
				block.Width = Control.Width;
				block.X = 0;
				block.Y = 0;
				
				using(SolidBrush brush = new SolidBrush(Color.FromArgb(Control.GlassOverlayAlpha, Color.White))) {
					Graphics.FillRectangle(brush, block);
				}
				return;
			}
			
			if(Control.MarqueeStyle == FlexProgressBarMarqueeStyles.Blocks) {
				RectangleF block = new RectangleF();
				block.Height = rect.Height / 2;
				block.Width = Control.BlockWidth;
				block.X = rect.X;
				block.Y = rect.Y;
				
				using(SolidBrush brush = new SolidBrush(Color.FromArgb(Control.GlassOverlayAlpha, Color.White))) {
					while(block.X < rect.X + rect.Width) {
						Graphics.FillRectangle(brush, block);
						block.X += Control.BlockSpacing + Control.BlockWidth;
					}
				}
				return;
			}
			else {
				RectangleF block = new RectangleF();
				block.Height = rect.Height / 2;
				block.Width = rect.Width;
				block.X = rect.X;
				block.Y = rect.Y;
				using(SolidBrush brush = new SolidBrush(Color.FromArgb(Control.GlassOverlayAlpha, Color.White))) {
					Graphics.FillRectangle(brush, block);
				}
			}
		}
		
		/// <summary>
		/// Draws the whole progress bar
		/// </summary>
		public void DrawProgress()
		{
			// When ProgressBarRenderer.IsSupported is false (visual styles unavailable), the flag
			// is switched off for good and this same call falls through to the custom drawing
			// below.
			if(Control.UseSystemRenderer) {
				if(!ProgressBarRenderer.IsSupported) Control.UseSystemRenderer = false;
				else
				{
					if(Control.UseSystemVertical) DrawSystemStyleVertical();
					else DrawSystemStyle();
					
					return;
				}
			}
			
			// A disabled custom bar gets no fill, overlay or text here; the system path instead
			// still draws its track and skips only the chunks.
			if(!Control.Enabled) return;
			
			if(Control.Style == FlexProgressBarStyles.Marquee) {
				// Nothing is drawn before the marquee loop posts its first rectangle, or while the
				// bar is too low to hold one: no gradient brush can be made for an empty rectangle.
				if(Control.MarqueeRectangle.Height <= 0) return;
				
				switch(Control.MarqueeStyle) {
					case(FlexProgressBarMarqueeStyles.Blocks):
						DrawMarqueeBlocks(Control.MarqueeRectangle);
						break;
					default:
						DrawMarqueeBar(Control.MarqueeRectangle);
						break;
				}
				
				if(Control.GlassOverlay)
					DrawMarqueeGlassOverlay(Control.MarqueeRectangle);
			}
			else {
				// Bar first, overlay over it, then text last so it sits above both.
				DrawBar();
				
				if(Control.GlassOverlay)
					DrawGlassOverlay();
				
				if(Control.EnableStatusText)
					DrawStatusText();
			}
		}
		
		/// <summary>
		/// Draws the background blocks
		/// </summary>
		private void DrawSmoothBlocks() {
			// Strips BlockSpacing wide are painted in the background gradient; X is advanced
			// before each fill, so none lands at the left edge: with BlockWidth 8 and BlockSpacing
			// 2 they fall at X 11, 21, ... while the previous X is below barWidth.
			if(Control.Value == 0) return;
			
			float percentage = (float)(Control.Value - Control.Minimum)
				/ (float)(Control.Maximum - Control.Minimum);
			
			float barWidth = Control.ClientRectangle.Width * percentage
				- Control.BlockWidth - Control.BlockSpacing;
			
			RectangleF block = new RectangleF();
			block.Width = Control.BlockSpacing;
			block.Height = Control.Height - 1;
			block.X = 1;
			block.Y = 0;
			
			using(LinearGradientBrush brush = new LinearGradientBrush(block, Control.BackColorOne, Control.BackColorTwo, Control.BackColorAngle)) {
				while(block.X < barWidth) {
					block.X += Control.BlockWidth + Control.BlockSpacing;
					Graphics.FillRectangle(brush, block);
				}
			}
		}

		/// <summary>
		/// Draws the status text
		/// </summary>
		private void DrawStatusText()
		{
			if(!Control.EnableStatusText) return;
			
			// Centres the text vertically; Control.Height / 2 is integer division before the float
			// subtraction.
			float y = (Control.Height / 2) - (Graphics.MeasureString(Control.StatusText, Control.StatusFont).Height / 2);
			float x = 0;
			switch(Control.StatusAlignment) {
				case(HorizontalAlignment.Center):
					// Width - Width / 2 rounds the midpoint up for odd widths, e.g. 101 gives 51.
					x = Control.Width - (Control.Width / 2) - (Graphics.MeasureString(Control.StatusText, Control.StatusFont).Width / 2);
					break;
				case(HorizontalAlignment.Left):
					x = 5;
					break;
				case(HorizontalAlignment.Right):
					// The right-aligned text ends 6 pixels from the edge, while left-aligned text
					// starts 5 pixels in.
					x = Control.Width - 6 - Graphics.MeasureString(Control.StatusText, Control.StatusFont).Width;
					break;
			}
			using(SolidBrush brush = new SolidBrush(Control.StatusTextColor)) {
				Graphics.DrawString(Control.StatusText, Control.StatusFont, brush, x, y);
			}
		}
		
		/// <summary>
		/// Draws the progress bar using the native bar
		/// renderer for horizontal bars
		/// </summary>
		private void DrawSystemStyle()
		{
			float percentage = (float)(Control.Value - Control.Minimum)
				/ (float)(Control.Maximum - Control.Minimum);
			
			// The chunks are inset 1 pixel inside the track; e.g. client width 202 at fraction 0.5
			// gives width 99.
			Rectangle rect = Control.ClientRectangle;
			rect.Width = (int)(rect.Width * percentage) - 2;
			rect.Height = Control.Height - 2;
			rect.X = 1;
			rect.Y = 1;
			
			// The track covers the whole client area and is drawn first so the chunks land on it;
			// a disabled bar shows only the track.
			ProgressBarRenderer.DrawHorizontalBar(Graphics, Control.ClientRectangle);
			
			if(!Control.Enabled) return;
			ProgressBarRenderer.DrawHorizontalChunks(Graphics, rect);
		}
		
		/// <summary>
		/// Draws the progress bar using the native bar
		/// renderer for vertical bars
		/// </summary>
		private void DrawSystemStyleVertical()
		{
			float percentage = (float)(Control.Value - Control.Minimum)
				/ (float)(Control.Maximum - Control.Minimum);
			
			Rectangle rect = Control.ClientRectangle;
			rect.Width = Control.Width - 2;
			// The vertical bar grows upward from the bottom: client height 100 at fraction 0.3
			// gives height 28 and Y = 100 - 28 - 1 = 71.
			rect.Height = (int)(rect.Height * percentage) - 2;
			rect.X = 1;
			rect.Y = Control.ClientRectangle.Height - rect.Height - 1;
			
			ProgressBarRenderer.DrawVerticalBar(Graphics, Control.ClientRectangle);
			
			if(!Control.Enabled) return;
			ProgressBarRenderer.DrawVerticalChunks(Graphics, rect);
		}
		
		#endregion
		
		#region Properties
		
		/// <summary>
		/// The progress bar's control
		/// </summary>
		public new FlexProgressBar Control
		{
			// Hides the base Control so the renderer can read progress-bar members such as Value,
			// Style and BlockWidth without casting at each use.
			get { return (FlexProgressBar)base.Control; }
		}
		
		#endregion
	}
}
