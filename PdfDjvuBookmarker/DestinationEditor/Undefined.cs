/*
 * Provides the editor for a bookmark with no target: it only explains that the bookmark will not
 * lead anywhere, and always returns an Undefined destination.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Localizer;

namespace PdfDjvuBookmarker.DestinationEditor
{
    public partial class Undefined : UserControl, IDestinatonEditor
    {
        public Undefined()
        {
            InitializeComponent();
        }

        void IDestinatonEditor.Translate(Locale locale)
        {
            locale.TranslateForm(this);
        }

        #region IDestinatonEditor Members

        public Destination.IDestination GetDestination()
        {
            return new Destination.Undefined();
        }

        public void TrySetDestination(Destination.IDestination destination, string fileName, List<DjvuPageName> djvuPageNames, int pagesCount)
        {
            // nothing to show
        }

        #endregion
    }
}
