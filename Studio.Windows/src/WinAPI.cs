/*
 * Declares native entry points from gdi32 and user32. A device context from CreateDC serves as the
 * source or target of BitBlt, which copies a rectangle with a raster operation code, and it is
 * released with DeleteDC. The desktop and foreground window handles, together with GetWindowRect,
 * give the window and its rectangle in screen coordinates.
 */
namespace Studio.Windows
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// P/Invoke declarations of user32.dll and gdi32.dll; the raster operations come from Constants.
    /// </summary>
    public class WinAPI : Constants
    {
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight,
            IntPtr hdcSrc, int nXSrc, int nYSrc, uint dwRop);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);
    }
}
