/*
 * Hosts a TreeViewAdv bound to a TreeModel whose nodes carry MyNode tags, and turns toolbar
 * clicks, keys and two-button mouse chords into calls on a Structure object that performs the
 * edits. The host wires its callbacks through the On... methods and subscribes to
 * PageNumberChanged; these are invoked without null checks, so they must be set before selection
 * or key events arrive. CreateStructure must also run before any edit, label change or toolbar
 * action, since those handlers use _structure directly. Each selection change enforces that
 * multiple selected nodes share one parent, notifies the host, and refreshes the bold, italic and
 * color buttons from the selected MyNodes. Expand and collapse state is copied into
 * MyNode.IsOpened, and counts as a change, only while the save-structure toggle is checked.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using Localizer;
using PdfDjvuBookmarker.Destination;

namespace PdfDjvuBookmarker.TreeControl
{
	public partial class Tree : UserControl
	{
		#region Properties
		/// <summary>
		/// Created once in the constructor and set as the tree view's model; ClearModelNodes
		/// empties it rather than replacing it.
		/// </summary>
		public Aga.Controls.Tree.TreeModel Model
		{
			get { return _model; }
		}

		public Aga.Controls.Tree.TreeViewAdv TreeView
		{ get { return _treeView; } }

		/// <summary>
		/// Null until CreateStructure is called.
		/// </summary>
		public Structure Structure
		{
			get { return _structure; }
		}

		/// <summary>
		/// Set by the picker's Click and consumed by SelectedColorChanged, so a color change not
		/// preceded by a click leaves the nodes untouched.
		/// </summary>
		private bool _colorClick;

		private Aga.Controls.Tree.TreeModel _model;

		private Structure _structure;

		private LevelTemplate _frmLevelTemplate;

		/// <summary>
		/// Set just before deselecting a node that broke the same-parent rule, so the next
		/// SelectionChanged only clears the flag.
		/// </summary>
		private bool _onErrorDeselect = false;

		/// <summary>
		/// Set by ClearModelNodes; the next SelectionChanged returns at once, skipping host
		/// callbacks and button updates.
		/// </summary>
		private bool _onClearModel = false;

		/// <summary>
		/// The first button of the current press, kept until mouse up, so a second button pressed
		/// meanwhile forms a chord.
		/// </summary>
		private MouseButtons _lastButtons = MouseButtons.None;

		/// <summary>
		/// Last non-null selection, put back when the selection becomes empty so one node stays
		/// selected.
		/// </summary>
		private Aga.Controls.Tree.TreeNodeAdv _lastSelectedNode = null;

		#endregion

		/// <summary>
		/// Invoked with Pdf on every selection change and with Djvu on Enter or a node click.
		/// </summary>
		public delegate void UpdatePictureDelegate(BookClass bookClass);

		public UpdatePictureDelegate UpdatePicture;

		public delegate void EditDestinationDelegate();

		public EditDestinationDelegate EditDestination;

		/// <summary>
		/// Replaces any earlier callback instead of adding to it; the same holds for the other
		/// On... methods.
		/// </summary>
		public void OnUpdatePicture(UpdatePictureDelegate method)
		{
			UpdatePicture = method;
		}

		public void OnEditDestination(EditDestinationDelegate method)
		{
			EditDestination = method;
		}

		private ExternalKeyUpActionDelegate ExternalKeyUpAction;

		public delegate void ExternalKeyUpActionDelegate(KeyEventArgs e);

		public void OnExternalKeyUpAction(ExternalKeyUpActionDelegate method)
		{
			ExternalKeyUpAction = method;
		}

		private ExternalKeyDownActionDelegate ExternalKeyDownAction;

		/// <summary>
		/// The returned value becomes KeyEventArgs.Handled in _tree_KeyDown.
		/// </summary>
		public delegate bool ExternalKeyDownActionDelegate(KeyEventArgs e);

		public void OnExternalKeyDownAction(ExternalKeyDownActionDelegate method)
		{
			ExternalKeyDownAction = method;
		}
		private PageNumberChangedEventHandler _pageNumberChanged;
		/// <summary>
		/// Raised without a null check in SelectNode and on valid selection changes, so at least
		/// one handler must be attached first.
		/// </summary>
		public event PageNumberChangedEventHandler PageNumberChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_pageNumberChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_pageNumberChanged -= value;
			}
		}

		public Tree()
		{
			InitializeComponent();

			// Copies the designer's initial checked state of the XY button into the shared
			// singleton before any node is drawn.
			UpdateGlobalShowXY();

			_model = new Aga.Controls.Tree.TreeModel();

			_treeView.Model = _model;

			_text.DrawText += _text_DrawText;
			// Any edit of a node label marks the structure as changed.
			_text.LabelChanged += delegate { _structure.SetChanged(); };
			// One dialog instance is reused for every template run and keeps its state between
			// runs.
			_frmLevelTemplate = new LevelTemplate();
			_frmLevelTemplate.ShowInTaskbar = false;
		}

		/// <summary>
		/// Each node's MyNode may adjust how its own text is drawn.
		/// </summary>
		void _text_DrawText(object sender, Aga.Controls.Tree.NodeControls.DrawEventArgs e)
		{
			(e.Node.Tag as MyNode).TryUpdateDraw(e);
		}

		public void Translate(Locale locale)
		{
			_frmLevelTemplate.Translate(locale);
		}

		public void CreateStructure()
		{
			_structure = new Structure(_treeView, _model);
		}

		public void UnselectAllNodes()
		{
			_treeView.BeginUpdate();
			foreach (var node in _treeView.AllNodes)
			{
				node.IsSelected = false;
			}
			_treeView.EndUpdate();
		}

		/// <summary>
		/// Walks down the last child at each level, expanding on the way, so the deepest last node
		/// is selected and visible. Requires at least one top-level node.
		/// </summary>
		private void SelectLastNode()
		{
			UnselectAllNodes();
			_treeView.BeginUpdate();
			var lastNode = _treeView.Root.Children[_treeView.Root.Children.Count - 1];
			while (true)
			{
				if (lastNode.Children.Count > 0)
				{
					lastNode.Expand();
					lastNode = lastNode.Children[lastNode.Children.Count - 1];
				}
				else
				{
					break;
				}
			}
			lastNode.IsSelected = true;
			_treeView.ScrollTo(lastNode);
			_treeView.EndUpdate();
		}

		/// <summary>
		/// Follows the path in nodes by reference, one entry per level. For nodes = [A, B]: expand
		/// A, find B among A's children, expand B and select B's first child. The last node of the
		/// path must have a child.
		/// </summary>
		private void ExpandLevel(System.Collections.ObjectModel.ReadOnlyCollection<Aga.Controls.Tree.TreeNodeAdv> advNodes, int level, MyNode[] nodes)
		{
			foreach (var advNode in advNodes)
			{
				if (advNode.Tag as MyNode == nodes[level])
				{
					advNode.Expand();
					if (level == nodes.Length - 1)
					{
						advNode.Children[0].IsSelected = true;
						_treeView.ScrollTo(advNode.Children[0]);
					}
					else
					{
						ExpandLevel(advNode.Children, level + 1, nodes);
					}
				}
			}
		}

		public void SelectNode(MyNode[] nodes)
		{
			UnselectAllNodes();
			_treeView.BeginUpdate();
			ExpandLevel(_treeView.Root.Children, 0, nodes);
			_treeView.EndUpdate();
			_pageNumberChanged();
		}

		/// <summary>
		/// Requires at least one top-level node.
		/// </summary>
		public void SelectFirstNode()
		{
			UnselectAllNodes();
			_treeView.BeginUpdate();
			_treeView.Root.Children[0].IsSelected = true;
			_treeView.EndUpdate();
		}


		/// <summary>
		/// Passes when at most one node is selected; otherwise every selected node with a different
		/// Id must have the same level and parent as SelectedNode.
		/// </summary>
		private bool IsSelectedNodeLevelCorrect()
		{
			bool ok = true;
			if (_treeView.SelectedNodes.Count > 1)
			{
				foreach (var selectNode in _treeView.SelectedNodes)
				{
					if ((selectNode.Tag as MyNode).Id != (_treeView.SelectedNode.Tag as MyNode).Id)
					{
						if (selectNode.Level != _treeView.SelectedNode.Level || selectNode.Parent != _treeView.SelectedNode.Parent)
						{
							ok = false;
							break;
						}
					}
				}
			}
			return ok;
		}

		private void btnCollapseAll_Click(object sender, EventArgs e)
		{
			_treeView.BeginUpdate();
			_treeView.CollapseAll();
			_treeView.EndUpdate();
			// No node is put back (and shown again) while the selection moves to the first node.
			_lastSelectedNode = null;
			SelectFirstNode();
			// Expand state counts as a change only while save-structure is checked, since only
			// then UpdateIsOpen stores it in the nodes.
			if (chSaveStructure.Checked)
			{
				_structure.SetChanged();
			}
		}

		private void btnExpandAll_Click(object sender, EventArgs e)
		{
			_treeView.BeginUpdate();
			_treeView.ExpandAll();
			_treeView.ScrollTo(_treeView.SelectedNode);
			_treeView.EndUpdate();
			if (chSaveStructure.Checked)
			{
				_structure.SetChanged();
			}
		}

		/// <summary>
		/// Collapses everything, then expands every node above the selected node's level. If the
		/// selected node is at level 2, each level-1 node is expanded, so every level-2 node is
		/// visible while deeper ones stay hidden.
		/// </summary>
		private void btnExpandAsSelected_Click(object sender, EventArgs e)
		{
			if (_treeView.SelectedNode == null) return;
			int level = _treeView.SelectedNode.Level;

			_treeView.BeginUpdate();
			_treeView.CollapseAll();

			foreach (var node in _treeView.AllNodes)
			{
				if (node.Level < level)
				{
					node.Expand();
				}
			}
			_treeView.ScrollTo(_treeView.SelectedNode);
			_treeView.EndUpdate();
			if (chSaveStructure.Checked)
			{
				_structure.SetChanged();
			}
		}

		/// <summary>
		/// Flags are set only for this shift and cleared afterwards, so later keyboard or mouse
		/// shifts start without them.
		/// </summary>
		private void miShiftLeftAndBottom_Click(object sender, EventArgs e)
		{
			_structure.SetModifiers(false, true);
			_structure.ShiftLeft();
			_structure.SetModifiers(false, false);
		}

		private void btnShiftLeft_ButtonClick(object sender, EventArgs e)
		{
			// Clears any flags left from the last key event before shifting.
			_structure.SetModifiers(false, false);
			_structure.ShiftLeft();
		}

		private void miShiftLeftAndTop_Click(object sender, EventArgs e)
		{
			_structure.SetModifiers(true, false);
			_structure.ShiftLeft();
			_structure.SetModifiers(false, false);
		}

		private void miShiftLeftAndBoth_Click(object sender, EventArgs e)
		{
			_structure.SetModifiers(true, true);
			_structure.ShiftLeft();
			_structure.SetModifiers(false, false);
		}

		private void btnShiftRight_ButtonClick(object sender, EventArgs e)
		{
			_structure.SetModifiers(false, false);
			_structure.ShiftRight();
		}

		private void miShiftRightAndBottom_Click(object sender, EventArgs e)
		{
			_structure.SetModifiers(false, true);
			_structure.ShiftRight();
			_structure.SetModifiers(false, false);
		}

		private void miShiftRightAndTop_Click(object sender, EventArgs e)
		{
			_structure.SetModifiers(true, false);
			_structure.ShiftRight();
			_structure.SetModifiers(false, false);
		}

		private void miShiftRightAndBoth_Click(object sender, EventArgs e)
		{
			_structure.SetModifiers(true, true);
			_structure.ShiftRight();
			_structure.SetModifiers(false, false);
		}

		private void bntShiftTemplate_Click(object sender, EventArgs e)
		{
			// The template is applied to the model between selecting the first node and selecting
			// the deepest last one, inside one update block.
			if (_frmLevelTemplate.ShowDialog() == DialogResult.OK)
			{
				_treeView.BeginUpdate();
				SelectFirstNode();
				new Templates(_frmLevelTemplate.Template, _model);
				SelectLastNode();
				_treeView.Focus();
				_treeView.EndUpdate();
				_structure.SetChanged();
			}
		}

		private void btnInsertBefore_Click(object sender, EventArgs e)
		{
			_structure.InsertBefore();
		}

		private void btnInsertInto_Click(object sender, EventArgs e)
		{
			_structure.AddChild();
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			_structure.DeleteNode();
		}

		private void btnRename_Click(object sender, EventArgs e)
		{
			_structure.BeginEdit();
		}

		private void btnInsertAfter_Click(object sender, EventArgs e)
		{
			_structure.InsertAfter();
		}

		private void btnLikeSentence_Click(object sender, EventArgs e)
		{
			_structure.LikeSentence();
		}

		/// <summary>
		/// Scrolls first to the node after the expanded one (or the parent's next node, or the last
		/// child), bringing the new children into view, then back to the node itself so it stays on
		/// screen.
		/// </summary>
		private void _tree_Expanded(object sender, Aga.Controls.Tree.TreeViewAdvEventArgs e)
		{
			if (chAutoscroll.Checked)
			{
				if (e.Node.NextNode != null)
				{
					_treeView.ScrollTo(e.Node.NextNode);
				}
				else if (e.Node.Parent != null)
				{
					if (e.Node.Parent.NextNode != null)
					{
						_treeView.ScrollTo(e.Node.Parent.NextNode);
					}
					else if (e.Node.Children.Count > 0)
					{
						_treeView.ScrollTo(e.Node.Children[e.Node.Children.Count - 1]);
					}
				}
				else if (e.Node.Children.Count > 0)
				{
					_treeView.ScrollTo(e.Node.Children[e.Node.Children.Count - 1]);
				}
				if (e.Node != null)
				{
					_treeView.ScrollTo(e.Node);
				}
			}
			if (chSaveStructure.Checked)
			{
				_structure.SetChanged();
			}
		}

		private void _tree_SelectionChanged(object sender, EventArgs e)
		{
			// A clear of the model swallows exactly one selection event.
			if (_onClearModel)
			{
				_onClearModel = false;
				return;
			}
			if (_onErrorDeselect)
			{
				_onErrorDeselect = false;
			}
			else if (_treeView.SelectedNode != null)
			{
				// Only a selection that passes the same-parent rule moves the page; an invalid one
				// is undone by deselecting the primary node.
				if (IsSelectedNodeLevelCorrect())
				{
					_pageNumberChanged();
				}
				else
				{
					_onErrorDeselect = true;
					_treeView.SelectedNode.IsSelected = false;
				}
				_lastSelectedNode = _treeView.SelectedNode;
			}
			else if(_lastSelectedNode != null)
			{
				// An empty selection is undone by re-selecting the last known node.
				_treeView.SelectedNode = _lastSelectedNode;
			}

			UpdatePicture(BookClass.Pdf);

			UpdateStyleButtons();
		}

		/// <summary>
		/// Check marks follow the primary node; a red fore color means the selected nodes disagree
		/// on that style.
		/// </summary>
		private void UpdateStyleButtons()
		{
			if (_treeView.SelectedNode != null)
			{
				MyNode node = (_treeView.SelectedNode.Tag as MyNode);
				_bold.Checked = ((node.FontStyle & FontStyle.Bold) == FontStyle.Bold);
				_italic.Checked = ((node.FontStyle & FontStyle.Italic) == FontStyle.Italic);
				_colorPicker.Color = node.Color;
			}
			_bold.ForeColor = CheckForDublicates(_treeView.SelectedNodes, FontStyle.Bold);
			_italic.ForeColor = CheckForDublicates(_treeView.SelectedNodes, FontStyle.Italic);
			_colorPicker.ForeColor = CheckForColorDublicates(_treeView.SelectedNodes);
		}

        /// <summary>
        /// Collects each selected node's ARGB value, sorts them and compares neighbours; any
        /// difference gives red, and a single selection gives black.
        /// </summary>
        private Color CheckForColorDublicates(System.Collections.ObjectModel.ReadOnlyCollection<Aga.Controls.Tree.TreeNodeAdv> selectedNodes)
        {
            if (selectedNodes.Count>1)
            {
                var colors = new System.Collections.Generic.List<int>();
                foreach (var node in selectedNodes)
                {
                    colors.Add((node.Tag as MyNode).Color.ToArgb());
                }
                colors.Sort();
                bool same = true;
                for (int i=1;i<colors.Count;i++)
                {
                    if (colors[i] != colors[i-1])
                    {
                        same = false;
                        break;
                    }
                }
                if (same)
                {
                    return Color.Black;
                }
                return Color.Red;
            }
            return Color.Black;
        }

        /// <summary>
        /// Counts selected nodes having the style; all or none gives black. With three selected and
        /// two bold, count is 2, so red.
        /// </summary>
        private Color CheckForDublicates(System.Collections.ObjectModel.ReadOnlyCollection<Aga.Controls.Tree.TreeNodeAdv> selectedNodes, FontStyle fontStyle)
		{
			if (selectedNodes.Count > 1)
			{
				int count = 0;
                foreach (var node in selectedNodes)
                {
                    if (((node.Tag as MyNode).FontStyle & fontStyle) == fontStyle)
						count++; 
				}
				if (count == 0 || count == selectedNodes.Count)
				{
					return Color.Black;	
				}
				return Color.Red;
			}
			return Color.Black;
		}

		/// <summary>
		/// The flags are set before clearing, since clearing the nodes can raise SelectionChanged.
		/// </summary>
		public void ClearModelNodes()
		{
			_onClearModel = true;
			_lastSelectedNode = null;
			_model.Nodes.Clear();
		}

		public void SetTreeFocus()
		{
			_treeView.Focus();
		}

		/// <summary>
		/// Built-in keys run first: F2 edits, F5 edits the destination, Insert inserts after,
		/// Shift+Insert before, Ctrl+Insert adds a child.
		/// </summary>
		private void _tree_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				_structure.BeginEdit();
			}

			if (e.KeyCode == Keys.F5)
			{
				EditDestination();
			}

			switch (e.KeyCode)
			{
				case Keys.Enter:
					UpdatePicture(BookClass.Djvu);
					break;
				case Keys.Delete:
					_structure.DeleteNode();
					break;
				case Keys.Insert:
					if (e.Shift)
					{
						_structure.InsertBefore();
					}
					else
					{
						if (e.Control)
						{
							_structure.AddChild();
						}
						else
						{
							_structure.InsertAfter();
						}
					}
					break;
			}

			// The host decides Handled, but an Alt+arrow shift below forces it to true.
			e.Handled = ExternalKeyDownAction(e);

			// Modifiers are updated after the host call, so Alt+Shift or Alt+Ctrl arrows shift
			// with those flags.
			_structure.SetModifiers(e.Shift, e.Control);

			if (e.Alt)
			{
				if (e.KeyCode == Keys.Left)
				{
					_structure.ShiftLeft();
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.Right)
				{
					_structure.ShiftRight();
					e.Handled = true;
				}
			}
			if (e.Alt && e.Control && e.KeyCode == Keys.O)
			{
				_structure.LikeSentence();
			}
		}

		private void _tree_NodeMouseClick(object sender, Aga.Controls.Tree.TreeNodeAdvMouseEventArgs e)
		{
			UpdatePicture(BookClass.Djvu);
		}

		private void _tree_KeyUp(object sender, KeyEventArgs e)
		{
			_structure.SetModifiers(e.Shift, e.Control);
			ExternalKeyUpAction(e);
		}

		/// <summary>
		/// Holding left then pressing right shifts right; holding right then pressing left shifts
		/// left.
		/// </summary>
		private void _tree_MouseDown(object sender, MouseEventArgs e)
		{
			if (_lastButtons == MouseButtons.None)
			{
				_lastButtons = e.Button;
			}
			else
			{
				// Mono reports every button held down, Windows only the one just pressed
				MouseButtons pressed = e.Button & ~_lastButtons;
				// With left held and both reported, the mask leaves Right: Left|Right & ~Left =
				// Right.
				if (_lastButtons == MouseButtons.Left && pressed == MouseButtons.Right)
				{
					_structure.ShiftRight();
				}
				else if (_lastButtons == MouseButtons.Right && pressed == MouseButtons.Left)
				{
					_structure.ShiftLeft();
				}
			}
		}

		private void _tree_MouseUp(object sender, MouseEventArgs e)
		{
			_lastButtons = MouseButtons.None;
		}

		private void panelTree_Leave(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// True if any node opens a PDF file or points at a page in a PDF file.
		/// </summary>
		public bool HasExternalPdfDestinations()
		{
			foreach (var node in _treeView.AllNodes)
			{
				if ((node.Tag as MyNode).Destination is PdfOpenFile ||
					(node.Tag as MyNode).Destination is Page && ((node.Tag as MyNode).Destination as Page).IsPdfFile())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True if any local page destination has an X or Y location other than zero.
		/// </summary>
		public bool HasNonZeroLocations()
		{
			foreach (var node in _treeView.AllNodes)
			{
				var dest = (node.Tag as MyNode).Destination;
				if (dest is Page && (dest as Page).IsLocalFile())
				{
					var location = (dest as Page).GetLocation();
					if (location.X != 0 || location.Y != 0) return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True if any node points at a page in a DjVu file.
		/// </summary>
		public bool HasExternalDjvuDestinations()
		{
			foreach (var node in _treeView.AllNodes)
			{
				if ((node.Tag as MyNode).Destination is Page && ((node.Tag as MyNode).Destination as Page).IsDjvuFile())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True if any destination is neither Undefined nor a simple local page.
		/// </summary>
		public bool HasTooComplexForSaveTxtDestionations()
		{
			foreach (var node in _treeView.AllNodes)
			{
				var dest = (node.Tag as MyNode).Destination;
				if (!(dest is Undefined) && !(dest is Page && (dest as Page).IsSimpleLocalFile()))
				{
					return true;
				}
			}
			return false;
		}

		private void _showXY_Click(object sender, EventArgs e)
		{
			UpdateGlobalShowXY();
			_treeView.Refresh();
		}

		/// <summary>
		/// The XY setting is kept in a shared singleton rather than in this control; callers
		/// refresh the tree after changing it.
		/// </summary>
		private void UpdateGlobalShowXY()
		{
			ColumnContentSingletone.Instance.ShowXY = _showXY.Checked;
		}

		/// <summary>
		/// Hiding also unchecks the button; showing it again leaves it unchecked until the user
		/// clicks it.
		/// </summary>
		internal void SetHideXYLocation(bool hideXY)
		{
			if (hideXY)
			{
				if (_showXY.Visible)
				{
					_showXY.Visible = false;
					_showXY.Checked = false;
					UpdateGlobalShowXY();
					_treeView.Refresh();
				}
			}
			else
			{
				if (!_showXY.Visible)
				{
					_showXY.Visible = true;
					UpdateGlobalShowXY();
					_treeView.Refresh();
				}
			}
		}

		/// <summary>
		/// Restores expansion from each node's stored IsOpened flag.
		/// </summary>
		internal void ExtractOpened()
		{
			_treeView.BeginUpdate();
			foreach (var node in _treeView.AllNodes)
			{
				if((node.Tag as MyNode).IsOpened)
					node.Expand();
			}
			_treeView.EndUpdate();
		}

		/// <summary>
		/// Stores expansion only while save-structure is checked; otherwise the stored flags stay
		/// as they were.
		/// </summary>
		internal void UpdateIsOpen()
		{
			if (chSaveStructure.Checked)
			{
				foreach (var node in _treeView.AllNodes)
				{
					(node.Tag as MyNode).IsOpened = node.IsExpanded;
				}
			}
		}

		private void _treeView_Collapsed(object sender, Aga.Controls.Tree.TreeViewAdvEventArgs e)
		{
			if (chSaveStructure.Checked)
			{
				_structure.SetChanged();
			}
		}

		internal bool IsSaveStructure()
		{
			return chSaveStructure.Checked;
		}

		private void _bold_Click(object sender, EventArgs e)
		{
			SetStyle(_bold.Checked, FontStyle.Bold);
		}

		/// <summary>
		/// Checked adds the flag with OR, unchecked removes it with AND NOT; other style bits are
		/// kept. The structure is marked changed even with nothing selected.
		/// </summary>
		private void SetStyle(bool isChecked, FontStyle fontStyle)
		{
			if (_treeView.SelectedNodes != null && _treeView.SelectedNodes.Count > 0)
			{
				foreach (var node in _treeView.SelectedNodes)
				{
					if (isChecked)
					{
						(node.Tag as MyNode).FontStyle = (node.Tag as MyNode).FontStyle | fontStyle;
					}
					else
					{
						if (((node.Tag as MyNode).FontStyle & fontStyle) == fontStyle)
						{
							var myNode = (node.Tag as MyNode);
							myNode.FontStyle = myNode.FontStyle & ~fontStyle;
						}
					}
				}
			}
			_treeView.Refresh();
			UpdateStyleButtons();
			_structure.SetChanged();
		}

		private void _italic_Click(object sender, EventArgs e)
		{
			SetStyle(_italic.Checked, FontStyle.Italic);
		}


		/// <summary>
		/// Applies the chosen color to every selected node only after a click; the flag is cleared
		/// on every path.
		/// </summary>
		private void _colorPicker_SelectedColorChanged(object sender, EventArgs e)
		{
			if (_colorClick)
			{
				_colorClick = false;
				if (_treeView.SelectedNodes != null && _treeView.SelectedNodes.Count > 0)
				{                   
					foreach (var node in _treeView.SelectedNodes)
					{                         
                        (node.Tag as MyNode).Color = _colorPicker.Color;
					}
				}
				_treeView.Refresh();
				UpdateStyleButtons();
				_structure.SetChanged();
			}
			_colorClick = false;
		}

		private void _colorPicker_Click(object sender, EventArgs e)
		{
			_colorClick = true;
		}
	}
}
