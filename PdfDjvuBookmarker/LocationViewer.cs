using Localizer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PdfDjvuBookmarker
{
    public partial class LocationViewer : UserControl
    {
        private int _rowLinesIndex;
        private bool _keyboardRowSelection;
        private List<int> _rowLines;
        private List<RectangleF> _pageRect;
        private List<RectangleF> _pageMargins;

        private RectangleF _rect;
        private RectangleF _margins;

        private Point _mousePoint;
        private bool _control;
        private bool _shift; 
        public LocationViewer()
        {
            InitializePdfViewer();
            InitializeComponent();
            UpdateSensibilityVisible();

            _vSensibility.OnUpdateValue(OnSensibilityUpdate);
            _hSensibility.OnUpdateValue(OnSensibilityUpdate);
        }

        public void OnSensibilityUpdate()
        {
            if (_picture.Visible)
            {
                UpdateGrid();
                _picture.Invalidate();
            }
        }
        void InitializePdfViewer()
        {
#if ADOBE
            _pdfViewer = new AxAcroPDFLib.AxAcroPDF();
            ((System.ComponentModel.ISupportInitialize)(this._pdfViewer)).BeginInit();
#else
            _pdfViewer = new PdfImageViewer.PdfViewer();
#endif
            this.SuspendLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationViewer));
            resources.ApplyResources(_pdfViewer, "_pdfViewer");
            _pdfViewer.Name = "_pdfViewer";
            _pdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(_pdfViewer);
            this.ResumeLayout();
#if ADOBE
            ((System.ComponentModel.ISupportInitialize)(this._pdfViewer)).EndInit();
#endif
        }
        private PointF _positionF;
        public PointF Position
        {
            get
            {
                _positionF.X = _margins.Width * (_mousePoint.X - _xPosition.Left) / _xPosition.Width;
                _positionF.Y = _margins.Height * (_mousePoint.Y - _yPosition.Top) / _yPosition.Height;

                if (_positionF.X < 0) _positionF.X = 0;
                if (_positionF.Y <= 0) _positionF.Y = 0;
                
                if (_positionF.X > _margins.Width) _positionF.X = _margins.Width;
                if (_positionF.Y > _margins.Height) _positionF.Y = _margins.Height;

                if (_positionF.X > 0)
                {
                    _positionF.X += _margins.Left;
                }
                if (_positionF.Y > 0)
                {
                    _positionF.Y = _margins.Bottom - _positionF.Y;
                }
                else
                {
                    _positionF.Y = _margins.Bottom;
                }

                return _positionF;
            }
            set
            {
                _positionF = value;
                if (_positionF.X < 0) _positionF.X = 0;
                if (_positionF.Y <= 0) _positionF.Y = _margins.Height;

                SetTrackBarLocations();
            }
        }

        public delegate void UpdateLocationDelegate();
        public UpdateLocationDelegate UpdateLocation;
        public void OnUpdateLocation(UpdateLocationDelegate method)
        {
            UpdateLocation = method;
        }
        internal enum MoveMode
        {
            Horisontal,
            Vertical,
            Both,
            Keyboard
        }

        private MoveMode _moveMode = MoveMode.Both;

        public void SetPanelsVisibility(bool visible)
        {
            _toolBar.Visible = visible;

            panelXPosition.Visible = visible;
            panelLeftBase.Visible = visible;
        }
        
        public void Init()
        {
            HidePanels();
        }

        private void HidePanels()
        {

#if ADOBE
            _pdfViewer.setShowToolbar(false);
            _pdfViewer.setPageMode("none");
            _pdfViewer.setLayoutMode("SinglePage");
            _pdfViewer.setView("Fit");
            _pdfViewer.setShowScrollbars(false);
#endif
            if (_chEditPosition.Checked)
            {
                _chEditPosition.Checked = false;
            }
        }
        public void LoadFile(string fileName, int pagesCount)
        {
            _pdfViewer.LoadFile(fileName);

            _pageRect = Pdf.GetPagesRect(fileName, pagesCount);
            _pageMargins = Pdf.GetPagesMargins(fileName, pagesCount, _pageRect);
            HidePanels();
        }
        public void SetCurrentPage(int pageNumber)
        {
            if(_picture.Visible)
            {
                FinishEdit();
            }

            _pdfViewer.setCurrentPage(pageNumber);

            _rect = _pageRect[pageNumber - 1];
            _margins = _pageMargins[pageNumber - 1];
            SetTrackBarLocations();
        }

        private void SetTrackBarLocations()
        {
            float w = _margins.Width;
            float h = _margins.Height;
            // Before a page is shown there is nothing to fit the bars to (the ratios below would be NaN).
            if (w == 0 || h == 0) return;

            float tw = _pdfViewer.Width;
            float th = _pdfViewer.Height;

            float kh = th / h;
            float kw = tw / w;

            if (kh < kw)
            {
                _xPosition.Width = (int)(panelXPosition.Width * (kh / kw)) - 6;
                _yPosition.Height = panelYPosition.Height - 6;

                _xPosition.Left = (panelXPosition.Width - _xPosition.Width) / 2;
                _yPosition.Top = (panelYPosition.Height - _yPosition.Height) / 2;
            }
            else
            {
                _xPosition.Width = panelXPosition.Width - 6;
                _yPosition.Height = (int)(panelYPosition.Height * (kw / kh)) - 6;

                _xPosition.Left = (panelXPosition.Width - _xPosition.Width) / 2;
                _yPosition.Top = (panelYPosition.Height - _yPosition.Height) / 2;
            }

            _xPosition.Maximum = (int)_margins.Width;
            _yPosition.Maximum = (int)_margins.Height;

            if (_positionF.X == 0)
            {
                _xPosition.Value = 0;
            }
            else
            {
                int value = (int)(_positionF.X - _margins.X);
                if (value < 0) value = 0;
                if (value > _xPosition.Maximum) value = _xPosition.Maximum;
                _xPosition.Value = value; 
            }

            int len = _yPosition.Maximum + (int)_margins.Y - (int)_positionF.Y;

            if (len < 0) len = 0;
            if (len > _yPosition.Maximum) len = _yPosition.Maximum;

            _yPosition.Value = len;
            _mousePoint.X = _xPosition.Left + (int)(((float)_xPosition.Width * _xPosition.Value / _xPosition.Maximum));
            _mousePoint.Y = _yPosition.Top + (int)(((float)_yPosition.Height * _yPosition.Value / _yPosition.Maximum));
        }
        private void _picture_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;

            Pen p = new Pen(Color.FromArgb(200, 50, 100, 100), 1);
            foreach(int y in _rowLines)
            {
                g.DrawLine(p, 0, y + _yPosition.Top, _picture.Width, y + _yPosition.Top);
            }

            Brush br = new SolidBrush(Color.FromArgb(100, 217, 240, 227));
            Pen p2 = new Pen(Color.FromArgb(200, 100, 200, 200), 1);
            g.DrawLine(p2, _mousePoint.X, 0, _mousePoint.X, _picture.Height);
            g.FillRectangle(br, 0, 0, _picture.Width, _mousePoint.Y);
            g.FillRectangle(br, 0, _mousePoint.Y, _mousePoint.X, _picture.Height);
            g.DrawLine(p2, 0, _mousePoint.Y, _picture.Width, _mousePoint.Y);
            p.Dispose();
            br.Dispose();
            p2.Dispose();
        }

        private int GetNearest(int y)
        {
            // y is in the picture's coordinates; row lines are counted from the top of the vertical bar.
            y -= _yPosition.Top;
            int index = 0;
            int min = int.MaxValue;
            for(int i = 0; i < _rowLines.Count; i++)
            {
                int diff = Math.Abs(y - _rowLines[i]);
                if (min > diff)
                {
                    min = diff;
                    index = i;
                }
            }

            return index;
        }

        public bool IsEditing()
        {
            return _picture.Visible;
        }

        internal void UpdateGrid()
        {
            int w = _xPosition.Width * (_hSensibility.Value + 1) / 101;

            Rectangle r = new Rectangle(_xPosition.Left + (_xPosition.Width - w) / 2, _yPosition.Top, w, _yPosition.Height);
            _rowLines = PageAnalizer.AnalizeImage((Bitmap)(_picture.Image.Clone()), r, (int)(_vSensibility.Value / 5.0f) + 2);
            _rowLinesIndex = GetNearest(_mousePoint.Y);
        }

        internal void StartEdit(MoveMode moveMode)
        {
            _moveMode = moveMode;

            if (_picture.Image != null) _picture.Image.Dispose();
            _picture.Image = CaptureHelper.CaptureWindow(User32.GetDesktopWindow(), _pdfViewer.RectangleToScreen(_pdfViewer.DisplayRectangle));

            UpdateGrid();

            _picture.Show();
            _pdfViewer.Hide();
            Cursor = Cursors.Cross;
            _keyboardRowSelection = false;
        }
        public void FinishEdit(bool withCheckedToFalse)
        {
            _picture.Hide();
            _pdfViewer.Show();

            Cursor = Cursors.Default;

            if (withCheckedToFalse)
            {
                _chEditPosition.Checked = false;
            }

            _control = false;
        }
        public void FinishEdit()
        {
            FinishEdit(true);
        }
        private void _picture_MouseMove(object sender, MouseEventArgs e)
        {
            if (_picture.Visible)
            {
                if(!_keyboardRowSelection)
                {
                    UpdateMousePoint(e.X, e.Y);
                    _picture.Invalidate();
                }
            }
        }
        private void UpdateMousePoint(int x, int y)
        {
            if (_moveMode != MoveMode.Vertical)
            {
                _mousePoint.X = x;
            }
            if (_moveMode != MoveMode.Horisontal)
            {
                if (_control || _rowLines.Count <= 1 || !_grid.Checked)
                {
                    _mousePoint.Y = y;
                }
                else
                {
                    _mousePoint.Y = _rowLines[GetNearest(y)] + _yPosition.Top;
                }
            }
        }

        private void _yPosition_Click(object sender, EventArgs e)
        {
            if (_picture.Visible)
            {
                FinishEdit();
            }
            else
            {
                _chEditPosition.Checked = true;
                StartEdit(MoveMode.Vertical);
            }
        }


        internal void UpdatePosition()
        {
            UpdateLocation();
            SetTrackBarLocations();
        }

        private void _xPosition_Click(object sender, EventArgs e)
        {
            if (_picture.Visible)
            {
                FinishEdit();
            }
            else
            {
                _chEditPosition.Checked = true;
                StartEdit(MoveMode.Horisontal);
            }
        }

        private void _picture_MouseClick(object sender, MouseEventArgs e)
        {
            FinishEdit();
            if (e.Button == MouseButtons.Left)
            {
                UpdatePosition();
            }
        }

        private void _chEditPosition_Click(object sender, EventArgs e)
        {
            if (_chEditPosition.Checked)
            {
                StartEdit(MoveMode.Both);
            }
            else
            {
                FinishEdit(false);
            }
        }

        private void _zero_Click(object sender, EventArgs e)
        {
            _mousePoint.X = 0;
            _mousePoint.Y = 0;
            UpdatePosition();
        }

        internal void CancelEditPosition()
        {
            FinishEdit();
        }

        internal void SetModifiers(bool control, bool shift)
        {
            _control = control;
            _shift = shift;
        }

        private void LocationViewer_Resize(object sender, EventArgs e)
        {
            SetTrackBarLocations();
        }

        internal bool MoveDown()
        {
            if(_picture.Visible)
            {
                if (!_keyboardRowSelection)
                {
                    _rowLinesIndex = GetNearest(_mousePoint.Y);
                }

                _rowLinesIndex++;
                if (_rowLinesIndex > _rowLines.Count - 1) _rowLinesIndex = Math.Min(1, _rowLines.Count - 1);

                UpdateMousePoint(_mousePoint.X, _rowLines[_rowLinesIndex] + _yPosition.Top);
                _picture.Invalidate();
                _keyboardRowSelection = true;
                return true;
            }
            return false;
        }

        internal bool MoveUp()
        {
            if (_picture.Visible)
            {
                if (!_keyboardRowSelection)
                {
                    _rowLinesIndex = GetNearest(_mousePoint.Y);
                }

                _rowLinesIndex--;
                if (_rowLinesIndex < 1) _rowLinesIndex = _rowLines.Count - 1;

                UpdateMousePoint(_mousePoint.X, _rowLines[_rowLinesIndex] + _yPosition.Top);
                _picture.Invalidate();
                _keyboardRowSelection = true; 
                return true;
            }
            return false;
        }

        internal void DetachFile()
        {
#if !ADOBE
            _pdfViewer.DetachFile();
#endif
        }

        internal bool IsAdobe()
        {
#if ADOBE
            return true;
#else
            return false;
#endif
        }

        private void _picture_Click(object sender, EventArgs e)
        {
        }

        private void _grid_Click(object sender, EventArgs e)
        {
            UpdateSensibilityVisible();
        }

        private void UpdateSensibilityVisible()
        {
            _hSensibility.Visible = _grid.Checked;
            _vSensibility.Visible = _grid.Checked;
        }
    }
}
