/*
 * Pairs one table-of-contents line of text with its bookmark destination; both fields are public
 * and mutable.
 */
using PdfDjvuBookmarker.Destination;

namespace PdfDjvuBookmarker
{
  public struct NodeContent
  {
    public string TocLine;
    public PdfDjvuBookmarker.Destination.IDestination Destination;

    public NodeContent(string tocLine, IDestination destination)
    {
      this.TocLine = tocLine;
      this.Destination = destination;
    }
  }
};
