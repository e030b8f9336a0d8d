/*
 * Test helpers. OnForm hosts a control 10 px inside a lime form, shows it, and pumps messages once
 * so the handle exists and the first paint runs. Draw renders the control through DrawToBitmap.
 * Near and Any compare colours channel by channel with a tolerance and ignore alpha.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

// The controls share one message loop per thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FendeZo.Tests
{
    /// <summary>
    /// Shows controls on a Form and paints them into bitmaps, as a program's window would.
    /// </summary>
    internal static class Painted
    {
        public static Form OnForm(Control control)
        {
            // The lime background makes pixels the control leaves unpainted, such as rounded
            // corners, easy to tell apart.
            Form form = new Form { BackColor = Color.Lime, ClientSize = new Size(control.Width + 20, control.Height + 20) };
            control.Location = new Point(10, 10);
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static Bitmap Draw(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }

        public static bool Near(Color actual, Color expected, int tolerance = 10)
        {
            return Math.Abs(actual.R - expected.R) <= tolerance && Math.Abs(actual.G - expected.G) <= tolerance
                && Math.Abs(actual.B - expected.B) <= tolerance;
        }

        public static bool Any(Bitmap bitmap, Rectangle area, Func<Color, bool> match)
        {
            // Scans column by column and stops at the first matching pixel. An empty area returns
            // false.
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (match(bitmap.GetPixel(x, y))) return true;
            return false;
        }
    }
}
