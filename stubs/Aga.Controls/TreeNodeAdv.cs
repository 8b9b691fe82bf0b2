// Stands in for the view side types of the Aga.Controls TreeViewAdv library: TreeNodeAdv (the view's
// mirror of a model Node, Tag = the Node), TreeColumn, the selection mode and the event arguments.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
	public class TreeNodeAdv
	{
		private readonly TreeViewAdv _tree;
		internal readonly List<TreeNodeAdv> ChildList = new List<TreeNodeAdv>();
		private readonly ReadOnlyCollection<TreeNodeAdv> _children;
		internal TreeNodeAdv ParentNode;
		internal int ChildIndex = -1;
		internal bool Expanded;
		internal bool Selected;

		internal TreeNodeAdv(TreeViewAdv tree, object tag)
		{
			_tree = tree;
			Tag = tag;
			_children = new ReadOnlyCollection<TreeNodeAdv>(ChildList);
		}

		public object Tag { get; private set; }

		public TreeViewAdv Tree
		{
			get { return _tree; }
		}

		public ReadOnlyCollection<TreeNodeAdv> Children
		{
			get { return _children; }
		}

		/// <summary>The root for top-level nodes; null only for the root itself.</summary>
		public TreeNodeAdv Parent
		{
			get { return ParentNode; }
		}

		/// <summary>-1 for the root.</summary>
		public int Index
		{
			get { return ChildIndex; }
		}

		/// <summary>0 for the root, 1 for top-level nodes.</summary>
		public int Level
		{
			get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
		}

		public bool IsSelected
		{
			get { return Selected; }
			set { _tree.SetSelected(this, value); }
		}

		public bool IsExpanded
		{
			get { return Expanded; }
			set
			{
				if (value)
					Expand();
				else
					Collapse();
			}
		}

		public bool IsLeaf
		{
			get { return ChildList.Count == 0; }
		}

		public TreeNodeAdv NextNode
		{
			get { return ParentNode != null && ChildIndex < ParentNode.ChildList.Count - 1 ? ParentNode.ChildList[ChildIndex + 1] : null; }
		}

		public TreeNodeAdv PreviousNode
		{
			get { return ParentNode != null && ChildIndex > 0 ? ParentNode.ChildList[ChildIndex - 1] : null; }
		}

		public void Expand()
		{
			_tree.SetExpanded(this, true);
		}

		public void Collapse()
		{
			_tree.SetExpanded(this, false);
		}

		public override string ToString()
		{
			return Tag != null ? Tag.ToString() : "root";
		}
	}

	public enum TreeSelectionMode
	{
		Single,
		Multi,
		MultiSameParent
	}

	public interface IToolTipProvider
	{
		string GetToolTip(TreeNodeAdv node);
	}

	[ToolboxItem(false), DesignTimeVisible(false)]
	public class TreeColumn : Component
	{
		private string _header = string.Empty;
		private int _width = 100;
		internal TreeViewAdv Owner;

		public string Header
		{
			get { return _header; }
			set
			{
				_header = value ?? string.Empty;
				if (Owner != null)
					Owner.Invalidate();
			}
		}

		public int Width
		{
			get { return _width; }
			set
			{
				_width = Math.Max(0, value);
				if (Owner != null)
					Owner.Invalidate();
			}
		}

		/// <summary>
		/// Stored only: the header drawn in this stub shows no sort mark, whereas the library draws
		/// a sort arrow in the column header for an ascending or descending column.
		/// </summary>
		public SortOrder SortOrder { get; set; }

		public string TooltipText { get; set; }

		public override string ToString()
		{
			return Header;
		}
	}

	public class TreeViewAdvEventArgs : EventArgs
	{
		public TreeViewAdvEventArgs(TreeNodeAdv node)
		{
			Node = node;
		}

		public TreeNodeAdv Node { get; private set; }
	}

	public class TreeNodeAdvMouseEventArgs : MouseEventArgs
	{
		public TreeNodeAdvMouseEventArgs(MouseEventArgs args, TreeNodeAdv node)
			: base(args.Button, args.Clicks, args.X, args.Y, args.Delta)
		{
			Node = node;
		}

		public TreeNodeAdv Node { get; private set; }

		public bool Handled { get; set; }
	}
}
