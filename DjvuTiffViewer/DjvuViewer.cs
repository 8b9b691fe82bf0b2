#region Using

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

#endregion

namespace DjvuTiffViewer
{
    /// <summary>
    /// DJVUViewer provides viewing djvu documents functionality
    /// </summary>
    public partial class DjvuViewer : UserControl
    {
        #region Properties

        /// <summary>
        /// Path to djvu document
        /// </summary>
        public string SRC { get; set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Initialize new instance of <see cref="DjvuViewer"></see>
        /// </summary>
        public DjvuViewer()
        {
            InitializeComponent();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Get document pages count
        /// </summary>
        public int GetDocPagesCount()
        {
            return Convert.ToInt32(ConsoleRoutines.GetDjvuPagesCount(SRC));
        }

        /// <summary>
        /// Show curren document's specified page
        /// </summary>
        public void ShowPage(int pageNumber)
        {
            string tiffName = ConsoleRoutines.GetTifPage(SRC, pageNumber);
            if (tiffName != "")
            {
                // Read through the framework's file access, which maps the working folder's
                // backslash path outside Windows; GDI+ would get the path unmapped.
                Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(tiffName)));
                int height = Height;
                int width = (img.Width * height) / img.Height;
                if (width > Width)
                {
                    width = Width;
                }
                height = (img.Height * width) / img.Width;
                Bitmap resizeImg = new Bitmap(width, height);
                resizeImg.MakeTransparent(Color.Black);
                Graphics gr = Graphics.FromImage(resizeImg);
                gr.Clear(Color.FromArgb(0, 255, 255, 255));
                gr.InterpolationMode = InterpolationMode.High;
                gr.DrawImage(img, 0, 0, width, height);
                gr.Flush();
                gr.Dispose();
                img.Dispose();
                Image oldImg = _picture.Image;
                _picture.Image = resizeImg;
                if (oldImg != null)
                {
                    oldImg.Dispose();
                }
                           
            }
        }
        #endregion
    }
}
