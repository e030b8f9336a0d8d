/*
 * Builds one demo window with a banner showing a drawn thumbnail, a command link, two progress
 * bars and a cue text box, then runs its message loop. Clicking the link steps the first bar by
 * ten and writes the new value as its status text. The second bar is switched to marquee, and the
 * text box gets its cue, only in the form's Shown handler, once the window exists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FendeZo.Windows.Forms;

namespace FlexDemo
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();

            // The thumbnail is a 48 px square with a circle on it, and the banner draws it at
            // ThumbnailSize, 32 x 32, so it is scaled down.
            Bitmap thumbnail = new Bitmap(48, 48);
            using (Graphics graphics = Graphics.FromImage(thumbnail))
            {
                graphics.Clear(Color.SteelBlue);
                graphics.FillEllipse(Brushes.Gold, 8, 8, 32, 32);
            }

            FlexBanner banner = new FlexBanner
            {
                Title = "FendeZo controls",
                Description = "A banner, a command link, two progress bars and a cue text box.",
                Thumbnail = thumbnail,
                ThumbnailSize = new Size(32, 32),
                Bounds = new Rectangle(10, 10, 380, 60)
            };

            FlexProgressBar progress = new FlexProgressBar { EnableStatusText = true, Bounds = new Rectangle(10, 140, 380, 21) };

            FlexCommandLink link = new FlexCommandLink
            {
                Title = "Advance",
                Description = "Adds ten percent to the bar below.",
                Bounds = new Rectangle(10, 80, 380, 54)
            };
            link.Click += delegate
            {
                // Steps by ten and wraps. With the default range of 0 to 100, a click at 90 gives
                // 100 and the next click returns the bar to 0.
                progress.Value = progress.Value >= progress.Maximum ? 0 : progress.Value + 10;
                progress.StatusText = progress.Value + "%";
            };

            FlexProgressBar marquee = new FlexProgressBar { Bounds = new Rectangle(10, 170, 380, 21) };

            CueTextBox search = new CueTextBox { Bounds = new Rectangle(10, 200, 380, 21) };

            Form form = new Form { Text = "FlexDemo", ClientSize = new Size(400, 232) };
            form.Controls.AddRange(new Control[] { banner, link, progress, marquee, search });
            form.Shown += delegate
            {
                // The marquee thread invokes on the bar, so it starts once the window exists.
                marquee.Style = FlexProgressBarStyles.Marquee;
                search.CueText = "Search files";
            };

            Application.Run(form);
        }
    }
}
