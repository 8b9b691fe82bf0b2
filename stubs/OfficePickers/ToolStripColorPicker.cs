// Stands in for ToolStripColorPicker of the OfficePickers library: a tool strip button that shows the
// chosen colour and lets the user pick another one (with the standard colour dialog).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OfficePickers.ColorPicker
{
	public class ToolStripColorPicker : ToolStripButton
	{
		private Color _color = Color.Black;

		/// <summary>Raised when the user picks a colour, after Click; setting Color from code does not raise it.</summary>
		public event EventHandler SelectedColorChanged;

		public ToolStripColorPicker()
		{
			ButtonDisplayStyle = ToolStripColorPickerDisplayType.UnderLineAndText;
		}

		public Color Color
		{
			get { return _color; }
			set
			{
				_color = value;
				Invalidate();
			}
		}

		public ToolStripColorPickerDisplayType ButtonDisplayStyle { get; set; }

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = _color;
				dialog.FullOpen = true;
				if (dialog.ShowDialog(Owner) == DialogResult.OK)
				{
					Color = dialog.Color;
					if (SelectedColorChanged != null)
						SelectedColorChanged(this, EventArgs.Empty);
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ToolStripColorPickerDisplayType style = ButtonDisplayStyle;
			if (style == ToolStripColorPickerDisplayType.None)
				return;
			Rectangle bounds = new Rectangle(Point.Empty, Size);
			bool underLine = style == ToolStripColorPickerDisplayType.UnderLineAndImage ||
				style == ToolStripColorPickerDisplayType.UnderLineAndText ||
				style == ToolStripColorPickerDisplayType.UnderLineTextAndImage ||
				style == ToolStripColorPickerDisplayType.UnderLineOnly;
			Rectangle bar = underLine
				? new Rectangle(bounds.Left + 3, bounds.Bottom - 6, bounds.Width - 6, 4)
				: new Rectangle(bounds.Left + 3, bounds.Top + 3, bounds.Height - 6, bounds.Height - 6);
			Rectangle content = underLine ? new Rectangle(bounds.Left, bounds.Top, bounds.Width, bounds.Height - 6) :
				new Rectangle(bar.Right + 2, bounds.Top, bounds.Width - bar.Right - 2, bounds.Height);
			bool showImage = Image != null && (style == ToolStripColorPickerDisplayType.NormalImage ||
				style == ToolStripColorPickerDisplayType.NormalImageAndText ||
				style == ToolStripColorPickerDisplayType.UnderLineAndImage ||
				style == ToolStripColorPickerDisplayType.UnderLineTextAndImage);
			bool showText = style == ToolStripColorPickerDisplayType.NormalImageAndText ||
				style == ToolStripColorPickerDisplayType.UnderLineAndText ||
				style == ToolStripColorPickerDisplayType.UnderLineTextAndImage ||
				style == ToolStripColorPickerDisplayType.Text;
			if (showImage)
			{
				Rectangle image = new Rectangle(content.Left + 2, content.Top + (content.Height - 16) / 2, 16, 16);
				e.Graphics.DrawImage(Image, image);
				content = new Rectangle(image.Right + 2, content.Top, content.Right - image.Right - 2, content.Height);
			}
			if (showText)
				TextRenderer.DrawText(e.Graphics, Text, Font, content, ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			if (style != ToolStripColorPickerDisplayType.Text)
				using (Brush brush = new SolidBrush(_color))
				{
					e.Graphics.FillRectangle(brush, bar);
					e.Graphics.DrawRectangle(SystemPens.ControlDark, bar);
				}
		}

		public override Size GetPreferredSize(Size constrainingSize)
		{
			Size size = base.GetPreferredSize(constrainingSize);
			int width = string.IsNullOrEmpty(Text) ? 0 : TextRenderer.MeasureText(Text, Font).Width + 8;
			return new Size(Math.Max(Math.Max(size.Width, width), 24), Math.Max(size.Height, 22));
		}
	}
}
