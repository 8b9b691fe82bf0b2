/*
 * Provides the editor for a bookmark that leads to a page of another PDF file: the file is typed
 * or picked with the open-file dialog, the page is a number. Enter in any field calls the delegate
 * registered through OnPressEnter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Localizer;
using PdfDjvuBookmarker.Destination;

namespace PdfDjvuBookmarker.DestinationEditor
{
    public partial class PdfExternalPage : UserControl, IDestinatonEditor
    {
        public PdfExternalPage()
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
            if (_fileName.Text != string.Empty)
                return new Destination.Page(_fileName.Text, (int)_pageNumber.Value);
            else
                return null;
        }

        public void TrySetDestination(Destination.IDestination destination, string fileName, List<DjvuPageName> djvuPageNames, int pagesCount)
        {
            var destinationPage = destination as Destination.Page;
            if (destinationPage != null && !destinationPage.IsLocalFile() && destinationPage.IsPdfFile())
            {
                _fileName.Text = destinationPage.FileName;
                _pageNumber.Value = Math.Max(_pageNumber.Minimum, Math.Min(_pageNumber.Maximum, destinationPage.PageNumber));
            }
        }

        #endregion

        private void _fileSelector_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                _fileName.Text = openFileDialog1.FileName;
        }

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
