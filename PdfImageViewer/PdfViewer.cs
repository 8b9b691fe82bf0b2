/*
 * Shows one page of a loaded PDF as a bitmap centred in the control's picture box. LoadFile
 * replaces the shared PDFWrapper, and setCurrentPage picks a page and calls GetImage. GetImage
 * renders at 72 DPI, then at the DPI that GetOptimalDpi fits to the control, and Render copies the
 * page into a Bitmap through a device context. DetachFile releases the wrapper.
 */
using PDFLibNet;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PdfImageViewer
{
    public partial class PdfViewer : UserControl
    {
        private PDFWrapper _pdfDoc;

        public PdfViewer()
        {
            InitializeComponent();
        }

        Image GetImage()
        {
            Image result = null;

            _pdfDoc.CurrentX = 0;
            _pdfDoc.CurrentY = 0;
            _pdfDoc.RenderDPI = 72;
            PictureBox pbox = new PictureBox();
            _pdfDoc.RenderPage(pbox.Handle);
            _pdfDoc.RenderDPI = GetOptimalDpi();
            _pdfDoc.RenderPage(pbox.Handle);
            result = Render();
            pbox.Dispose();

            return result;
        }

        /// <summary>
        /// Take an Image from the PDF file.
        /// </summary>
        private Image Render()
        {
            Bitmap bm = new Bitmap(_pdfDoc.PageWidth, _pdfDoc.PageHeight);

            // The client bounds cover the whole page from the origin, matching the bitmap's size.
            _pdfDoc.ClientBounds = new Rectangle(0, 0, _pdfDoc.PageWidth, _pdfDoc.PageHeight);

            using (Graphics g = Graphics.FromImage(bm))
            {
                var handle = g.GetHdc();
                _pdfDoc.DrawPageHDC(handle);
                g.ReleaseHdc();
            }
            return bm;
        }

        /// <summary>
        /// Returns the smaller of the two fit ratios times 72, so the whole page fits inside the
        /// control. For example, a 431x395 control and a 612x792 page give ratios of 0.704 and
        /// 0.499, so the result is floor(35.9) = 35. It returns 0 when either page dimension is 0.
        /// </summary>
        private int GetOptimalDpi()
        {
            int result = 0;
            if (_pdfDoc.PageHeight > 0 && _pdfDoc.PageWidth > 0)
            {
                double zoom = 1;

                PictureBox pb = new PictureBox();
                pb.Size = this.Size;
                double wRatio = pb.Width / (_pdfDoc.PageWidth * zoom);
                double hRatio = pb.Height / (_pdfDoc.PageHeight * zoom);
                pb.Dispose();

                if (hRatio > wRatio)
                    result = (int)Math.Floor(72 * wRatio);
                else
                    result = (int)Math.Floor(72 * hRatio);
            }
            return result;
        }

        public void LoadFile(string fileName)
        {
            if (_pdfDoc != null)
                _pdfDoc.Dispose();

            _pdfDoc = null;
            GC.Collect();
            _pdfDoc = new PDFWrapper();
            _pdfDoc.LoadPDF(fileName);
        }

        public void setCurrentPage(int pageNumber)
        {
            if (_pdfDoc != null)
            {
                _pdfDoc.CurrentPage = pageNumber;
                // The old image is disposed only after the new one is assigned, so the box never
                // shows a disposed image.
                Image shown = _pdfPictureBox.Image;
                _pdfPictureBox.Image = GetImage();
                if (shown != null) shown.Dispose();
                _pdfPictureBox.Size = _pdfPictureBox.Image.Size;
                // The offset is negative when the image is larger than the control.
                _pdfPictureBox.Left = (this.Width - _pdfPictureBox.Width) / 2;
                _pdfPictureBox.Top = (this.Height - _pdfPictureBox.Height) / 2;
                _pdfPictureBox.Refresh();
            }
        }

        public void DetachFile()
        {
            if (_pdfDoc != null)
            {
                _pdfDoc.Dispose();
                _pdfDoc = null;
            }

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
