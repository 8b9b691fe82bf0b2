using System;
using System.Drawing;

namespace PdfDjvuBookmarker
{
    /// <summary>
    /// Copies a rectangle of a window into a managed image by drawing from the window's device
    /// context into an off-screen GDI bitmap.
    /// </summary>
    static class CaptureHelper
    {
        /// <summary>Captures a screen shot of a specific window area and returns it as an image</summary>
        public static Image CaptureWindow(IntPtr handle, Rectangle rect)
        {
            // get te hDC of the target window
            IntPtr hdcSrc = User32.GetWindowDC(handle);

            // Coordinates are relative to the window's device context from GetWindowDC, which
            // covers the whole window.
            int sx = rect.X;
            int sy = rect.Y;
            
            int imageW = rect.Width;
            int imageH = rect.Height;

            // create a device context we can copy to
            IntPtr hdcDest = GDI32.CreateCompatibleDC(hdcSrc);
            // create a bitmap we can copy it to
            IntPtr hBitmap = GDI32.CreateCompatibleBitmap(hdcSrc, imageW, imageH);
            // select the bitmap object
            IntPtr hOld = GDI32.SelectObject(hdcDest, hBitmap);
            // bitblt over
            GDI32.BitBlt(hdcDest, 0, 0, imageW, imageH, hdcSrc, sx, sy, GDI32.SRCCOPY);
            // restore selection
            GDI32.SelectObject(hdcDest, hOld);
            // clean up
            GDI32.DeleteDC(hdcDest);
            // The source DC is released only after BitBlt has copied from it.
            User32.ReleaseDC(handle, hdcSrc);
            // get a .NET image object for it
            Image img = Image.FromHbitmap(hBitmap);
            // free up the Bitmap object
            GDI32.DeleteObject(hBitmap);

            // The caller owns the returned image and is responsible for disposing it.
            return img;
        }
    }
}
