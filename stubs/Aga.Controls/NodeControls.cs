// Stands in for the node controls of the Aga.Controls TreeViewAdv library: NodeControl and NodeTextBox,
// a cell that shows (and may edit) the property DataPropertyName of the model node behind a TreeNodeAdv.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

namespace Aga.Controls.Tree.NodeControls
{
	[ToolboxItem(false), DesignTimeVisible(false)]
	public abstract class NodeControl : Component
	{
		private TreeColumn _parentColumn;
		private int _leftMargin;

		public TreeViewAdv Parent { get; internal set; }

		public TreeColumn ParentColumn
		{
			get { return _parentColumn; }
			set
			{
				_parentColumn = value;
				if (Parent != null)
					Parent.Invalidate();
			}
		}

		public int LeftMargin
		{
			get { return _leftMargin; }
			set { _leftMargin = Math.Max(0, value); }
		}
	}

	public class NodeTextBox : NodeControl
	{
		public string DataPropertyName { get; set; }

		public bool EditEnabled { get; set; }

		public bool IncrementalSearchEnabled { get; set; }

		public StringTrimming Trimming { get; set; }

		public event EventHandler<DrawEventArgs> DrawText;

		/// <summary>Raised when an in-place edit is applied with a new label.</summary>
		public event EventHandler LabelChanged;

		/// <summary>Starts editing the current node in place; the result goes back through DataPropertyName.</summary>
		public void BeginEdit()
		{
			if (Parent != null && EditEnabled)
				Parent.BeginEdit(this);
		}

		internal string GetLabel(TreeNodeAdv node)
		{
			PropertyInfo property = GetProperty(node);
			if (property == null)
				return string.Empty;
			object value = property.GetValue(node.Tag, null);
			return value == null ? string.Empty : value.ToString();
		}

		internal void SetLabel(TreeNodeAdv node, string value)
		{
			PropertyInfo property = GetProperty(node);
			if (property == null || !property.CanWrite || GetLabel(node) == value)
				return;
			property.SetValue(node.Tag, Convert.ChangeType(value, property.PropertyType), null);
			if (LabelChanged != null)
				LabelChanged(this, EventArgs.Empty);
		}

		private PropertyInfo GetProperty(TreeNodeAdv node)
		{
			if (node == null || node.Tag == null || string.IsNullOrEmpty(DataPropertyName))
				return null;
			return node.Tag.GetType().GetProperty(DataPropertyName);
		}

		internal void OnDrawText(DrawEventArgs args)
		{
			if (DrawText != null)
				DrawText(this, args);
		}
	}

	public class DrawEventArgs : EventArgs
	{
		public DrawEventArgs(TreeNodeAdv node, string text, Font font, Color textColor)
		{
			Node = node;
			Text = text;
			Font = font;
			TextColor = textColor;
		}

		public TreeNodeAdv Node { get; private set; }

		public string Text { get; set; }

		public Font Font { get; set; }

		public Color TextColor { get; set; }
	}
}
