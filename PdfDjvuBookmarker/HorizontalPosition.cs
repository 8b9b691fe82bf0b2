/*
 * Draws a custom horizontal bar that fills a share of its width equal to Value over Maximum.
 * Changing Value, Minimum or Maximum, or resizing the control, triggers a repaint. The pen and
 * brushes are created in the Load handler, so painting relies on Load having run first. Mouse
 * enter and leave switch between two brush sets, so the bar looks different while the pointer is
 * over it. Dispose releases those drawing objects, and the finalizer does when the control was
 * never disposed and Load made them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace PdfDjvuBookmarker {
    public class HorizontalPosition : System.Windows.Forms.UserControl {

        private System.ComponentModel.IContainer components;

        protected bool _entered = false;
        protected Pen _borderPen;
        protected Brush _enteredFillBrush;
        protected Brush _leavedFillBrush;
        protected Brush _enteredWhiteBrush;
        protected Brush _leavedWhiteBrush;
        protected int _value;
        private int _minimum;
        private int _maximum;
        /// <summary>
        /// The gradient brushes are built over this 1 by 10 rectangle, and a LinearGradientBrush
        /// tiles by default, so the vertical gradient repeats every 10 pixels down the bar.
        /// </summary>
        protected Rectangle _rect = new Rectangle(0, 0, 1, 10);
        protected LinearGradientMode _linearGradientMode = LinearGradientMode.Vertical;

        // Dispose

        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if( components != null ) {
                    components.Dispose();
                }
                if( _borderPen != null ) {
                    _borderPen.Dispose();
                    _enteredFillBrush.Dispose();
                    _leavedFillBrush.Dispose();
                    _enteredWhiteBrush.Dispose();
                    _leavedWhiteBrush.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        // Код, автоматически создаваемый конструктором форм Windows

        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // HorizontalPosition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HorizontalPosition";
            this.Size = new System.Drawing.Size(397, 19);
            this.ResumeLayout(false);

        }

        // Конструктор

        public HorizontalPosition() {
            //
            // Требуется для поддержки конструктора форм Windows
            //
            InitializeComponent();

            MouseLeave += new EventHandler( _MouseLeave );
            Load += new EventHandler( _Load );
            MouseEnter += new EventHandler( _MouseEnter );
            // The fill width depends on Width, so the whole control has to be repainted on resize,
            // not just the newly exposed area.
            SetStyle( ControlStyles.ResizeRedraw, true );
            // Each setter calls Invalidate, so these defaults also schedule a first paint.
            Value = 0;
            Minimum = 0;
            Maximum = 100;
        }

        public int Value {
            get { return _value; }
            set { _value = value; Invalidate(); }
        }

        public int Minimum {
            get { return _minimum; }
            set { _minimum = value; Invalidate(); }
        }

        public int Maximum {
            get { return _maximum; }
            set { _maximum = value; Invalidate(); }
        }

        ~HorizontalPosition() {
            if( _borderPen == null ) return;
            _borderPen.Dispose();
            _enteredFillBrush.Dispose();
            _leavedFillBrush.Dispose();
            _enteredWhiteBrush.Dispose();
            _leavedWhiteBrush.Dispose();
        }

        protected override void OnPaint( System.Windows.Forms.PaintEventArgs e ) {
            // The division is done in float so that Value over Maximum is not truncated to zero by
            // integer division; for example, Width 397, Value 25 and Maximum 100 give 99.25, cast
            // down to a 99-pixel fill.
            int width = (int)((float)Width * _value / Maximum);
            if( _entered ) {
                // The background is painted first, the fill goes over it, and the border is drawn
                // last so neither fill covers it.
                e.Graphics.FillRectangle( _enteredWhiteBrush, 0, 0, Width - 1, Height - 1 );
                e.Graphics.FillRectangle( _enteredFillBrush, 0, 0, width, Height - 1 ); 
            } else {
                e.Graphics.FillRectangle( _leavedWhiteBrush, 0, 0, Width - 1, Height - 1 );
                e.Graphics.FillRectangle( _leavedFillBrush, 0, 0, width, Height - 1 );
            }
            e.Graphics.DrawRectangle( _borderPen, 0, 0, Width - 1, Height - 1 );
        }

        private void _MouseLeave(object sender, EventArgs e) {
            _entered = false;
            Invalidate();
        }

        private void _Load(object sender, EventArgs e) {
            _borderPen = new Pen( Color.Gray );
            // This is a translucent LightGreen with alpha 50; the entered and leaved fill brushes
            // use the same two colours in opposite order, so hovering reverses the gradient.
            Color color = Color.FromArgb( 50, Color.LightGreen );
            _enteredFillBrush = new LinearGradientBrush( _rect, Color.LightGreen, color, _linearGradientMode );
            _leavedFillBrush = new LinearGradientBrush( _rect, color, Color.LightGreen, _linearGradientMode );
            _enteredWhiteBrush = new SolidBrush( Color.White );
            _leavedWhiteBrush = new LinearGradientBrush(_rect, Color.White, Color.WhiteSmoke, _linearGradientMode );
        }

        private void _MouseEnter(object sender, EventArgs e) {
            _entered = true;
            Invalidate();
        }

    }
}
