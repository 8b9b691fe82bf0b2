using System.Diagnostics;

namespace PdfDjvuBookmarker.IO
{
    class ProcessLauncher
    {
        public static void StartUrl(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch
            {
                System.Windows.Forms.Clipboard.SetText(url);
                System.Windows.Forms.MessageBox.Show("Адрес скопирован в буфер обмена");
            }
        }
    }
}
