/*
 * Edits a destination that is a page of the current document, with optional X/Y coordinates.
 * TrySetDestination loads a local Page into the spin boxes, and GetDestination reads them back
 * into a new Page. GetDestination includes the coordinates only while the location group is
 * visible. The page count saved at load time drives CheckPageNumber, which runs on value changes
 * and key-ups. Return in any field calls the delegate registered through OnPressEnter.
 */
using PdfDjvuBookmarker.Destination;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace PdfDjvuBookmarker.DestinationEditor
{
    public partial class LocalPage : UserControl, IDestinatonEditor
    {
        public PressEnterDelegate PressEnter;

        void IDestinatonEditor.Translate(Localizer.Locale locale)
        {
            locale.TranslateForm(this);
        }

        public LocalPage ()
        {
            InitializeComponent();
        }

        public IDestination GetDestination ()
        {
            // The location group is hidden for DjVu files, so those get a page-only destination.
            if(_locationGroup.Visible)
            {
                return new Page((int)_pageNumber.Value, (float)_x.Value, (float)_y.Value);
            }
            else
            {
                return new Page((int)_pageNumber.Value);
            }
        }

        private int _pagesCount;
        public void TrySetDestination (IDestination destination, string fileName, List<DjvuPageName> djvuPageNames, int pagesCount)
        {
            _pageNumber.Minimum = 1;

            // The count is stored before Value is reset, because setting Value raises ValueChanged
            // and CheckPageNumber must compare against the new count.
            _pagesCount = pagesCount;
            // Any destination that is not a local Page leaves the editor showing page 1.
            _pageNumber.Value = 1;

            if(destination is Page)
            {
                Page p = destination as Page;

                if (p.IsLocalFile ())
                {
                    // Clamps to the spin box range (the designer sets it to 1 to 1000000). For
                    // example, page 0 becomes 1, and setting Value directly outside the range
                    // would throw.
                    if (p.PageNumber < _pageNumber.Minimum)
                    {
                        _pageNumber.Value = _pageNumber.Minimum;
                    }
                    else
                    {
                        if(p.PageNumber > _pageNumber.Maximum)
                        {
                            _pageNumber.Value = _pageNumber.Maximum;
                        }
                        else
                        {
                            _pageNumber.Value = p.PageNumber;
                        }
                    }

                    // Group visibility changes only here, so a non-local or non-Page destination
                    // keeps the previous visibility.
                    if(Page.IsDjvuFile(fileName))
                    {
                        _locationGroup.Visible = false;
                    }
                    else
                    {
                        _locationGroup.Visible = true;
                        // The coordinates must fall within 0 to 1000000, because NumericUpDown
                        // throws for a Value outside its range.
                        _x.Value = (decimal)p.GetLocation().X;
                        _y.Value = (decimal)p.GetLocation().Y;
                    }
                }
            }
        }

        private void _pageNumber_ValueChanged(object sender, System.EventArgs e)
        {
            CheckPageNumber();
        }

        private void CheckPageNumber ()
        {
            // With 120 pages, a value of 121 turns the box red and 120 restores the normal window
            // colour. The value is still accepted either way.
            if(_pageNumber.Value > _pagesCount)
            {
                _pageNumber.BackColor = Color.Red;
            }
            else
            {
                _pageNumber.BackColor = SystemColors.Window;
            }
        }

        public void OnPressEnter (PressEnterDelegate method)
        {
            PressEnter = method;
        }

        private void EditorKeyUp(object sender, KeyEventArgs e)
        {
            CheckPageNumber();
            if(e.KeyCode == Keys.Return)
            {
                PressEnter.Invoke();
            }
        }
    }
}
