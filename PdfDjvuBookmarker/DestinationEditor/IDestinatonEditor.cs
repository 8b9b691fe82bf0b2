/*
 * The contract for editors of a bookmark target: they load a target together with the file name,
 * the named DjVu pages and the page count, return the edited target, and translate their text.
 */
using System.Collections.Generic;
using PdfDjvuBookmarker.Destination;
using Localizer;

namespace PdfDjvuBookmarker.DestinationEditor
{
    internal interface IDestinatonEditor
    {
        PdfDjvuBookmarker.Destination.IDestination GetDestination();
        void TrySetDestination(PdfDjvuBookmarker.Destination.IDestination destination,
            string fileName, List<DjvuPageName> djvuPageNames, int pagesCount);
        void Translate(Locale locale);
    }

    public delegate void PressEnterDelegate();
}
