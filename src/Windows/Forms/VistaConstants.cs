using System;
using System.Runtime.InteropServices;

namespace FendeZo.Windows.Forms
{
    /// <summary>
    /// Native calls the Vista-style controls make into user32.
    /// </summary>
    public static class VistaConstants
    {
        // CharSet.Unicode binds SendMessageW, so a string lParam reaches the control as UTF-16,
        // the form EM_SETCUEBANNER takes.
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, string lParam);
    }
}
