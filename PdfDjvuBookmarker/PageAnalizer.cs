using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PdfDjvuBookmarker
{
    /// <summary>
    /// Finds the text rows on a picture of a page, so that a position can be snapped to them.
    /// </summary>
    static class PageAnalizer
    {
        /// <summary>
        /// Returns the y of the blank line just above each text row inside rect, relative to rect.Top,
        /// ascending; element 0 is always the top of rect (0). The higher the sensitivity (2 and up),
        /// the lighter a pixel may be to count as ink and the narrower a blank gap may be to part two
        /// rows: a pixel is ink below brightness 128 + 5 * sensitivity, and rows part at a gap of
        /// 24 / sensitivity blank pixel lines or more. The image is disposed.
        /// </summary>
        public static List<int> AnalizeImage(Bitmap image, Rectangle rect, int sensitivity)
        {
            List<int> rows = new List<int>();
            rows.Add(0);

            rect.Intersect(new Rectangle(0, 0, image.Width, image.Height));
            if (rect.Width > 0 && rect.Height > 0)
            {
                int darkness = 3 * (128 + 5 * sensitivity);
                int minGap = Math.Max(1, 24 / sensitivity);

                BitmapData data = image.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                int[] line = new int[rect.Width];
                // The number of blank pixel lines seen since the last ink; a row starts after minGap of them.
                int gap = minGap;
                for (int y = 0; y < rect.Height; y++)
                {
                    Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), line, 0, rect.Width);
                    bool ink = false;
                    foreach (int pixel in line)
                    {
                        if (((pixel >> 16) & 0xFF) + ((pixel >> 8) & 0xFF) + (pixel & 0xFF) < darkness)
                        {
                            ink = true;
                            break;
                        }
                    }
                    if (ink)
                    {
                        if (gap >= minGap && y - 1 > rows[rows.Count - 1])
                        {
                            rows.Add(y - 1);
                        }
                        gap = 0;
                    }
                    else
                    {
                        gap++;
                    }
                }
                image.UnlockBits(data);
            }
            image.Dispose();

            return rows;
        }
    }
}
