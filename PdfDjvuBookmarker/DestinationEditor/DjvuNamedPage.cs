/*
 * Lets the user pick one of the current DjVu document's named pages from a drop-down and turns
 * that choice into a named-page destination. TrySetDestination refills the list from the given
 * names and preselects an existing named-page destination, and GetDestination parses the selected
 * text back. Pressing Enter calls the delegate that OnPressEnter stored.
 */
using System.Windows.Forms;
using Localizer;
using PdfDjvuBookmarker.Destination;

namespace PdfDjvuBookmarker.DestinationEditor
{
    public partial class DjvuNamedPage : UserControl, IDestinatonEditor
    {
        public DjvuNamedPage()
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
            // Empty text means nothing is selected; otherwise TryCreateByCandidate does the
            // parsing.
            if (_namedPage.Text != string.Empty)
                return Destination.DjvuNamedPage.TryCreateByCandidate(_namedPage.Text);
            else
                return null;
        }

        public void TrySetDestination(Destination.IDestination destination, string fileName, System.Collections.Generic.List<DjvuPageName> djvuPageNames, int pagesCount)
        {
            // The list is rebuilt on every call, so names from an earlier document do not stay
            // behind.
            _namedPage.Items.Clear();
            foreach (var item in djvuPageNames)
            {
                _namedPage.Items.Add(item.Name);
            }

            if (destination is Destination.DjvuNamedPage)
            {
                var namedPage = destination as Destination.DjvuNamedPage;
                // A saved destination is matched by its ExternalFile against item names by prefix;
                // with no match, the cleared list stays unselected.
                var index = _namedPage.FindString(namedPage.ExternalFile);
                if (index >= 0)
                    _namedPage.SelectedIndex = index;
            }
        }

        #endregion

        public PressEnterDelegate PressEnter;

        public void OnPressEnter(PressEnterDelegate method)
        {
            PressEnter = method;
        }

        private void EditorKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                PressEnter();
        }

    }
}
