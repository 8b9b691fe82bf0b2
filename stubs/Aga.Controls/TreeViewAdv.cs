// Stands in for TreeViewAdv of the Aga.Controls library: an owner-drawn tree list with column headers,
// that mirrors a TreeModel synchronously (TreeNodeAdv.Tag = the model Node), with expand/collapse,
// selection (single, multi, multi with the same parent), in-place editing and mouse/key events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
	public class TreeViewAdv : Control
	{
		private const int Indent = 19;
		private const int GlyphWidth = 16;

		private TreeModel _model;
		private TreeNodeAdv _root;
		private readonly Dictionary<Node, TreeNodeAdv> _map = new Dictionary<Node, TreeNodeAdv>();
		private readonly List<TreeNodeAdv> _selection = new List<TreeNodeAdv>();
		private readonly ReadOnlyCollection<TreeNodeAdv> _selectedNodes;
		private readonly Collection<TreeColumn> _columns;
		private readonly Collection<NodeControl> _nodeControls;
		private readonly VScrollBar _vScroll = new VScrollBar();
		private readonly List<TreeNodeAdv> _rows = new List<TreeNodeAdv>();
		private bool _rowsDirty = true;
		private TreeNodeAdv _current;
		private TreeNodeAdv _selectionStart;
		private int _updateCount;
		private bool _selectionChangedPending;
		private TextBox _editor;
		private NodeTextBox _editControl;
		private TreeNodeAdv _editNode;
		private readonly Timer _editTimer = new Timer();
		private TreeNodeAdv _editCandidate;
		private TreeColumn _resizingColumn;
		private int _resizeStartX, _resizeStartWidth;

		public TreeViewAdv()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
			_selectedNodes = new ReadOnlyCollection<TreeNodeAdv>(_selection);
			_columns = new ColumnCollection(this);
			_nodeControls = new NodeControlCollection(this);
			_root = new TreeNodeAdv(this, null);
			_vScroll.Dock = DockStyle.Right;
			_vScroll.Visible = false;
			_vScroll.ValueChanged += delegate { Invalidate(); };
			Controls.Add(_vScroll);
			_editTimer.Interval = 500;
			_editTimer.Tick += EditTimerTick;
			SelectionMode = TreeSelectionMode.Single;
			LineColor = SystemColors.ControlDark;
			DragDropMarkColor = Color.Black;
		}

		#region Properties

		public event EventHandler SelectionChanged;
		public event EventHandler<TreeViewAdvEventArgs> Expanded;
		public event EventHandler<TreeViewAdvEventArgs> Collapsed;
		public event EventHandler<TreeNodeAdvMouseEventArgs> NodeMouseClick;

		public Collection<TreeColumn> Columns
		{
			get { return _columns; }
		}

		public Collection<NodeControl> NodeControls
		{
			get { return _nodeControls; }
		}

		public bool UseColumns { get; set; }

		/// <summary>
		/// Stored only: this stub shows no tooltips, while the library shows the provider's text
		/// when the mouse rests on a node's cell.
		/// </summary>
		public IToolTipProvider DefaultToolTipProvider { get; set; }

		/// <summary>
		/// Stored only, as is HighlightDropPosition: this stub paints nothing for drag and drop,
		/// while the library draws the drop mark in this color as a node is dragged over the tree.
		/// </summary>
		public Color DragDropMarkColor { get; set; }

		public bool FullRowSelect { get; set; }

		public bool HighlightDropPosition { get; set; }

		public Color LineColor { get; set; }

		public TreeSelectionMode SelectionMode { get; set; }

		/// <summary>
		/// Derived from the font and read-only in this stub, never less than 16 pixels; in the
		/// library RowHeight is a settable property.
		/// </summary>
		public int RowHeight
		{
			get { return Math.Max(16, Font.Height + 3); }
		}

		/// <summary>
		/// Takes the TreeModel class in this stub, whereas the library's Model property is of the
		/// ITreeModel interface type; here the view stays in step only through the model's insert,
		/// remove, clear and change events.
		/// </summary>
		public TreeModel Model
		{
			get { return _model; }
			set
			{
				if (_model != null)
				{
					_model.NodeInserted -= ModelNodeInserted;
					_model.NodeRemoved -= ModelNodeRemoved;
					_model.NodesCleared -= ModelNodesCleared;
					_model.NodeChanged -= ModelNodeChanged;
				}
				_model = value;
				_map.Clear();
				_selection.Clear();
				_current = _selectionStart = null;
				_root = new TreeNodeAdv(this, null);
				if (_model != null)
				{
					_model.NodeInserted += ModelNodeInserted;
					_model.NodeRemoved += ModelNodeRemoved;
					_model.NodesCleared += ModelNodesCleared;
					_model.NodeChanged += ModelNodeChanged;
					_map[_model.Root] = _root;
					foreach (Node node in _model.Root.Nodes)
						AddChild(_root, _root.ChildList.Count, node);
				}
				RowsChanged();
			}
		}

		public TreeNodeAdv Root
		{
			get { return _root; }
		}

		/// <summary>Every node in pre-order, collapsed ones included (the root itself is not listed).</summary>
		public IEnumerable<TreeNodeAdv> AllNodes
		{
			get
			{
				TreeNodeAdv node = _root.ChildList.Count > 0 ? _root.ChildList[0] : null;
				while (node != null)
				{
					yield return node;
					if (node.ChildList.Count > 0)
						node = node.ChildList[0];
					else
					{
						while (node != null && node != _root && node.NextNode == null)
							node = node.ParentNode;
						node = node == null || node == _root ? null : node.NextNode;
					}
				}
			}
		}

		public ReadOnlyCollection<TreeNodeAdv> SelectedNodes
		{
			get { return _selectedNodes; }
		}

		/// <summary>The current node if it is selected, else the first selected node, else null.</summary>
		public TreeNodeAdv SelectedNode
		{
			get
			{
				if (_current != null && _current.Selected)
					return _current;
				return _selection.Count > 0 ? _selection[0] : null;
			}
			set
			{
				if (value == SelectedNode)
					return;
				BeginUpdate();
				ClearSelection();
				if (value != null && IsMyNode(value))
				{
					value.IsSelected = true;
					_current = _selectionStart = value;
					EnsureVisible(value);
				}
				EndUpdate();
			}
		}

		public TreeNodeAdv CurrentNode
		{
			get { return _current; }
		}

		#endregion

		#region Public methods

		public void BeginUpdate()
		{
			_updateCount++;
		}

		/// <summary>Raises SelectionChanged once if the selection changed since BeginUpdate.</summary>
		public void EndUpdate()
		{
			if (_updateCount > 0 && --_updateCount == 0)
			{
				if (_selectionChangedPending)
				{
					_selectionChangedPending = false;
					OnSelectionChanged();
				}
				UpdateScrollBar();
				Invalidate();
			}
		}

		public void ExpandAll()
		{
			SetExpandedAll(true);
		}

		public void CollapseAll()
		{
			SetExpandedAll(false);
		}

		public void ClearSelection()
		{
			BeginUpdate();
			while (_selection.Count > 0)
				_selection[_selection.Count - 1].IsSelected = false;
			EndUpdate();
		}

		/// <summary>Scrolls so that the node's row is shown, if the node is visible (all its parents expanded).</summary>
		public void ScrollTo(TreeNodeAdv node)
		{
			int row = RowOf(node);
			if (row < 0)
				return;
			UpdateScrollBar();
			int first = _vScroll.Value, count = VisibleRowCount;
			if (row < first)
				SetFirstRow(row);
			else if (row >= first + count)
				SetFirstRow(row - count + 1);
		}

		public void EnsureVisible(TreeNodeAdv node)
		{
			for (TreeNodeAdv parent = node.ParentNode; parent != null && parent != _root; parent = parent.ParentNode)
				parent.Expand();
			ScrollTo(node);
		}

		#endregion

		#region Model mirror

		private void AddChild(TreeNodeAdv parent, int index, Node node)
		{
			TreeNodeAdv child = new TreeNodeAdv(this, node);
			_map[node] = child;
			child.ParentNode = parent;
			parent.ChildList.Insert(index, child);
			Renumber(parent);
			foreach (Node n in node.Nodes)
				AddChild(child, child.ChildList.Count, n);
		}

		private static void Renumber(TreeNodeAdv parent)
		{
			for (int i = 0; i < parent.ChildList.Count; i++)
				parent.ChildList[i].ChildIndex = i;
		}

		private void ModelNodeInserted(Node parent, int index, Node node)
		{
			TreeNodeAdv parentAdv;
			if (_map.TryGetValue(parent, out parentAdv))
			{
				AddChild(parentAdv, index, node);
				RowsChanged();
			}
		}

		private void ModelNodeRemoved(Node parent, int index, Node node)
		{
			TreeNodeAdv parentAdv;
			if (_map.TryGetValue(parent, out parentAdv) && index < parentAdv.ChildList.Count)
			{
				TreeNodeAdv child = parentAdv.ChildList[index];
				parentAdv.ChildList.RemoveAt(index);
				Renumber(parentAdv);
				bool selectionChanged = Forget(child);
				RowsChanged();
				if (selectionChanged)
					OnSelectionChangedOrPending();
			}
		}

		private void ModelNodesCleared(Node parent)
		{
			TreeNodeAdv parentAdv;
			if (_map.TryGetValue(parent, out parentAdv))
			{
				bool selectionChanged = false;
				foreach (TreeNodeAdv child in parentAdv.ChildList)
					selectionChanged |= Forget(child);
				parentAdv.ChildList.Clear();
				RowsChanged();
				if (selectionChanged)
					OnSelectionChangedOrPending();
			}
		}

		private void ModelNodeChanged(Node node)
		{
			Invalidate();
		}

		/// <summary>Drops a removed subtree from the map, the selection and the editor; true if the selection changed.</summary>
		private bool Forget(TreeNodeAdv node)
		{
			bool selectionChanged = false;
			node.ParentNode = null;
			node.ChildIndex = -1;
			_map.Remove((Node)node.Tag);
			if (node.Selected)
			{
				node.Selected = false;
				_selection.Remove(node);
				selectionChanged = true;
			}
			if (node == _current)
				_current = null;
			if (node == _selectionStart)
				_selectionStart = null;
			if (node == _editNode)
				EndEdit(false);
			foreach (TreeNodeAdv child in node.ChildList)
				selectionChanged |= Forget(child);
			return selectionChanged;
		}

		private bool IsMyNode(TreeNodeAdv node)
		{
			while (node != null && node.ParentNode != null)
				node = node.ParentNode;
			return node == _root;
		}

		#endregion

		#region Selection and expansion

		internal void SetSelected(TreeNodeAdv node, bool value)
		{
			if (node == _root || node.Selected == value || !IsMyNode(node))
				return;
			node.Selected = value;
			if (value)
			{
				_selection.Add(node);
				if (_selection.Count == 1)
					_current = node;
			}
			else
				_selection.Remove(node);
			Invalidate();
			OnSelectionChangedOrPending();
		}

		private void OnSelectionChangedOrPending()
		{
			if (_updateCount > 0)
				_selectionChangedPending = true;
			else
				OnSelectionChanged();
		}

		protected virtual void OnSelectionChanged()
		{
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		internal void SetExpanded(TreeNodeAdv node, bool value)
		{
			if (node == _root || node.Expanded == value)
				return;
			node.Expanded = value;
			RowsChanged();
			if (value)
			{
				if (Expanded != null)
					Expanded(this, new TreeViewAdvEventArgs(node));
			}
			else if (Collapsed != null)
				Collapsed(this, new TreeViewAdvEventArgs(node));
		}

		private void SetExpandedAll(bool value)
		{
			BeginUpdate();
			foreach (TreeNodeAdv node in AllNodes)
				if (node.ChildList.Count > 0)
					node.IsExpanded = value;
			EndUpdate();
		}

		/// <summary>Selects one node alone, as a plain click or arrow key does.</summary>
		private void SelectOnly(TreeNodeAdv node)
		{
			BeginUpdate();
			ClearSelection();
			node.IsSelected = true;
			_current = _selectionStart = node;
			ScrollTo(node);
			EndUpdate();
		}

		/// <summary>Selects the rows from the selection start to the node (only those with its parent in MultiSameParent mode).</summary>
		private void SelectRange(TreeNodeAdv node)
		{
			if (SelectionMode == TreeSelectionMode.Single || _selectionStart == null)
			{
				SelectOnly(node);
				return;
			}
			int a = RowOf(_selectionStart), b = RowOf(node);
			if (a < 0 || b < 0)
			{
				SelectOnly(node);
				return;
			}
			BeginUpdate();
			ClearSelection();
			for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++)
				if (SelectionMode != TreeSelectionMode.MultiSameParent || _rows[i].ParentNode == _selectionStart.ParentNode)
					_rows[i].IsSelected = true;
			_current = node;
			ScrollTo(node);
			EndUpdate();
		}

		private void ToggleSelection(TreeNodeAdv node)
		{
			if (SelectionMode == TreeSelectionMode.Single)
			{
				SelectOnly(node);
				return;
			}
			BeginUpdate();
			if (SelectionMode == TreeSelectionMode.MultiSameParent && _selection.Count > 0 && _selection[0].ParentNode != node.ParentNode)
				ClearSelection();
			node.IsSelected = !node.IsSelected;
			_current = _selectionStart = node;
			EndUpdate();
		}

		#endregion

		#region Rows and layout

		private void RowsChanged()
		{
			_rowsDirty = true;
			if (_updateCount == 0)
			{
				UpdateScrollBar();
				Invalidate();
			}
		}

		private List<TreeNodeAdv> Rows
		{
			get
			{
				if (_rowsDirty)
				{
					_rows.Clear();
					AddRows(_root);
					_rowsDirty = false;
				}
				return _rows;
			}
		}

		private void AddRows(TreeNodeAdv parent)
		{
			foreach (TreeNodeAdv node in parent.ChildList)
			{
				_rows.Add(node);
				if (node.Expanded)
					AddRows(node);
			}
		}

		private int RowOf(TreeNodeAdv node)
		{
			if (node == null || node == _root || !IsMyNode(node))
				return -1;
			for (TreeNodeAdv parent = node.ParentNode; parent != _root; parent = parent.ParentNode)
				if (!parent.Expanded)
					return -1;
			return Rows.IndexOf(node);
		}

		private int HeaderHeight
		{
			get { return UseColumns ? RowHeight + 4 : 0; }
		}

		private int ContentWidth
		{
			get { return ClientSize.Width - (_vScroll.Visible ? _vScroll.Width : 0); }
		}

		private int VisibleRowCount
		{
			get { return Math.Max(1, (ClientSize.Height - HeaderHeight) / RowHeight); }
		}

		private void UpdateScrollBar()
		{
			int count = Rows.Count, visible = VisibleRowCount;
			if (count > visible)
			{
				_vScroll.Maximum = count - 1;
				_vScroll.LargeChange = visible;
				_vScroll.SmallChange = 1;
				if (_vScroll.Value > count - visible)
					_vScroll.Value = count - visible;
				_vScroll.Visible = true;
			}
			else
			{
				_vScroll.Value = 0;
				_vScroll.Visible = false;
			}
		}

		private void SetFirstRow(int row)
		{
			UpdateScrollBar();
			if (!_vScroll.Visible)
				return;
			_vScroll.Value = Math.Max(0, Math.Min(row, _vScroll.Maximum - _vScroll.LargeChange + 1));
		}

		/// <summary>The left and right edges of a column; the last one reaches the right edge.</summary>
		private bool GetColumnBounds(TreeColumn column, out int left, out int right)
		{
			left = right = 0;
			if (!UseColumns || _columns.Count == 0)
			{
				right = ContentWidth;
				return column == null || !UseColumns;
			}
			int x = 0;
			for (int i = 0; i < _columns.Count; i++)
			{
				int width = i == _columns.Count - 1 ? Math.Max(_columns[i].Width, ContentWidth - x) : _columns[i].Width;
				if (_columns[i] == column)
				{
					left = x;
					right = x + width;
					return true;
				}
				x += width;
			}
			return false;
		}

		/// <summary>The cell of a node control on a row, or an empty rectangle if the control is not shown.</summary>
		private Rectangle GetCellBounds(NodeControl control, TreeNodeAdv node, int row)
		{
			int left, right;
			if (!GetColumnBounds(control.ParentColumn, out left, out right))
				return Rectangle.Empty;
			if (!UseColumns || _columns.Count == 0 || control.ParentColumn == _columns[0])
				left += (node.Level - 1) * Indent + GlyphWidth;
			left += control.LeftMargin;
			int top = HeaderHeight + (row - _vScroll.Value) * RowHeight;
			return new Rectangle(left, top, Math.Max(0, right - left), RowHeight);
		}

		private TreeNodeAdv NodeAt(int y, out int row)
		{
			row = -1;
			if (y < HeaderHeight)
				return null;
			row = (y - HeaderHeight) / RowHeight + _vScroll.Value;
			return row < Rows.Count ? Rows[row] : null;
		}

		private bool IsOnGlyph(TreeNodeAdv node, int x)
		{
			int left, right;
			if (UseColumns && _columns.Count > 0)
				GetColumnBounds(_columns[0], out left, out right);
			else
				left = 0;
			int glyph = left + (node.Level - 1) * Indent;
			return node.ChildList.Count > 0 && x >= glyph && x < glyph + GlyphWidth;
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			int rowHeight = RowHeight, width = ContentWidth;
			List<TreeNodeAdv> rows = Rows;
			for (int row = _vScroll.Value; row < rows.Count; row++)
			{
				int top = HeaderHeight + (row - _vScroll.Value) * rowHeight;
				if (top > ClientSize.Height)
					break;
				DrawRow(g, rows[row], row, top, width);
			}
			if (UseColumns)
				DrawHeader(g, width);
			base.OnPaint(e);
		}

		private void DrawRow(Graphics g, TreeNodeAdv node, int row, int top, int width)
		{
			int rowHeight = RowHeight;
			if (node.Selected)
			{
				Rectangle back = new Rectangle(0, top, width, rowHeight);
				if (!FullRowSelect && _nodeControls.Count > 0)
					back = GetCellBounds(_nodeControls[0], node, row);
				g.FillRectangle(SystemBrushes.Highlight, back);
			}
			if (node == _current && Focused)
				ControlPaint.DrawFocusRectangle(g, new Rectangle(0, top, width, rowHeight));
			int left = 0, right;
			if (UseColumns && _columns.Count > 0)
				GetColumnBounds(_columns[0], out left, out right);
			if (node.ChildList.Count > 0)
				DrawGlyph(g, left + (node.Level - 1) * Indent + (GlyphWidth - 9) / 2, top + (rowHeight - 9) / 2, node.Expanded);
			foreach (NodeControl control in _nodeControls)
			{
				// Only NodeTextBox controls are painted in this stub, so icons, check boxes and
				// other node controls draw nothing, whereas the library draws every node control
				// in the row.
				NodeTextBox textBox = control as NodeTextBox;
				if (textBox == null || (UseColumns && control.ParentColumn == null))
					continue;
				Rectangle cell = GetCellBounds(control, node, row);
				if (cell.Width <= 0 || (node == _editNode && control == _editControl))
					continue;
				DrawEventArgs args = new DrawEventArgs(node, textBox.GetLabel(node), Font,
					node.Selected ? SystemColors.HighlightText : ForeColor);
				textBox.OnDrawText(args);
				using (Brush brush = new SolidBrush(args.TextColor))
				using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
				{
					format.Trimming = textBox.Trimming;
					format.LineAlignment = StringAlignment.Center;
					g.DrawString(args.Text, args.Font, brush, cell, format);
				}
				if (!ReferenceEquals(args.Font, Font))
					args.Font.Dispose();
			}
		}

		/// <summary>
		/// The plus/minus box is the only use of LineColor here, and the stub draws no connecting
		/// lines, while the library draws the tree lines between nodes in LineColor.
		/// </summary>
		private void DrawGlyph(Graphics g, int x, int y, bool expanded)
		{
			using (Pen pen = new Pen(LineColor))
			{
				g.FillRectangle(SystemBrushes.Window, x, y, 8, 8);
				g.DrawRectangle(pen, x, y, 8, 8);
			}
			g.DrawLine(SystemPens.ControlText, x + 2, y + 4, x + 6, y + 4);
			if (!expanded)
				g.DrawLine(SystemPens.ControlText, x + 4, y + 2, x + 4, y + 6);
		}

		private void DrawHeader(Graphics g, int width)
		{
			int height = HeaderHeight;
			g.FillRectangle(SystemBrushes.Control, 0, 0, width, height);
			foreach (TreeColumn column in _columns)
			{
				int left, right;
				GetColumnBounds(column, out left, out right);
				Rectangle bounds = new Rectangle(left, 0, right - left, height);
				ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.RaisedInner);
				TextRenderer.DrawText(g, column.Header, Font, Rectangle.Inflate(bounds, -4, 0), SystemColors.ControlText,
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateScrollBar();
			Invalidate();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			RowsChanged();
		}

		#endregion

		#region Mouse and keyboard

		protected override void OnMouseDown(MouseEventArgs e)
		{
			_editTimer.Stop();
			if (_editor != null)
				EndEdit(true);
			bool wasFocused = Focused;
			if (!Focused)
				Focus();
			base.OnMouseDown(e);
			if (UseColumns && e.Y < HeaderHeight)
			{
				foreach (TreeColumn column in _columns)
				{
					int left, right;
					GetColumnBounds(column, out left, out right);
					if (Math.Abs(e.X - (left + column.Width)) <= 3)
					{
						_resizingColumn = column;
						_resizeStartX = e.X;
						_resizeStartWidth = column.Width;
					}
				}
				return;
			}
			int row;
			TreeNodeAdv node = NodeAt(e.Y, out row);
			_editCandidate = null;
			if (node == null)
				return;
			if (e.Button == MouseButtons.Left && IsOnGlyph(node, e.X))
			{
				node.IsExpanded = !node.IsExpanded;
				return;
			}
			if (e.Button == MouseButtons.Left && e.Clicks == 2)
			{
				node.IsExpanded = !node.IsExpanded;
				return;
			}
			if (e.Button == MouseButtons.Left)
			{
				if ((ModifierKeys & Keys.Control) != 0)
					ToggleSelection(node);
				else if ((ModifierKeys & Keys.Shift) != 0)
					SelectRange(node);
				else if (node.Selected && _selection.Count == 1)
				{
					_current = _selectionStart = node;
					if (wasFocused)
						_editCandidate = node;
				}
				else
					SelectOnly(node);
			}
			else if (e.Button == MouseButtons.Right && !node.Selected)
				SelectOnly(node);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_resizingColumn != null)
			{
				_resizingColumn.Width = Math.Max(10, _resizeStartWidth + e.X - _resizeStartX);
				return;
			}
			bool onSeparator = false;
			if (UseColumns && e.Y < HeaderHeight)
				foreach (TreeColumn column in _columns)
				{
					int left, right;
					GetColumnBounds(column, out left, out right);
					onSeparator |= Math.Abs(e.X - (left + column.Width)) <= 3;
				}
			Cursor = onSeparator ? Cursors.VSplit : Cursors.Default;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			_resizingColumn = null;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			int row;
			TreeNodeAdv node = NodeAt(e.Y, out row);
			if (node == null)
				return;
			if (node == _editCandidate && e.Button == MouseButtons.Left && _nodeControls.Count > 0 &&
				GetCellBounds(_nodeControls[0], node, row).Contains(e.Location))
				_editTimer.Start();
			if (NodeMouseClick != null)
				NodeMouseClick(this, new TreeNodeAdvMouseEventArgs(e, node));
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			_editTimer.Stop();
			_editCandidate = null;
			base.OnMouseDoubleClick(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (_vScroll.Visible)
				SetFirstRow(_vScroll.Value - e.Delta / 120 * 3);
		}

		private void EditTimerTick(object sender, EventArgs e)
		{
			_editTimer.Stop();
			TreeNodeAdv node = _editCandidate;
			_editCandidate = null;
			NodeTextBox textBox = _nodeControls.Count > 0 ? _nodeControls[0] as NodeTextBox : null;
			if (node != null && node == SelectedNode && _selection.Count == 1 && textBox != null && textBox.EditEnabled)
				BeginEdit(textBox);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Enter:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>The owner's KeyDown handlers run first; keys they handle are not used for navigation.</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || e.Alt)
				return;
			List<TreeNodeAdv> rows = Rows;
			if (rows.Count == 0)
				return;
			TreeNodeAdv current = _current;
			while (current != null && current != _root && RowOf(current) < 0)
				current = current.ParentNode;
			int row = current == null || current == _root ? -1 : RowOf(current);
			TreeNodeAdv target = null;
			switch (e.KeyCode)
			{
				case Keys.Up:
					target = rows[Math.Max(0, row - 1)];
					break;
				case Keys.Down:
					target = rows[Math.Min(rows.Count - 1, row + 1)];
					break;
				case Keys.PageUp:
					target = rows[Math.Max(0, row - VisibleRowCount)];
					break;
				case Keys.PageDown:
					target = rows[Math.Min(rows.Count - 1, Math.Max(0, row) + VisibleRowCount)];
					break;
				case Keys.Home:
					target = rows[0];
					break;
				case Keys.End:
					target = rows[rows.Count - 1];
					break;
				case Keys.Left:
					if (current == null || current == _root)
						target = rows[0];
					else if (current.Expanded && current.ChildList.Count > 0)
						current.Collapse();
					else if (current.ParentNode != _root)
						target = current.ParentNode;
					break;
				case Keys.Right:
					if (current == null || current == _root)
						target = rows[0];
					else if (!current.Expanded && current.ChildList.Count > 0)
						current.Expand();
					else if (current.ChildList.Count > 0)
						target = current.ChildList[0];
					break;
				default:
					return;
			}
			e.Handled = true;
			if (target == null)
				return;
			if (e.Shift && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right)
				SelectRange(target);
			else
				SelectOnly(target);
		}

		#endregion

		#region In-place editing

		internal void BeginEdit(NodeTextBox control)
		{
			TreeNodeAdv node = SelectedNode;
			if (node == null)
				return;
			if (_editor != null)
				EndEdit(true);
			EnsureVisible(node);
			Rectangle cell = GetCellBounds(control, node, RowOf(node));
			if (cell.Width <= 0)
				return;
			_editNode = node;
			_editControl = control;
			_editor = new TextBox();
			_editor.BorderStyle = BorderStyle.FixedSingle;
			_editor.Font = Font;
			_editor.Text = control.GetLabel(node);
			_editor.Bounds = new Rectangle(cell.Left - 2, cell.Top, cell.Width + 2, cell.Height);
			_editor.KeyDown += EditorKeyDown;
			_editor.LostFocus += delegate { EndEdit(true); };
			Controls.Add(_editor);
			_editor.Focus();
			_editor.SelectAll();
			Invalidate();
		}

		private void EditorKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
			{
				e.Handled = e.SuppressKeyPress = true;
				EndEdit(e.KeyCode == Keys.Enter);
				Focus();
			}
		}

		private void EndEdit(bool apply)
		{
			TextBox editor = _editor;
			if (editor == null)
				return;
			_editor = null;
			TreeNodeAdv node = _editNode;
			NodeTextBox control = _editControl;
			_editNode = null;
			_editControl = null;
			if (apply && IsMyNode(node))
				control.SetLabel(node, editor.Text);
			Controls.Remove(editor);
			editor.Dispose();
			Invalidate();
		}

		#endregion

		private class ColumnCollection : Collection<TreeColumn>
		{
			private readonly TreeViewAdv _owner;

			public ColumnCollection(TreeViewAdv owner)
			{
				_owner = owner;
			}

			protected override void InsertItem(int index, TreeColumn item)
			{
				item.Owner = _owner;
				base.InsertItem(index, item);
				_owner.Invalidate();
			}
		}

		private class NodeControlCollection : Collection<NodeControl>
		{
			private readonly TreeViewAdv _owner;

			public NodeControlCollection(TreeViewAdv owner)
			{
				_owner = owner;
			}

			protected override void InsertItem(int index, NodeControl item)
			{
				item.Parent = _owner;
				base.InsertItem(index, item);
				_owner.Invalidate();
			}
		}
	}
}
