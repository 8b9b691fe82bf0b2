/*
 * Declares the user32 calls for getting the desktop window's device context; a context from
 * GetWindowDC goes back through ReleaseDC with the same window.
 */
using System;
using System.Runtime.InteropServices;

namespace PdfDjvuBookmarker
{
    /// <summary>The user32 functions that the screen capture needs.</summary>
    static class User32
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
    }
}
