/*
 * The vertical twin of HorizontalPosition: a bar that fills, from the top down, a share of its
 * height equal to Value over Maximum. The pens, brushes and mouse handling are the base class's;
 * only the gradient direction and the painting differ.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace PdfDjvuBookmarker {
    public class VerticalPosition : HorizontalPosition {

        public VerticalPosition() {
            // The base Load handler builds its brushes from these, so the gradient runs across the bar.
            _rect = new Rectangle( 0, 0, 10, 1 );
            _linearGradientMode = LinearGradientMode.Horizontal;
        }

        protected override void OnPaint( System.Windows.Forms.PaintEventArgs e ) {
            int height = (int)((float)Height * _value / Maximum);
            if( _entered ) {
                e.Graphics.FillRectangle( _enteredWhiteBrush, 0, 0, Width - 1, Height - 1 );
                e.Graphics.FillRectangle( _enteredFillBrush, 0, 0, Width - 1, height );
            } else {
                e.Graphics.FillRectangle( _leavedWhiteBrush, 0, 0, Width - 1, Height - 1 );
                e.Graphics.FillRectangle( _leavedFillBrush, 0, 0, Width - 1, height );
            }
            e.Graphics.DrawRectangle( _borderPen, 0, 0, Width - 1, Height - 1 );
        }
    }
}
