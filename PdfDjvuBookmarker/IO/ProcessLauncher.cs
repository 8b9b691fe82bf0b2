/*
 * Opens a file or address with the system's default handler. If starting it fails in any way, the
 * address is copied to the clipboard and a message tells the user.
 */
using System;
using System.Diagnostics;

namespace PdfDjvuBookmarker.IO
{
    class ProcessLauncher
    {
        public static void StartUrl(string url)
        {
            try
            {
                // Outside Windows a file or address is handed to the desktop's opener.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start("xdg-open", "\"" + url + "\"");
                else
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
