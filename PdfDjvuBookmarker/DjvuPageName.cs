/*
 * Pairs a DjVu page number with its page name; both fields are public and mutable.
 */
namespace PdfDjvuBookmarker
{
    public class DjvuPageName
    {
        public int Number;
        public string Name;

        public DjvuPageName(int number, string name)
        {
            Number = number;
            Name = name;
        }
    }
}
