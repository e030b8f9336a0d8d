/*
 * The shared palette is kept as static readonly colours, so each one is built once and cannot be
 * reassigned. The renderers read these colours directly. For example, Disabled replaces the border
 * and text colour of any disabled control, whatever colour its properties hold.
 */
using System.Drawing;

namespace FendeZo.Windows.Forms
{
    /// <summary>
    /// The fixed colours the Flex controls start from.
    /// </summary>
    public static class FlexColors
    {
        public static readonly Color Text = Color.FromArgb(0x1e, 0x1e, 0x1e);
        public static readonly Color Title = Color.FromArgb(0x00, 0x33, 0x99);
        public static readonly Color Disabled = Color.FromArgb(0xa0, 0xa0, 0xa0);
        public static readonly Color BackgroundPrimary = Color.White;
        public static readonly Color BackgroundSecondary = Color.FromArgb(0xe6, 0xee, 0xf7);
        public static readonly Color PassiveBorder = Color.FromArgb(0x8e, 0x8f, 0x8f);
        public static readonly Color ActiveBorder = Color.FromArgb(0x3c, 0x7f, 0xb1);
        public static readonly Color PressedBorder = Color.FromArgb(0x1c, 0x4f, 0x7f);
        public static readonly Color ProgressPrimary = Color.FromArgb(0x7f, 0xd8, 0x6b);
        public static readonly Color ProgressSecondary = Color.FromArgb(0x2e, 0x9e, 0x1e);
    }
}
