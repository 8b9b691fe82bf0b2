/*
 * Stands in for the Multilang library's EncodingUtility: opens a text file with the encoding found
 * in it (a byte-order mark, else valid UTF-8, else the Cyrillic code page 1251).
 */
using System.IO;
using System.Text;

namespace Multilang
{
    public static class EncodingUtility
    {
        /// <summary>
        /// The reader is made with the detected encoding itself, so CurrentEncoding is right
        /// before the first read.
        /// </summary>
        public static StreamReader OpenTextFile(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            return new StreamReader(path, Detect(bytes), false);
        }

        static Encoding Detect(byte[] bytes)
        {
            if (StartsWith(bytes, 0xEF, 0xBB, 0xBF))
                return new UTF8Encoding(true);
            if (StartsWith(bytes, 0xFF, 0xFE, 0x00, 0x00))
                return new UTF32Encoding(false, true);
            if (StartsWith(bytes, 0x00, 0x00, 0xFE, 0xFF))
                return new UTF32Encoding(true, true);
            if (StartsWith(bytes, 0xFF, 0xFE))
                return new UnicodeEncoding(false, true);
            if (StartsWith(bytes, 0xFE, 0xFF))
                return new UnicodeEncoding(true, true);
            try
            {
                new UTF8Encoding(false, true).GetString(bytes);
                return new UTF8Encoding(false);
            }
            catch (DecoderFallbackException)
            {
                return Encoding.GetEncoding(1251);
            }
        }

        static bool StartsWith(byte[] bytes, params byte[] mark)
        {
            if (bytes.Length < mark.Length)
                return false;
            for (int i = 0; i < mark.Length; i++)
                if (bytes[i] != mark[i])
                    return false;
            return true;
        }
    }
}
