/*
 * Turns a text candidate into a bookmark destination by trying each destination kind in turn.
 */
using PdfDjvuBookmarker.Destination;

namespace PdfDjvuBookmarker {
    static internal class DestinationCreator {
        /// <summary>
        /// The order decides which kind wins, Page before Hyperlink before DjvuNamedPage before
        /// PdfOpenFile, and the first non-null result is returned; when none accepts the text, an
        /// Undefined destination is returned instead of null.
        /// </summary>
        internal static IDestination CreateDestination(string candidate) {
            IDestination destination;
            if ((destination = Page.TryCreateByCandidate(candidate)) != null) {
                return destination;
            }
            Hyperlink hyperlink = Hyperlink.TryCreateByCandidate(candidate);
            if (hyperlink != null) {
                return hyperlink;
            }
            if ((destination = DjvuNamedPage.TryCreateByCandidate( candidate )) != null) {
                return destination;
            }
            if ((destination = PdfOpenFile.TryCreateByCandidate(candidate)) != null) {
                return destination;
            }
            return new Undefined();
        }

    }
}
