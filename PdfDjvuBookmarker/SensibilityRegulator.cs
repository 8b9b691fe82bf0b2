/*
 * A tool-strip label that works as a horizontal percentage slider: it paints a bar filled in
 * proportion to a 0–100 value, with the label's text and the value appended. Pressing the mouse
 * starts a drag, moves during the drag set the value from the pointer's x, and releasing or
 * leaving ends it. Each pointer-driven update repaints and then calls the registered callback.
 * Whether the pointer is over the item or dragging picks which pair of brushes paints the
 * background and the fill.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PdfDjvuBookmarker
{
    public class SensibilityRegulator : ToolStripLabel
    {
        private System.ComponentModel.IContainer components = null;  // Required designer variable.

        /// <summary>
        /// True from mouse down until mouse up or leave; while set, moves change the value and the
        /// highlighted brushes stay in use.
        /// </summary>
        private bool _settingGrid;
        private bool _entered;
        private Pen _borderPen;
        private Brush _enteredFillBrush;
        private Brush _leavedFillBrush;
        private Brush _enteredWhiteBrush;
        private Brush _leavedWhiteBrush;
        private Brush _textBrush;
        public delegate void UpdateValueDelegate ();
        /// <summary>
        /// Single callback: OnUpdateValue replaces it rather than adding to it, and only pointer
        /// input invokes it.
        /// </summary>
        public UpdateValueDelegate UpdateValue;
        int _value;

        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose ();
            base.Dispose (disposing);
        }

        private void InitializeComponent ()
        {
            this.Size = new System.Drawing.Size (193, 18);
            this.MouseEnter += new System.EventHandler (this.SensibilityRegulator_MouseEnter);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler (this.SensibilityRegulator_MouseUp);
            this.MouseLeave += new System.EventHandler (this.SensibilityRegulator_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler (this.SensibilityRegulator_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler (this.SensibilityRegulator_MouseDown);
        }
        public void OnUpdateValue (UpdateValueDelegate method)
        {
            UpdateValue = method;
        }

        public int Value
        {
            get { return _value; }
            // Setting the value here repaints but neither clamps it to 0–100 nor calls
            // UpdateValue.
            set { _value = value; Invalidate (); }
        }
        /// <summary>
        /// The gradient brushes are built over this 30-pixel-tall band starting at y = 0, so an
        /// item 18 pixels tall, as sized in InitializeComponent, shows only the upper part of each
        /// gradient.
        /// </summary>
        protected Rectangle _rect = new Rectangle (0, 0, 1, 30);
        public SensibilityRegulator ()
        {
            InitializeComponent ();
            _value = 50;
            _borderPen = new Pen (Color.Gray);
            // Green at alpha 50; the two fill brushes run the same gradient in opposite vertical
            // directions, so hovering flips the shading.
            Color c = Color.FromArgb (50, Color.LightGreen);
            _enteredFillBrush = new System.Drawing.Drawing2D.LinearGradientBrush (_rect, Color.LightGreen, c, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            _leavedFillBrush = new System.Drawing.Drawing2D.LinearGradientBrush (_rect, c, Color.LightGreen, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            _enteredWhiteBrush = new SolidBrush (Color.White);
            _leavedWhiteBrush = new System.Drawing.Drawing2D.LinearGradientBrush (_rect, Color.White, Color.WhiteSmoke, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            _textBrush = new SolidBrush (Color.Black);
        }
        /// <summary>
        /// The pens and brushes are released here in the finalizer, not in Dispose.
        /// </summary>
        ~SensibilityRegulator ()
        {
            _borderPen.Dispose ();
            _enteredFillBrush.Dispose ();
            _leavedFillBrush.Dispose ();
            _enteredWhiteBrush.Dispose ();
            _leavedWhiteBrush.Dispose ();
            _textBrush.Dispose ();
        }
        protected override void OnPaint (PaintEventArgs e)
        {
            // Fill width inside the 1-pixel border: with Width 193 and value 50, 191 * 50 / 100 =
            // 95.5, truncated to 95 pixels.
            int sensibilityWidth = (int) ((float) (Width - 2) * _value / 100);
            string text = Text + _value.ToString () + "%";
            if (_entered || _settingGrid)
            {
                e.Graphics.FillRectangle (_enteredWhiteBrush, 1, 1, Width - 2, Height - 2);
                e.Graphics.FillRectangle (_enteredFillBrush, 1, 1, sensibilityWidth, Height - 2);
            }
            else
            {
                e.Graphics.FillRectangle (_leavedWhiteBrush, 1, 1, Width - 2, Height - 2);
                e.Graphics.FillRectangle (_leavedFillBrush, 1, 1, sensibilityWidth, Height - 2);
            }
            e.Graphics.DrawString (text, Font, _textBrush, 3, 8);
            e.Graphics.DrawRectangle (_borderPen, 0, 0, Width - 1, Height - 1);
        }
        void SensibilityRegulator_MouseDown (object sender, MouseEventArgs e)
        {
            _settingGrid = true;
            SetTuneGridValue (PointerX ());
        }
        // The pointer's x within this item; Mono hands item mouse events the tool strip's coordinates.
        private int PointerX ()
        {
            return Owner.PointToClient (Control.MousePosition).X - Bounds.X;
        }
        private void SetTuneGridValue (int x)
        {
            // Maps x to a percentage with a 2-pixel margin each side: with Width 193, x = 2 gives
            // 0, x = 191 gives 100, x = 96 gives 9400 / 189 ≈ 49.7, truncated to 49. Clamping
            // covers drags past either edge, since x comes from the screen pointer position.
            int percent = (int) (100.0f * (x - 2) / (Width - 4));
            if (percent < 0)
                percent = 0;
            if (percent > 100)
                percent = 100;
            // Repaint only on a real change, but the callback below fires on every call, even when
            // the value stays the same.
            if (percent != _value)
            {
                _value = percent;
                Invalidate ();
            }
            if (UpdateValue != null)
                UpdateValue.Invoke ();
        }

        void SensibilityRegulator_MouseLeave (object sender, EventArgs e)
        {
            _entered = false;
            // Leaving also ends the drag, so moving back over the item does not resume setting
            // until another press.
            _settingGrid = false;
            Invalidate ();
        }
        void SensibilityRegulator_MouseMove (object sender, MouseEventArgs e)
        {
            if (_settingGrid)
                SetTuneGridValue (PointerX ());
        }

        void SensibilityRegulator_MouseEnter (object sender, EventArgs e)
        {
            _entered = true;
            Invalidate ();
        }

        void SensibilityRegulator_MouseUp (object sender, MouseEventArgs e)
        {
            _settingGrid = false;
        }
    }
}
