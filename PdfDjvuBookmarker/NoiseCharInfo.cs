using System.Collections.Generic;

namespace PdfDjvuBookmarker
{
    /// <summary>
    /// A noise character with the clipboard text positions where it occurs; the constructor starts
    /// the list with one position.
    /// </summary>
    public struct NoiseCharInfo
    {
        public char NoiseChar;
        /// <summary>
        /// As a struct field holding a list reference, copies of this struct share one list.
        /// </summary>
        public List<int> TbClipboardIndexList;

        public NoiseCharInfo(char ch, int index)
        {
            NoiseChar = ch;
            TbClipboardIndexList = new List<int>();
            TbClipboardIndexList.Add(index);
        }
    }
}
