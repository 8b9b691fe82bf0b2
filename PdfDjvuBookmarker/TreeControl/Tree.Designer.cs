namespace PdfDjvuBookmarker.TreeControl
{
	partial class Tree
	{
		/// <summary> 
		/// Требуется переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelTree;
		private System.Windows.Forms.ToolStrip toolsTree;
		private System.Windows.Forms.ToolStripLabel toolStripLabel7;
		private System.Windows.Forms.ToolStripSplitButton btnShiftLeft;
		private System.Windows.Forms.ToolStripMenuItem miShiftLeftAndBottom;
		private System.Windows.Forms.ToolStripMenuItem miShiftLeftAndTop;
		private System.Windows.Forms.ToolStripMenuItem miShiftLeftAndBoth;
		private System.Windows.Forms.ToolStripSplitButton btnShiftRight;
		private System.Windows.Forms.ToolStripMenuItem miShiftRightAndBottom;
		private System.Windows.Forms.ToolStripMenuItem miShiftRightAndTop;
		private System.Windows.Forms.ToolStripMenuItem miShiftRightAndBoth;
		private System.Windows.Forms.ToolStripButton bntShiftTemplate;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton btnExpandAll;
		private System.Windows.Forms.ToolStripButton btnExpandAsSelected;
		private System.Windows.Forms.ToolStripButton btnCollapseAll;
		private System.Windows.Forms.ToolStripLabel toolStripLabel9;
		private System.Windows.Forms.ToolStripButton chAutoscroll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton btnInsertAfter;
		private System.Windows.Forms.ToolStripButton btnInsertBefore;
		private System.Windows.Forms.ToolStripButton btnInsertInto;
		private System.Windows.Forms.ToolStripButton btnRename;
		private System.Windows.Forms.ToolStripButton btnLikeSentence;
		private System.Windows.Forms.ToolStripButton btnRemove;
		private Aga.Controls.Tree.TreeColumn ItemText;
		private Aga.Controls.Tree.NodeControls.NodeTextBox _text;
		private Aga.Controls.Tree.TreeViewAdv _treeView;
		private Aga.Controls.Tree.TreeColumn ItemClass;
		private Aga.Controls.Tree.NodeControls.NodeTextBox _class;
		private Aga.Controls.Tree.NodeControls.NodeTextBox _target;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton _showXY;
		private System.Windows.Forms.ToolStripButton chSaveStructure;
		private System.Windows.Forms.ToolStripButton _bold;
		private System.Windows.Forms.ToolStripButton _italic;
		private OfficePickers.ColorPicker.ToolStripColorPicker _colorPicker;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;



		/// <summary> 
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Код, автоматически созданный конструктором компонентов

		/// <summary> 
		/// Требуемый метод для поддержки конструктора — не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tree));
			this.panelTree = new System.Windows.Forms.Panel();
			this._treeView = new Aga.Controls.Tree.TreeViewAdv();
			this.ItemText = new Aga.Controls.Tree.TreeColumn();
			this.ItemClass = new Aga.Controls.Tree.TreeColumn();
			this._text = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this._class = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this._target = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.toolsTree = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel7 = new System.Windows.Forms.ToolStripLabel();
			this.btnShiftLeft = new System.Windows.Forms.ToolStripSplitButton();
			this.miShiftLeftAndTop = new System.Windows.Forms.ToolStripMenuItem();
			this.miShiftLeftAndBoth = new System.Windows.Forms.ToolStripMenuItem();
			this.miShiftLeftAndBottom = new System.Windows.Forms.ToolStripMenuItem();
			this.btnShiftRight = new System.Windows.Forms.ToolStripSplitButton();
			this.miShiftRightAndTop = new System.Windows.Forms.ToolStripMenuItem();
			this.miShiftRightAndBoth = new System.Windows.Forms.ToolStripMenuItem();
			this.miShiftRightAndBottom = new System.Windows.Forms.ToolStripMenuItem();
			this.bntShiftTemplate = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.btnExpandAll = new System.Windows.Forms.ToolStripButton();
			this.btnExpandAsSelected = new System.Windows.Forms.ToolStripButton();
			this.btnCollapseAll = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel9 = new System.Windows.Forms.ToolStripLabel();
			this.chAutoscroll = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.chSaveStructure = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnInsertAfter = new System.Windows.Forms.ToolStripButton();
			this.btnInsertBefore = new System.Windows.Forms.ToolStripButton();
			this.btnInsertInto = new System.Windows.Forms.ToolStripButton();
			this.btnRename = new System.Windows.Forms.ToolStripButton();
			this.btnLikeSentence = new System.Windows.Forms.ToolStripButton();
			this.btnRemove = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this._bold = new System.Windows.Forms.ToolStripButton();
			this._italic = new System.Windows.Forms.ToolStripButton();
			this._colorPicker = new OfficePickers.ColorPicker.ToolStripColorPicker();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this._showXY = new System.Windows.Forms.ToolStripButton();
			this.panelTree.SuspendLayout();
			this.toolsTree.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTree
			// 
			this.panelTree.AccessibleDescription = null;
			this.panelTree.AccessibleName = null;
			resources.ApplyResources(this.panelTree, "panelTree");
			this.panelTree.BackgroundImage = null;
			this.panelTree.Controls.Add(this._treeView);
			this.panelTree.Controls.Add(this.toolsTree);
			this.panelTree.Font = null;
			this.panelTree.Name = "panelTree";
			this.panelTree.Leave += new System.EventHandler(this.panelTree_Leave);
			// 
			// _treeView
			// 
			this._treeView.AccessibleDescription = null;
			this._treeView.AccessibleName = null;
			resources.ApplyResources(this._treeView, "_treeView");
			this._treeView.BackColor = System.Drawing.SystemColors.Window;
			this._treeView.BackgroundImage = null;
			this._treeView.Columns.Add(this.ItemText);
			this._treeView.Columns.Add(this.ItemClass);
			this._treeView.UseColumns = true;
			this._treeView.Cursor = System.Windows.Forms.Cursors.Default;
			this._treeView.DefaultToolTipProvider = null;
			this._treeView.DragDropMarkColor = System.Drawing.Color.Black;
			this._treeView.Font = null;
			this._treeView.FullRowSelect = true;
			this._treeView.HighlightDropPosition = false;
			this._treeView.LineColor = System.Drawing.SystemColors.ControlDark;
			this._treeView.Model = null;
			this._treeView.Name = "_treeView";
			this._treeView.NodeControls.Add(this._text);
			this._treeView.NodeControls.Add(this._class);
			this._treeView.NodeControls.Add(this._target);
			this._treeView.SelectedNode = null;
			this._treeView.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
			this._treeView.SelectionChanged += new System.EventHandler(this._tree_SelectionChanged);
			this._treeView.Collapsed += new System.EventHandler<Aga.Controls.Tree.TreeViewAdvEventArgs>(this._treeView_Collapsed);
			this._treeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this._tree_MouseUp);
			this._treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this._tree_MouseDown);
			this._treeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this._tree_KeyUp);
			this._treeView.NodeMouseClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this._tree_NodeMouseClick);
			this._treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this._tree_KeyDown);
			this._treeView.Expanded += new System.EventHandler<Aga.Controls.Tree.TreeViewAdvEventArgs>(this._tree_Expanded);
			// 
			// ItemText
			// 
			resources.ApplyResources(this.ItemText, "ItemText");
			this.ItemText.SortOrder = System.Windows.Forms.SortOrder.None;
			this.ItemText.TooltipText = null;
			// 
			// ItemClass
			// 
			resources.ApplyResources(this.ItemClass, "ItemClass");
			this.ItemClass.SortOrder = System.Windows.Forms.SortOrder.None;
			this.ItemClass.TooltipText = null;
			// 
			// _text
			// 
			this._text.DataPropertyName = "Text";
			this._text.EditEnabled = true;
			this._text.IncrementalSearchEnabled = true;
			this._text.LeftMargin = 3;
			this._text.ParentColumn = this.ItemText;
			this._text.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			// 
			// _class
			// 
			this._class.DataPropertyName = "DestinationClass";
			this._class.IncrementalSearchEnabled = true;
			this._class.LeftMargin = 3;
			this._class.ParentColumn = this.ItemClass;
			this._class.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// _target
			// 
			this._target.DataPropertyName = "Id";
			this._target.IncrementalSearchEnabled = true;
			this._target.LeftMargin = 3;
			this._target.ParentColumn = null;
			this._target.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// toolsTree
			// 
			this.toolsTree.AccessibleDescription = null;
			this.toolsTree.AccessibleName = null;
			resources.ApplyResources(this.toolsTree, "toolsTree");
			this.toolsTree.BackgroundImage = null;
			this.toolsTree.Font = null;
			this.toolsTree.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolsTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel7,
            this.btnShiftLeft,
            this.btnShiftRight,
            this.bntShiftTemplate,
            this.toolStripSeparator5,
            this.btnExpandAll,
            this.btnExpandAsSelected,
            this.btnCollapseAll,
            this.toolStripLabel9,
            this.chAutoscroll,
            this.toolStripSeparator3,
            this.chSaveStructure,
            this.toolStripSeparator2,
            this.btnInsertAfter,
            this.btnInsertBefore,
            this.btnInsertInto,
            this.btnRename,
            this.btnLikeSentence,
            this.btnRemove,
            this.toolStripSeparator1,
            this._bold,
            this._italic,
            this._colorPicker,
            this.toolStripSeparator4,
            this._showXY});
			this.toolsTree.Name = "toolsTree";
			// 
			// toolStripLabel7
			// 
			this.toolStripLabel7.AccessibleDescription = null;
			this.toolStripLabel7.AccessibleName = null;
			resources.ApplyResources(this.toolStripLabel7, "toolStripLabel7");
			this.toolStripLabel7.BackgroundImage = null;
			this.toolStripLabel7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.toolStripLabel7.Name = "toolStripLabel7";
			// 
			// btnShiftLeft
			// 
			this.btnShiftLeft.AccessibleDescription = null;
			this.btnShiftLeft.AccessibleName = null;
			resources.ApplyResources(this.btnShiftLeft, "btnShiftLeft");
			this.btnShiftLeft.BackgroundImage = null;
			this.btnShiftLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnShiftLeft.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miShiftLeftAndTop,
            this.miShiftLeftAndBoth,
            this.miShiftLeftAndBottom});
			this.btnShiftLeft.Name = "btnShiftLeft";
			this.btnShiftLeft.ButtonClick += new System.EventHandler(this.btnShiftLeft_ButtonClick);
			// 
			// miShiftLeftAndTop
			// 
			this.miShiftLeftAndTop.AccessibleDescription = null;
			this.miShiftLeftAndTop.AccessibleName = null;
			resources.ApplyResources(this.miShiftLeftAndTop, "miShiftLeftAndTop");
			this.miShiftLeftAndTop.BackgroundImage = null;
			this.miShiftLeftAndTop.Name = "miShiftLeftAndTop";
			this.miShiftLeftAndTop.ShortcutKeyDisplayString = null;
			this.miShiftLeftAndTop.Click += new System.EventHandler(this.miShiftLeftAndTop_Click);
			// 
			// miShiftLeftAndBoth
			// 
			this.miShiftLeftAndBoth.AccessibleDescription = null;
			this.miShiftLeftAndBoth.AccessibleName = null;
			resources.ApplyResources(this.miShiftLeftAndBoth, "miShiftLeftAndBoth");
			this.miShiftLeftAndBoth.BackgroundImage = null;
			this.miShiftLeftAndBoth.Name = "miShiftLeftAndBoth";
			this.miShiftLeftAndBoth.ShortcutKeyDisplayString = null;
			this.miShiftLeftAndBoth.Click += new System.EventHandler(this.miShiftLeftAndBoth_Click);
			// 
			// miShiftLeftAndBottom
			// 
			this.miShiftLeftAndBottom.AccessibleDescription = null;
			this.miShiftLeftAndBottom.AccessibleName = null;
			resources.ApplyResources(this.miShiftLeftAndBottom, "miShiftLeftAndBottom");
			this.miShiftLeftAndBottom.BackgroundImage = null;
			this.miShiftLeftAndBottom.Name = "miShiftLeftAndBottom";
			this.miShiftLeftAndBottom.ShortcutKeyDisplayString = null;
			this.miShiftLeftAndBottom.Click += new System.EventHandler(this.miShiftLeftAndBottom_Click);
			// 
			// btnShiftRight
			// 
			this.btnShiftRight.AccessibleDescription = null;
			this.btnShiftRight.AccessibleName = null;
			resources.ApplyResources(this.btnShiftRight, "btnShiftRight");
			this.btnShiftRight.BackgroundImage = null;
			this.btnShiftRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnShiftRight.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miShiftRightAndTop,
            this.miShiftRightAndBoth,
            this.miShiftRightAndBottom});
			this.btnShiftRight.Name = "btnShiftRight";
			this.btnShiftRight.ButtonClick += new System.EventHandler(this.btnShiftRight_ButtonClick);
			// 
			// miShiftRightAndTop
			// 
			this.miShiftRightAndTop.AccessibleDescription = null;
			this.miShiftRightAndTop.AccessibleName = null;
			resources.ApplyResources(this.miShiftRightAndTop, "miShiftRightAndTop");
			this.miShiftRightAndTop.BackgroundImage = null;
			this.miShiftRightAndTop.Name = "miShiftRightAndTop";
			this.miShiftRightAndTop.ShortcutKeyDisplayString = null;
			this.miShiftRightAndTop.Click += new System.EventHandler(this.miShiftRightAndTop_Click);
			// 
			// miShiftRightAndBoth
			// 
			this.miShiftRightAndBoth.AccessibleDescription = null;
			this.miShiftRightAndBoth.AccessibleName = null;
			resources.ApplyResources(this.miShiftRightAndBoth, "miShiftRightAndBoth");
			this.miShiftRightAndBoth.BackgroundImage = null;
			this.miShiftRightAndBoth.Name = "miShiftRightAndBoth";
			this.miShiftRightAndBoth.ShortcutKeyDisplayString = null;
			this.miShiftRightAndBoth.Click += new System.EventHandler(this.miShiftRightAndBoth_Click);
			// 
			// miShiftRightAndBottom
			// 
			this.miShiftRightAndBottom.AccessibleDescription = null;
			this.miShiftRightAndBottom.AccessibleName = null;
			resources.ApplyResources(this.miShiftRightAndBottom, "miShiftRightAndBottom");
			this.miShiftRightAndBottom.BackgroundImage = null;
			this.miShiftRightAndBottom.Name = "miShiftRightAndBottom";
			this.miShiftRightAndBottom.ShortcutKeyDisplayString = null;
			this.miShiftRightAndBottom.Click += new System.EventHandler(this.miShiftRightAndBottom_Click);
			// 
			// bntShiftTemplate
			// 
			this.bntShiftTemplate.AccessibleDescription = null;
			this.bntShiftTemplate.AccessibleName = null;
			resources.ApplyResources(this.bntShiftTemplate, "bntShiftTemplate");
			this.bntShiftTemplate.BackgroundImage = null;
			this.bntShiftTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.bntShiftTemplate.Name = "bntShiftTemplate";
			this.bntShiftTemplate.Click += new System.EventHandler(this.bntShiftTemplate_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.AccessibleDescription = null;
			this.toolStripSeparator5.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			// 
			// btnExpandAll
			// 
			this.btnExpandAll.AccessibleDescription = null;
			this.btnExpandAll.AccessibleName = null;
			resources.ApplyResources(this.btnExpandAll, "btnExpandAll");
			this.btnExpandAll.BackgroundImage = null;
			this.btnExpandAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnExpandAll.Name = "btnExpandAll";
			this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
			// 
			// btnExpandAsSelected
			// 
			this.btnExpandAsSelected.AccessibleDescription = null;
			this.btnExpandAsSelected.AccessibleName = null;
			resources.ApplyResources(this.btnExpandAsSelected, "btnExpandAsSelected");
			this.btnExpandAsSelected.BackgroundImage = null;
			this.btnExpandAsSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnExpandAsSelected.Name = "btnExpandAsSelected";
			this.btnExpandAsSelected.Click += new System.EventHandler(this.btnExpandAsSelected_Click);
			// 
			// btnCollapseAll
			// 
			this.btnCollapseAll.AccessibleDescription = null;
			this.btnCollapseAll.AccessibleName = null;
			resources.ApplyResources(this.btnCollapseAll, "btnCollapseAll");
			this.btnCollapseAll.BackgroundImage = null;
			this.btnCollapseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCollapseAll.Name = "btnCollapseAll";
			this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
			// 
			// toolStripLabel9
			// 
			this.toolStripLabel9.AccessibleDescription = null;
			this.toolStripLabel9.AccessibleName = null;
			resources.ApplyResources(this.toolStripLabel9, "toolStripLabel9");
			this.toolStripLabel9.BackgroundImage = null;
			this.toolStripLabel9.Name = "toolStripLabel9";
			// 
			// chAutoscroll
			// 
			this.chAutoscroll.AccessibleDescription = null;
			this.chAutoscroll.AccessibleName = null;
			resources.ApplyResources(this.chAutoscroll, "chAutoscroll");
			this.chAutoscroll.BackgroundImage = null;
			this.chAutoscroll.Checked = true;
			this.chAutoscroll.CheckOnClick = true;
			this.chAutoscroll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chAutoscroll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.chAutoscroll.Name = "chAutoscroll";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.AccessibleDescription = null;
			this.toolStripSeparator3.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// chSaveStructure
			// 
			this.chSaveStructure.AccessibleDescription = null;
			this.chSaveStructure.AccessibleName = null;
			resources.ApplyResources(this.chSaveStructure, "chSaveStructure");
			this.chSaveStructure.BackgroundImage = null;
			this.chSaveStructure.CheckOnClick = true;
			this.chSaveStructure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.chSaveStructure.Name = "chSaveStructure";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.AccessibleDescription = null;
			this.toolStripSeparator2.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// btnInsertAfter
			// 
			this.btnInsertAfter.AccessibleDescription = null;
			this.btnInsertAfter.AccessibleName = null;
			resources.ApplyResources(this.btnInsertAfter, "btnInsertAfter");
			this.btnInsertAfter.BackgroundImage = null;
			this.btnInsertAfter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnInsertAfter.Name = "btnInsertAfter";
			this.btnInsertAfter.Click += new System.EventHandler(this.btnInsertAfter_Click);
			// 
			// btnInsertBefore
			// 
			this.btnInsertBefore.AccessibleDescription = null;
			this.btnInsertBefore.AccessibleName = null;
			resources.ApplyResources(this.btnInsertBefore, "btnInsertBefore");
			this.btnInsertBefore.BackgroundImage = null;
			this.btnInsertBefore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnInsertBefore.Name = "btnInsertBefore";
			this.btnInsertBefore.Click += new System.EventHandler(this.btnInsertBefore_Click);
			// 
			// btnInsertInto
			// 
			this.btnInsertInto.AccessibleDescription = null;
			this.btnInsertInto.AccessibleName = null;
			resources.ApplyResources(this.btnInsertInto, "btnInsertInto");
			this.btnInsertInto.BackgroundImage = null;
			this.btnInsertInto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnInsertInto.Name = "btnInsertInto";
			this.btnInsertInto.Click += new System.EventHandler(this.btnInsertInto_Click);
			// 
			// btnRename
			// 
			this.btnRename.AccessibleDescription = null;
			this.btnRename.AccessibleName = null;
			resources.ApplyResources(this.btnRename, "btnRename");
			this.btnRename.BackgroundImage = null;
			this.btnRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRename.Name = "btnRename";
			this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
			// 
			// btnLikeSentence
			// 
			this.btnLikeSentence.AccessibleDescription = null;
			this.btnLikeSentence.AccessibleName = null;
			resources.ApplyResources(this.btnLikeSentence, "btnLikeSentence");
			this.btnLikeSentence.BackgroundImage = null;
			this.btnLikeSentence.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnLikeSentence.Name = "btnLikeSentence";
			this.btnLikeSentence.Click += new System.EventHandler(this.btnLikeSentence_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.AccessibleDescription = null;
			this.btnRemove.AccessibleName = null;
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.BackgroundImage = null;
			this.btnRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.AccessibleDescription = null;
			this.toolStripSeparator1.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// _bold
			// 
			this._bold.AccessibleDescription = null;
			this._bold.AccessibleName = null;
			resources.ApplyResources(this._bold, "_bold");
			this._bold.BackgroundImage = null;
			this._bold.CheckOnClick = true;
			this._bold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this._bold.Name = "_bold";
			this._bold.Click += new System.EventHandler(this._bold_Click);
			// 
			// _italic
			// 
			this._italic.AccessibleDescription = null;
			this._italic.AccessibleName = null;
			resources.ApplyResources(this._italic, "_italic");
			this._italic.BackgroundImage = null;
			this._italic.CheckOnClick = true;
			this._italic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this._italic.Name = "_italic";
			this._italic.Click += new System.EventHandler(this._italic_Click);
			// 
			// _colorPicker
			// 
			this._colorPicker.AccessibleDescription = null;
			this._colorPicker.AccessibleName = null;
			resources.ApplyResources(this._colorPicker, "_colorPicker");
			this._colorPicker.BackgroundImage = null;
			this._colorPicker.ButtonDisplayStyle = OfficePickers.ColorPicker.ToolStripColorPickerDisplayType.UnderLineAndText;
			this._colorPicker.Color = System.Drawing.Color.White;
			this._colorPicker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
			this._colorPicker.Name = "_colorPicker";
			this._colorPicker.SelectedColorChanged += new System.EventHandler(this._colorPicker_SelectedColorChanged);
			this._colorPicker.Click += new System.EventHandler(this._colorPicker_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.AccessibleDescription = null;
			this.toolStripSeparator4.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// 
			// _showXY
			// 
			this._showXY.AccessibleDescription = null;
			this._showXY.AccessibleName = null;
			resources.ApplyResources(this._showXY, "_showXY");
			this._showXY.BackgroundImage = null;
			this._showXY.Checked = true;
			this._showXY.CheckOnClick = true;
			this._showXY.CheckState = System.Windows.Forms.CheckState.Checked;
			this._showXY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this._showXY.Name = "_showXY";
			this._showXY.Click += new System.EventHandler(this._showXY_Click);
			// 
			// Tree
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.panelTree);
			this.Font = null;
			this.Name = "Tree";
			this.panelTree.ResumeLayout(false);
			this.toolsTree.ResumeLayout(false);
			this.toolsTree.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
