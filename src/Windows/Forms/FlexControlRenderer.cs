using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace FendeZo.Windows.Forms
{
	public class FlexControlRenderer
	{
		#region Members
		
		// Holds the control
		private FlexControl m_Control;
		
		// The curve tension when drawing the rounded border
		private float m_BorderTension = 0.75f;
		
		// Holds the graphics object
		private Graphics m_Graphics;
		
		#endregion
		
		#region Constructors

		public FlexControlRenderer(FlexControl control, Graphics graphics)
		{
			m_Control = control;
			m_Graphics = graphics;
		}
		
		#endregion
		
		#region Properties
		
		/// <summary>
		/// The curve tension when drawing the rounded border
		/// </summary>
		public float BorderTension
		{
			get { return m_BorderTension; }
		}
		
		/// <summary>
		/// The control used to render in
		/// </summary>
		public FlexControl Control
		{
			get { return m_Control; }
		}
		
		/// <summary>
		/// The graphics object to use to render
		/// </summary>
		public Graphics Graphics
		{
			get { return m_Graphics; }
		}
		
		#endregion
		
		#region Methods

		
		/// <summary>
		/// Converts an image to a grayscale one
		/// </summary>
		/// <param name="original">The original iamge</param>
		/// <returns>A new image with the orignal shades, but monochromatic</returns>
		protected Bitmap ConvertToGrayscale(Bitmap original)
		{
			// The result has the same size as the original; the caller owns and must dispose the
			// returned bitmap.
			Bitmap newBitmap = new Bitmap(original.Width, original.Height);
			
			// Each output channel becomes 0.3 R + 0.59 G + 0.11 B of the source, so a pure red
			// pixel (255,0,0) becomes about (77,77,77); alpha passes through unchanged.
			ColorMatrix colorMatrix = new ColorMatrix(new float[][]{
			                                          		new float[] {.3f, .3f, .3f, 0, 0},
			                                          		new float[] {.59f, .59f, .59f, 0, 0},
			                                          		new float[] {.11f, .11f, .11f, 0, 0},
			                                          		new float[] {0,       0,       0,       1, 0},
			                                          		new float[] {0,       0,       0,       0, 1}
			                                          });
			using(ImageAttributes attributes = new ImageAttributes())
			using(Graphics graphics = Graphics.FromImage(newBitmap))
			{
				attributes.SetColorMatrix(colorMatrix);
				graphics.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
				                   0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);
			}
			
			return newBitmap;
		}
		
		/// <summary>
		/// Draws the background gradient
		/// </summary>
		public virtual void DrawBackground()
		{
			DrawGradient(m_Control.BackColorOne, m_Control.BackColorTwo);
		}
		
		/// <summary>
		/// Fills the client area with a gradient at the control's BackColorAngle
		/// </summary>
		protected void DrawGradient(Color one, Color two)
		{
			// An empty client area, as when a docked control's form is minimized, has nothing to
			// fill and no gradient brush can be made for it.
			if(m_Control.ClientRectangle.Width == 0 || m_Control.ClientRectangle.Height == 0) return;
			
			// The gradient spans the whole client area, so the color change is the same whatever
			// is drawn on top.
			using(LinearGradientBrush brush = new LinearGradientBrush(m_Control.ClientRectangle, one,
			                                                          two, m_Control.BackColorAngle)) {
				m_Graphics.FillRectangle(brush, m_Control.ClientRectangle);
			}
		}
		
		/// <summary>
		/// Draws a rounded border around the control
		/// </summary>
		public virtual void DrawBorder()
		{
			// Any style other than Rounded or None falls back to a square border; a disabled
			// control uses the disabled color in either shape.
			switch(Control.BorderStyle)
			{
				case FlexBorderStyles.Rounded:
					if(Control.Enabled) DrawRoundedBorder(m_Control.BorderColor);
					else DrawRoundedBorder(FlexColors.Disabled);
					break;
				case FlexBorderStyles.None:
					break;
				default:
					if(Control.Enabled) DrawSquaredBorder(m_Control.BorderColor);
					else DrawSquaredBorder(FlexColors.Disabled);
					break;
			}
		}
		
		/// <summary>
		/// Draws a rounded border
		/// </summary>
		/// <param name="color">The color to use to draw the border</param>
		protected void DrawRoundedBorder(Color color)
		{
			// The four corner curves below each run through four points; with tension 0.75 they
			// bend a two-pixel step into a rounded corner.
			Point[] bottomLeft = new Point[] {
				new Point(0, m_Control.ClientRectangle.Height - 5),
				new Point(0, m_Control.ClientRectangle.Height - 3),
				new Point(2, m_Control.ClientRectangle.Height - 1),
				new Point(4, m_Control.ClientRectangle.Height - 1)
			};
			
			Point[] bottomRight = new Point[] {
				new Point(m_Control.ClientRectangle.Width - 1, m_Control.ClientRectangle.Height - 5),
				new Point(m_Control.ClientRectangle.Width - 1, m_Control.ClientRectangle.Height - 3),
				new Point(m_Control.ClientRectangle.Width - 3, m_Control.ClientRectangle.Height - 1),
				new Point(m_Control.ClientRectangle.Width - 5, m_Control.ClientRectangle.Height - 1)
			};
			
			Point[] topLeft = new Point[] {
				new Point(0, 4),
				new Point(0, 2),
				new Point(2, 0),
				new Point(4, 0)
			};
			
			Point[] topRight = new Point[] {
				new Point(m_Control.ClientRectangle.Width - 5, 0),
				new Point(m_Control.ClientRectangle.Width - 3, 0),
				new Point(m_Control.ClientRectangle.Width - 1, 2),
				new Point(m_Control.ClientRectangle.Width - 1, 4)
			};
			
			// The pen is one pixel wide; coordinates use Width - 1 and Height - 1 because the last
			// visible pixel column and row are one less than the size.
			using(Pen pen = new Pen(color, 1)) {
				m_Graphics.DrawCurve(pen, topLeft, m_BorderTension);
				m_Graphics.DrawCurve(pen, topRight, m_BorderTension);
				m_Graphics.DrawCurve(pen, bottomRight, m_BorderTension);
				m_Graphics.DrawCurve(pen, bottomLeft, m_BorderTension);
				
				// Straight edges start and stop four pixels in from each corner, where the curve
				// points end, so curves and lines join without overlap.
				m_Graphics.DrawLine(pen, 4, 0,
				                    m_Control.ClientRectangle.Width - 5, 0);
				
				m_Graphics.DrawLine(pen, m_Control.ClientRectangle.Width - 1, 4,
				                    m_Control.ClientRectangle.Width - 1, m_Control.ClientRectangle.Height - 5);
				
				m_Graphics.DrawLine(pen, 4, m_Control.ClientRectangle.Height - 1,
				                    m_Control.ClientRectangle.Width - 5, m_Control.ClientRectangle.Height - 1);
				
				m_Graphics.DrawLine(pen, 0, 4,
				                    0, m_Control.ClientRectangle.Height - 5);
			}
			
			// Corner pixels outside the curve are painted with the parent's back color so the
			// square background does not show past the rounding; with no parent they are left
			// transparent.
			Color backgroundColor = Color.Transparent;
			if(m_Control.Parent != null)
				backgroundColor = m_Control.Parent.BackColor;
			
			using(SolidBrush brush = new SolidBrush(backgroundColor)) {
				// Three pixels per corner are cleared: the corner pixel itself and its two
				// neighbours along each edge.
				m_Graphics.FillRectangle(brush, 0, 1, 1, 1);
				m_Graphics.FillRectangle(brush, 0, 0, 1, 1);
				m_Graphics.FillRectangle(brush, 1, 0, 1, 1);
				
				m_Graphics.FillRectangle(brush, m_Control.ClientRectangle.Width - 2, 0, 1, 1);
				m_Graphics.FillRectangle(brush, m_Control.ClientRectangle.Width - 1, 0, 1, 1);
				m_Graphics.FillRectangle(brush, m_Control.ClientRectangle.Width - 1, 1, 1, 1);
				
				m_Graphics.FillRectangle(brush, m_Control.ClientRectangle.Width - 1, m_Control.ClientRectangle.Height - 2, 1, 1);
				m_Graphics.FillRectangle(brush, m_Control.ClientRectangle.Width - 1, m_Control.ClientRectangle.Height - 1, 1, 1);
				m_Graphics.FillRectangle(brush, m_Control.ClientRectangle.Width - 2, m_Control.ClientRectangle.Height - 1, 1, 1);
				
				m_Graphics.FillRectangle(brush, 1, m_Control.ClientRectangle.Height - 1, 1, 1);
				m_Graphics.FillRectangle(brush, 0, m_Control.ClientRectangle.Height - 1, 1, 1);
				m_Graphics.FillRectangle(brush, 0, m_Control.ClientRectangle.Height - 2, 1, 1);
			}
		}
		
		/// <summary>
		/// Draws a squared border
		/// </summary>
		/// <param name="color">The color to use to draw the border</param>
		protected void DrawSquaredBorder(Color color)
		{
			using(Pen pen = new Pen(color, 1))
			{
				m_Graphics.DrawLine(pen, 0, 0,
				                    m_Control.ClientRectangle.Width, 0);
				
				m_Graphics.DrawLine(pen, m_Control.ClientRectangle.Width - 1, 0,
				                    m_Control.ClientRectangle.Width - 1, m_Control.ClientRectangle.Height - 1);
				
				m_Graphics.DrawLine(pen, 0, m_Control.ClientRectangle.Height - 1,
				                    m_Control.ClientRectangle.Width - 1, m_Control.ClientRectangle.Height - 1);
				
				m_Graphics.DrawLine(pen, 0, 0,
				                    0, m_Control.ClientRectangle.Height - 1);
			}
		}
		
		#endregion
	}
}
