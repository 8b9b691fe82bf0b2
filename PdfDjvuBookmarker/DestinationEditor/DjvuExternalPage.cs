/*
 * Lets the user pick a DjVu file from the current DjVu document's folder and a page in it, and
 * turns that choice into a file-and-page destination. TrySetDestination fills the file list and
 * preselects an existing destination, and GetDestination reads the two controls back. Pressing
 * Enter in either control calls the delegate that OnPressEnter stored.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Localizer;
using PdfDjvuBookmarker.Destination;

namespace PdfDjvuBookmarker.DestinationEditor
{
    public partial class DjvuExternalPage : UserControl, IDestinatonEditor
    {
        public DjvuExternalPage()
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
            // The list is drop-down only, so empty text means no file was chosen and no
            // destination is built.
            if (_folderFiles.Text != string.Empty)
                return new Destination.Page(_folderFiles.Text, (int)_pageNumber.Value);
            else
                return null;
        }

        public void TrySetDestination(Destination.IDestination destination, string fileName, List<DjvuPageName> djvuPageNames, int pagesCount)
        {
            if (destination is PdfDjvuBookmarker.Destination.Page || Page.IsDjvuFile(fileName))
            {
                var destinationPage = destination as PdfDjvuBookmarker.Destination.Page;

                // The file list is filled only when the current document is DjVu; in any other
                // case the controls keep their earlier contents.
                if (Page.IsDjvuFile(fileName))
                {
                    _folderFiles.Items.Clear();
                    _folderFiles.Items.AddRange(GetFolderDjvuFiles(fileName).ToArray());
                    // The saved page and file are shown only for a Page that points at a DjVu
                    // file; FindString matches by prefix, and if nothing matches, the earlier
                    // selection stays.
                    if (destinationPage != null && destinationPage.IsDjvuFile())
                    {
                        _pageNumber.Value = destinationPage.PageNumber;
                        var index = _folderFiles.FindString(destinationPage.FileName);
                        if (index >= 0)
                            _folderFiles.SelectedIndex = index;
                    }
                }
            }
        }

        private List<string> GetFolderDjvuFiles(string djvuFile)
        {
            var result = new List<string>();

            // Only the top level of the folder is searched, and names are stored without a path,
            // so the destination holds a bare name such as book2.djvu.
            var files = Directory.GetFiles(Path.GetDirectoryName(djvuFile));
            for (int i = 0; i < files.Length; i++)
            {
                if (Page.IsDjvuFile(files[i]))
                    result.Add(Path.GetFileName(files[i]));
            }
            return result;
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
