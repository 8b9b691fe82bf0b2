/*
 * Re-reads a file name's bytes in another code page.
 */
using System;
using System.Text;

namespace PdfDjvuBookmarker.Destination
{
    class FileNameConverter
    {
        /// <summary>
        /// Encodes with the system default code page, then decodes those same bytes as
        /// windows-1252.
        /// </summary>
        public static string ConvertTo1252(string fileDestination)
        {
            Encoding enc1252 = System.Text.Encoding.GetEncoding("windows-1252");
            byte[] Buffer = Encoding.Default.GetBytes( fileDestination );
            return enc1252.GetString( Buffer );
        }
    }
}
