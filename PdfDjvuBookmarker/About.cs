/*
 * Shows the program's logo, name and version.
 */
using System.Windows.Forms;
using Localizer;

namespace PdfDjvuBookmarker
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            // A copy: Mono's PictureBox draws nothing for the bitmap as the resource reader gives it.
            _logo.Image = new System.Drawing.Bitmap(Properties.Resources.logo);
            // The assembly version without its trailing ".0" parts, as the main window shows it.
            _version.Text = MainForm.DeleteUnnecessaryZeroes(
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
        }

        internal void Translate(Locale locale)
        {
            locale.TranslateForm(this);
        }
    }
}
