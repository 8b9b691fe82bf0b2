/*
 * Turns Roman page numbers at the ends of the table of contents lines into Arabic ones, so that
 * TextEditor.GetPageNumber finds them: "Preface xii" becomes "Preface 12". A word counts as a Roman
 * number only when it is written the usual way ("iiii" or "ic" stay as they are).
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TextControl
{
    public static class Roman
    {
        static readonly string[] _digits = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
        static readonly int[] _values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };

        public static void ToArabic(RichTextBox tb)
        {
            string[] lines = tb.Lines;
            for (int i = 0; i < lines.Length; i++)
            {
                // Номер страницы - последнее слово строки.
                Match m = Regex.Match(lines[i], "(^|[\\s.])([IVXLCDMivxlcdm]+)\\s*$");
                int number = Parse(m.Groups[2].Value);
                if (number > 0)
                    lines[i] = lines[i].Substring(0, m.Groups[2].Index) + number;
            }
            int selectionStart = tb.SelectionStart;
            tb.Text = string.Join(Environment.NewLine, lines);
            tb.SelectionStart = Math.Min(selectionStart, tb.TextLength);
        }

        // 0, если строка не римское число.
        static int Parse(string roman)
        {
            string s = roman.ToUpperInvariant();
            int number = 0;
            int pos = 0;
            for (int i = 0; i < _digits.Length && pos < s.Length; i++)
                while (string.CompareOrdinal(s, pos, _digits[i], 0, _digits[i].Length) == 0)
                {
                    number += _values[i];
                    pos += _digits[i].Length;
                }
            return (pos == s.Length && ToRoman(number) == s) ? number : 0;
        }

        static string ToRoman(int number)
        {
            string s = "";
            for (int i = 0; i < _digits.Length; i++)
                for (; number >= _values[i]; number -= _values[i])
                    s += _digits[i];
            return s;
        }
    }
}
