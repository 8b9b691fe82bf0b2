// Stands in for PDFLibNet's PDFWrapper (the xpdf-based Windows renderer): pages are rendered with
// poppler-utils' pdftoppm and counted with pdfinfo. Only the members the PDF viewer calls are here.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;

namespace PDFLibNet
{
    public class PDFWrapper : IDisposable
    {
        private string _fileName;
        private int _pageCount;
        private Bitmap _page;

        /// <summary>1-based number of the page RenderPage renders.</summary>
        public int CurrentPage { get; set; }

        /// <summary>Offset of the drawn part inside the rendered page, in pixels.</summary>
        public int CurrentX { get; set; }
        public int CurrentY { get; set; }

        public double RenderDPI { get; set; }

        /// <summary>Area of the device context DrawPageHDC draws into, in pixels.</summary>
        public Rectangle ClientBounds { get; set; }

        /// <summary>Size of the last rendered page in pixels at its RenderDPI (in points at 72 dpi).</summary>
        public int PageWidth
        {
            get { return _page == null ? 0 : _page.Width; }
        }

        public int PageHeight
        {
            get { return _page == null ? 0 : _page.Height; }
        }

        public PDFWrapper()
        {
            CurrentPage = 1;
            RenderDPI = 72;
        }

        /// <summary>
        /// Opens the file; false when pdfinfo can't read a page count from it.
        /// </summary>
        public bool LoadPDF(string fileName)
        {
            _fileName = fileName;
            Match pages = Regex.Match(Run("pdfinfo", Quote(fileName)), @"^Pages:\s+(\d+)", RegexOptions.Multiline);
            _pageCount = pages.Success ? int.Parse(pages.Groups[1].Value) : 0;
            CurrentPage = 1;
            return _pageCount > 0;
        }

        /// <summary>
        /// Renders the crop box of CurrentPage, as a viewer shows it, at RenderDPI into the page bitmap
        /// that PageWidth, PageHeight and DrawPageHDC use; the window handle is not drawn into.
        /// </summary>
        public bool RenderPage(IntPtr hwnd)
        {
            FreePage();
            if (_pageCount == 0 || CurrentPage < 1 || CurrentPage > _pageCount || RenderDPI <= 0)
                return false;

            string prefix = Path.GetTempFileName();
            string png = prefix + ".png";
            try
            {
                Run("pdftoppm", string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "-f {0} -l {0} -r {1} -cropbox -singlefile -png {2} {3}", CurrentPage, RenderDPI, Quote(_fileName), Quote(prefix)));
                if (!File.Exists(png))
                    return false;
                // The bitmap is copied so that the temporary file is not kept open.
                using (Image image = Image.FromFile(png))
                    _page = new Bitmap(image);
                return true;
            }
            finally
            {
                File.Delete(prefix);
                if (File.Exists(png))
                    File.Delete(png);
            }
        }

        /// <summary>
        /// Draws the rendered page, from CurrentX, CurrentY on, into ClientBounds of the device context.
        /// </summary>
        public void DrawPageHDC(IntPtr hdc)
        {
            if (_page == null)
                return;
            using (Graphics g = Graphics.FromHdc(hdc))
            {
                Rectangle bounds = ClientBounds;
                g.DrawImage(_page, bounds, new Rectangle(CurrentX, CurrentY, bounds.Width, bounds.Height), GraphicsUnit.Pixel);
            }
        }

        public void Dispose()
        {
            FreePage();
            _fileName = null;
            _pageCount = 0;
        }

        private void FreePage()
        {
            if (_page != null)
            {
                _page.Dispose();
                _page = null;
            }
        }

        private static string Quote(string path)
        {
            return "\"" + path.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        private static string Run(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.CreateNoWindow = true;
            using (Process process = Process.Start(info))
            {
                process.ErrorDataReceived += delegate { };
                process.BeginErrorReadLine();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
