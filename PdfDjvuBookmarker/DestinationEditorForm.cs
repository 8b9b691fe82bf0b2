/*
 * Edits a bookmark node's title and destination in a dialog. Init stores the file context and the
 * node, shows the selector trees suited to the book type, and calls SetDestination. SetDestination
 * selects the tree entry for the node's destination type and gives the destination to every editor
 * panel. Tree nodes and editor panels are linked by integer Tags that match DestinationClass
 * values, and choosing a tree node shows the panel with that Tag. Apply writes the visible
 * editor's destination and the text back into the node and closes with OK.
 */
using PdfDjvuBookmarker.Destination;
using PdfDjvuBookmarker.DestinationEditor;
using PdfDjvuBookmarker.TreeControl;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PdfDjvuBookmarker
{
    public partial class DestinationEditorForm : Form
    {
        public DestinationEditorForm ()
        {
            InitializeComponent();
            // The three trees are kept together so that a selection in one can clear the others.
            _selectors = new List<TreeView>();
            _selectors.Add(_destinationsAllSelector);
            _selectors.Add(_destinationsPdfSelector);
            _selectors.Add(_destinationsDjvuSelector);

            // Return pressed inside any of these editors runs the same Apply as the button.
            _djvuExternalPage.OnPressEnter(EnterPressed);
            _djvuNamedPage.OnPressEnter(EnterPressed);
            _hyperlink.OnPressEnter(EnterPressed);
            _localPage.OnPressEnter(EnterPressed);
            _pdfExternalFile.OnPressEnter(EnterPressed);
            _pdfExternalPage.OnPressEnter(EnterPressed);
        }

        private void EnterPressed ()
        {
            Apply();
       }

        /// <summary>
        /// Returns the node object passed to Init. Apply changes it in place only when it closes
        /// with OK.
        /// </summary>
        internal MyNode GetUpdatedNode ()
        {
            return _node;
        }
        
        private void _apply_Click(object sender, EventArgs e)
        {
            Apply();
        }

        void Apply ()
        {
            IDestination destination = GetVisibleEditor().GetDestination();
            // A null destination or an empty title leaves the dialog open and the node unchanged.
            if (destination != null && _nodeText.Text != String.Empty)
            {
                _node.Text = _nodeText.Text;
                _node.Destination = destination;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// The values match the Tag strings on the editor panels: for example, _localPage has Tag
        /// "1", which is PageNumber.
        /// </summary>
        enum DestinationClass {Undefined = 0, PageNumber = 1, Hyperlink = 2, PdfExternalFile = 10, PdfExternalPage = 11, ExternalDjvuPage = 20, DjvuNamedPage = 21};

        Control GetById (int id)
        {
            foreach (Control c in splitContainer1.Panel2.Controls)
            {
                // Every control in Panel2 needs a Tag that parses as an integer, otherwise
                // int.Parse throws.
                if(int.Parse(c.Tag.ToString()) == id)
                {
                    return c;
                }
            }
            return null;
        }

        void SetVisibleById (int id)
        {
            foreach (Control c in splitContainer1.Panel2.Controls)
            {
                // Shows the panels whose Tag equals id and hides the rest, so an id with no panel
                // hides all of them.
                c.Visible = int.Parse(c.Tag.ToString()) == id;
            }
        }

        IDestinatonEditor GetVisibleEditor ()
        {
            foreach (Control c in splitContainer1.Panel2.Controls)
            {
                // Returns the first visible panel, or null if none is visible.
                if( c.Visible == true)
                {
                    return c as IDestinatonEditor;
                }
            }
            return null;
        }

        private void selector_AfterSelect(object sender, TreeViewEventArgs e)
        {
            foreach (TreeView t in _selectors)
            {
                if((sender as TreeView) != t)
                {
                    t.SelectedNode = null;
                }
            }
            // The tree node's Tag carries the DestinationClass value of the panel to show.
            SetVisibleById (int.Parse(e.Node.Tag.ToString()));
        }

        internal void SetDestination ()
        {
            IDestination destination = _node.Destination;

            if (destination is Destination.Undefined)
            {
                SelectByClass(DestinationClass.Undefined);
            }
            else if (destination is Page)
            {
                Page p = destination as Page;
                // A Page is classed as local first, then as an external PDF page, and otherwise as
                // an external DjVu page.
                if (p.IsLocalFile ())
                {
                    SelectByClass(DestinationClass.PageNumber);
                }
                else if (p.IsPdfFile ())
                {
                    SelectByClass(DestinationClass.PdfExternalPage);
                }
                else
                {
                    SelectByClass(DestinationClass.ExternalDjvuPage);
                }
            }
            else if (destination is Destination.DjvuNamedPage)
            {
                SelectByClass(DestinationClass.DjvuNamedPage);
            }
            else if (destination is Destination.Hyperlink)
            {
                SelectByClass(DestinationClass.Hyperlink);
            }
            else if (destination is PdfOpenFile)
            {
                SelectByClass(DestinationClass.PdfExternalFile);
            }

            // Every editor receives the destination regardless of the selected class, so each one
            // can load the parts it understands.
            TrySetEditorDestination(destination);

        }

        private void TrySetEditorDestination(IDestination currentDestination)
        {
            foreach (Control control in splitContainer1.Panel2.Controls)
            {
                (control as IDestinatonEditor).TrySetDestination(currentDestination, _fileName, _djvuPageNames, _pagesCount);
            }
        }

        void SelectByClass (DestinationClass destinationClass)
        {
            foreach(TreeView t in _selectors)
            {
                t.SelectedNode = null;
                
                // Selects the first top-level node whose Tag matches, and a tree without that
                // class is left with no selection.
                for(int i = 0; i < t.Nodes.Count; i++)
                {
                    if(int.Parse(t.Nodes[i].Tag.ToString()) == (int)destinationClass)
                    {
                        t.SelectedNode = t.Nodes[i];
                        break;
                    }
                }
            }
        }

        List<TreeView> _selectors;

        string _fileName;
        List<DjvuPageName> _djvuPageNames;
        MyNode _node;
        private int _pagesCount;
        private bool _isBookStatus;

        internal void Init(bool isBookStatus, BookClass bookClass, string fileName, List<DjvuPageName> djvuPageNames, MyNode node, int pagesCount)
        {
            _fileName = fileName;
            _djvuPageNames = djvuPageNames;
            // Without book status a fixed 10000 is used as the count passed to the editors.
            if(isBookStatus)
            {
                _pagesCount = pagesCount;
            }
            else
            {
                _pagesCount = 10000;
            }

            _isBookStatus = isBookStatus;
            if (isBookStatus)
            {
                // A DjVu book shows only the DjVu-specific entries. Any other class shows only the
                // PDF-specific ones, and without book status both sets are shown.
                if(bookClass == BookClass.Djvu)
                {
                    _onlyPdfPanel.Hide();
                    _destinationsPdfSelector.Hide();
                    _onlyDjvuPanel.Show();
                    _destinationsDjvuSelector.Show();
                }
                else
                {
                    _onlyPdfPanel.Show();
                    _destinationsPdfSelector.Show();
                    _onlyDjvuPanel.Hide();
                    _destinationsDjvuSelector.Hide();
                }
            }
            else
            {
                _onlyPdfPanel.Show();
                _destinationsPdfSelector.Show();
                _onlyDjvuPanel.Show();
                _destinationsDjvuSelector.Show();
            }

            _node = node;
            _nodeText.Text = _node.Text;
            // Runs last because it reads _node and passes _fileName, _djvuPageNames and
            // _pagesCount to the editors.
            SetDestination();
        }

        internal void Translate(Localizer.Locale _locale)
        {
            _locale.TranslateForm(this);
            // The cast assumes every Panel2 control implements IDestinatonEditor.
            foreach(Control c in splitContainer1.Panel2.Controls)
            {
                (c as IDestinatonEditor).Translate(_locale);
            }
        }

        /// <summary>
        /// Shared by the title box and all three trees, so Return in any of them applies the
        /// current edit.
        /// </summary>
        private void _nodeText_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                EnterPressed();
            }
        }
    }
}
