using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.IO;
using PdfDjvuBookmarker.Sources;
using PdfDjvuBookmarker.IO;
using Localizer;
using PdfDjvuBookmarker.Destination;
using PdfDjvuBookmarker.TreeControl;

namespace PdfDjvuBookmarker
{
	public class MainForm : Form
    {
		const string ebookFilter = "Pdf & DjVu books|*.djvu;*.djv;*.pdf|" +
								   "Pdf books|*.pdf|" +
								   "DjVu books|*.djv;*.djvu";
		private enum NavigateMode {None, Shift, View};
        
		private System.ComponentModel.IContainer components;
		private string[] _commandLineArguments;
		private Locale _locale;
		private ComponentResourceManager _resources;
		private ViewStatus _viewStatus;
		private States _state;
		private BookClass _bookClass = BookClass.Djvu;
		private MyNode _selectedNode;
		private bool _shouldPictureUpdate;
		private int _pagesCount;
		private string _oldPage;
		private Import _frmImport;
		private About _frmAbout;
		private Denoise _frmDenoise;
		private EncodingSelector _frmEncodingSelector;
		private DestinationEditorForm _frmDestinationEditor;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.container = new System.Windows.Forms.SplitContainer();
			this._text = new TextControl.Text();
			this._tree = new PdfDjvuBookmarker.TreeControl.Tree();
			this._pagesOver = new System.Windows.Forms.Label();
			this._pdfViewer = new PdfDjvuBookmarker.LocationViewer();
			this.nameControl = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeTextBox2 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panelTop = new System.Windows.Forms.Panel();
			this.toolsPages = new System.Windows.Forms.ToolStrip();
			this.btnLinkTOC = new System.Windows.Forms.ToolStripButton();
			this._editDestination = new System.Windows.Forms.ToolStripButton();
			this.btnShiftUp = new System.Windows.Forms.ToolStripButton();
			this._pageNumberShift = new System.Windows.Forms.ToolStripTextBox();
			this.lblPagesCountShift = new System.Windows.Forms.ToolStripLabel();
			this.btnShiftDown = new System.Windows.Forms.ToolStripButton();
			this.chGroupNumbering = new System.Windows.Forms.ToolStripButton();
			this._replaceWithPageNumbers = new System.Windows.Forms.ToolStripButton();
			this._previewSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
			this.btnPickDjvuFile = new System.Windows.Forms.ToolStripButton();
			this.chShowPreview = new System.Windows.Forms.ToolStripButton();
			this.btnSub = new System.Windows.Forms.ToolStripButton();
			this._pageNumberView = new System.Windows.Forms.ToolStripTextBox();
			this.lblPagesCountView = new System.Windows.Forms.ToolStripLabel();
			this.btnAdd = new System.Windows.Forms.ToolStripButton();
			this._applyPositionSeparator = new System.Windows.Forms.ToolStripSeparator();
			this._applyPosition = new System.Windows.Forms.ToolStripDropDownButton();
			this._applyToX = new System.Windows.Forms.ToolStripMenuItem();
			this._applyToY = new System.Windows.Forms.ToolStripMenuItem();
			this._applyToXandY = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this._applyPositionToThisAndNext = new System.Windows.Forms.ToolStripMenuItem();
			this._applyPositionToAll = new System.Windows.Forms.ToolStripMenuItem();
			this._applyPostitionToSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.panelIEA = new System.Windows.Forms.Panel();
			this.toolsFile = new System.Windows.Forms.ToolStrip();
			this.miFile = new System.Windows.Forms.ToolStripDropDownButton();
			this.miCreate = new System.Windows.Forms.ToolStripMenuItem();
			this.miOpenDjvu = new System.Windows.Forms.ToolStripMenuItem();
			this.miImportClipboard = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.miSave = new System.Windows.Forms.ToolStripMenuItem();
			this.miSaveBook = new System.Windows.Forms.ToolStripMenuItem();
			this.miCopyToClipboard = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.txtоглавлениеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.miOpenTxt = new System.Windows.Forms.ToolStripMenuItem();
			this.miSaveTxt = new System.Windows.Forms.ToolStripMenuItem();
			this.miHtml = new System.Windows.Forms.ToolStripMenuItem();
			this.miOpenHtml = new System.Windows.Forms.ToolStripMenuItem();
			this.miSaveHtml = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.miQuit = new System.Windows.Forms.ToolStripMenuItem();
			this.miTools = new System.Windows.Forms.ToolStripDropDownButton();
			this.miLanguage = new System.Windows.Forms.ToolStripMenuItem();
			this.miRussian = new System.Windows.Forms.ToolStripMenuItem();
			this.miEnglish = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.userManualMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.wikiMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
			this._shiftUpButtonIcons = new System.Windows.Forms.ImageList(this.components);
			this._shiftDownButtonIcons = new System.Windows.Forms.ImageList(this.components);
			this.container.Panel1.SuspendLayout();
			this.container.Panel2.SuspendLayout();
			this.container.SuspendLayout();
			this.panelTop.SuspendLayout();
			this.toolsPages.SuspendLayout();
			this.panelIEA.SuspendLayout();
			this.toolsFile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
			this.SuspendLayout();
			// 
			// container
			// 
			this.container.AccessibleDescription = null;
			this.container.AccessibleName = null;
			resources.ApplyResources(this.container, "container");
			this.container.BackgroundImage = null;
			this.container.Font = null;
			this.container.Name = "container";
			// 
			// container.Panel1
			// 
			this.container.Panel1.AccessibleDescription = null;
			this.container.Panel1.AccessibleName = null;
			resources.ApplyResources(this.container.Panel1, "container.Panel1");
			this.container.Panel1.BackgroundImage = null;
			this.container.Panel1.Controls.Add(this._text);
			this.container.Panel1.Controls.Add(this._tree);
			this.container.Panel1.Font = null;
			this._toolTip.SetToolTip(this.container.Panel1, resources.GetString("container.Panel1.ToolTip"));
			// 
			// container.Panel2
			// 
			this.container.Panel2.AccessibleDescription = null;
			this.container.Panel2.AccessibleName = null;
			resources.ApplyResources(this.container.Panel2, "container.Panel2");
			this.container.Panel2.BackgroundImage = null;
			this.container.Panel2.Controls.Add(this._pagesOver);
			this.container.Panel2.Controls.Add(this._pdfViewer);
			this.container.Panel2.Font = null;
			this._toolTip.SetToolTip(this.container.Panel2, resources.GetString("container.Panel2.ToolTip"));
			this.container.TabStop = false;
			this._toolTip.SetToolTip(this.container, resources.GetString("container.ToolTip"));
			this.container.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
			// 
			// _text
			// 
			this._text.AccessibleDescription = null;
			this._text.AccessibleName = null;
			resources.ApplyResources(this._text, "_text");
			this._text.BackgroundImage = null;
			this._text.Font = null;
			this._text.Name = "_text";
			this._toolTip.SetToolTip(this._text, resources.GetString("_text.ToolTip"));
			// 
			// _tree
			// 
			this._tree.AccessibleDescription = null;
			this._tree.AccessibleName = null;
			resources.ApplyResources(this._tree, "_tree");
			this._tree.BackgroundImage = null;
			this._tree.Font = null;
			this._tree.Name = "_tree";
			this._toolTip.SetToolTip(this._tree, resources.GetString("_tree.ToolTip"));
			// 
			// _pagesOver
			// 
			this._pagesOver.AccessibleDescription = null;
			this._pagesOver.AccessibleName = null;
			resources.ApplyResources(this._pagesOver, "_pagesOver");
			this._pagesOver.ForeColor = System.Drawing.Color.Red;
			this._pagesOver.Name = "_pagesOver";
			this._toolTip.SetToolTip(this._pagesOver, resources.GetString("_pagesOver.ToolTip"));
			// 
			// _pdfViewer
			// 
			this._pdfViewer.AccessibleDescription = null;
			this._pdfViewer.AccessibleName = null;
			resources.ApplyResources(this._pdfViewer, "_pdfViewer");
			this._pdfViewer.BackgroundImage = null;
			this._pdfViewer.Font = null;
			this._pdfViewer.Name = "_pdfViewer";
			this._pdfViewer.Position = ((System.Drawing.PointF)(resources.GetObject("_pdfViewer.Position")));
			this._toolTip.SetToolTip(this._pdfViewer, resources.GetString("_pdfViewer.ToolTip"));
			// 
			// nameControl
			// 
			this.nameControl.DataPropertyName = "Text";
			this.nameControl.EditEnabled = true;
			this.nameControl.IncrementalSearchEnabled = true;
			this.nameControl.LeftMargin = 3;
			this.nameControl.ParentColumn = null;
			// 
			// _openFileDialog
			// 
			this._openFileDialog.FileName = "openFileDialog1";
			resources.ApplyResources(this._openFileDialog, "_openFileDialog");
			// 
			// folderBrowserDialog1
			// 
			resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
			// 
			// nodeTextBox1
			// 
			this.nodeTextBox1.IncrementalSearchEnabled = true;
			this.nodeTextBox1.LeftMargin = 3;
			this.nodeTextBox1.ParentColumn = null;
			// 
			// nodeTextBox2
			// 
			this.nodeTextBox2.IncrementalSearchEnabled = true;
			this.nodeTextBox2.LeftMargin = 3;
			this.nodeTextBox2.ParentColumn = null;
			// 
			// _toolTip
			// 
			this._toolTip.AutomaticDelay = 5000;
			this._toolTip.AutoPopDelay = 50000;
			this._toolTip.InitialDelay = 5000;
			this._toolTip.ReshowDelay = 5000;
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			this._toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = null;
			this.panel2.AccessibleName = null;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackgroundImage = null;
			this.panel2.Font = null;
			this.panel2.Name = "panel2";
			this._toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
			// 
			// panel3
			// 
			this.panel3.AccessibleDescription = null;
			this.panel3.AccessibleName = null;
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.BackgroundImage = null;
			this.panel3.Font = null;
			this.panel3.Name = "panel3";
			this._toolTip.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
			// 
			// panelTop
			// 
			this.panelTop.AccessibleDescription = null;
			this.panelTop.AccessibleName = null;
			resources.ApplyResources(this.panelTop, "panelTop");
			this.panelTop.BackgroundImage = null;
			this.panelTop.Controls.Add(this.toolsPages);
			this.panelTop.Controls.Add(this.panelIEA);
			this.panelTop.Font = null;
			this.panelTop.Name = "panelTop";
			this._toolTip.SetToolTip(this.panelTop, resources.GetString("panelTop.ToolTip"));
			// 
			// toolsPages
			// 
			this.toolsPages.AccessibleDescription = null;
			this.toolsPages.AccessibleName = null;
			resources.ApplyResources(this.toolsPages, "toolsPages");
			this.toolsPages.BackgroundImage = null;
			this.toolsPages.Font = null;
			this.toolsPages.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolsPages.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnLinkTOC,
			this._editDestination,
			this.btnShiftUp,
			this._pageNumberShift,
			this.lblPagesCountShift,
			this.btnShiftDown,
			this.chGroupNumbering,
			this._replaceWithPageNumbers,
			this._previewSeparator,
			this.toolStripLabel6,
			this.btnPickDjvuFile,
			this.chShowPreview,
			this.btnSub,
			this._pageNumberView,
			this.lblPagesCountView,
			this.btnAdd,
			this._applyPositionSeparator,
			this._applyPosition});
			this.toolsPages.Name = "toolsPages";
			this._toolTip.SetToolTip(this.toolsPages, resources.GetString("toolsPages.ToolTip"));
			// 
			// btnLinkTOC
			// 
			this.btnLinkTOC.AccessibleDescription = null;
			this.btnLinkTOC.AccessibleName = null;
			resources.ApplyResources(this.btnLinkTOC, "btnLinkTOC");
			this.btnLinkTOC.BackgroundImage = null;
			this.btnLinkTOC.Checked = true;
			this.btnLinkTOC.CheckOnClick = true;
			this.btnLinkTOC.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btnLinkTOC.Name = "btnLinkTOC";
			this.btnLinkTOC.Click += new System.EventHandler(this.btnLinkTOC_Click);
			// 
			// _editDestination
			// 
			this._editDestination.AccessibleDescription = null;
			this._editDestination.AccessibleName = null;
			resources.ApplyResources(this._editDestination, "_editDestination");
			this._editDestination.BackgroundImage = null;
			this._editDestination.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._editDestination.Name = "_editDestination";
			this._editDestination.Click += new System.EventHandler(this._editDestination_Click);
			// 
			// btnShiftUp
			// 
			this.btnShiftUp.AccessibleDescription = null;
			this.btnShiftUp.AccessibleName = null;
			resources.ApplyResources(this.btnShiftUp, "btnShiftUp");
			this.btnShiftUp.BackgroundImage = null;
			this.btnShiftUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnShiftUp.Name = "btnShiftUp";
			this.btnShiftUp.Click += new System.EventHandler(this.btnShiftUp_Click);
			// 
			// _pageNumberShift
			// 
			this._pageNumberShift.AccessibleDescription = null;
			this._pageNumberShift.AccessibleName = null;
			resources.ApplyResources(this._pageNumberShift, "_pageNumberShift");
			this._pageNumberShift.Name = "_pageNumberShift";
			this._pageNumberShift.Tag = "$DoNotTranslate";
			this._pageNumberShift.Leave += new System.EventHandler(this.tbPageNumber_Leave);
			this._pageNumberShift.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPageNumber_KeyDown);
			// 
			// lblPagesCountShift
			// 
			this.lblPagesCountShift.AccessibleDescription = null;
			this.lblPagesCountShift.AccessibleName = null;
			resources.ApplyResources(this.lblPagesCountShift, "lblPagesCountShift");
			this.lblPagesCountShift.BackgroundImage = null;
			this.lblPagesCountShift.Name = "lblPagesCountShift";
			this.lblPagesCountShift.Tag = "$DoNotTranslate";
			// 
			// btnShiftDown
			// 
			this.btnShiftDown.AccessibleDescription = null;
			this.btnShiftDown.AccessibleName = null;
			resources.ApplyResources(this.btnShiftDown, "btnShiftDown");
			this.btnShiftDown.BackgroundImage = null;
			this.btnShiftDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnShiftDown.Name = "btnShiftDown";
			this.btnShiftDown.Click += new System.EventHandler(this.btnShiftDown_Click);
			// 
			// chGroupNumbering
			// 
			this.chGroupNumbering.AccessibleDescription = null;
			this.chGroupNumbering.AccessibleName = null;
			resources.ApplyResources(this.chGroupNumbering, "chGroupNumbering");
			this.chGroupNumbering.BackgroundImage = null;
			this.chGroupNumbering.Checked = true;
			this.chGroupNumbering.CheckOnClick = true;
			this.chGroupNumbering.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chGroupNumbering.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.chGroupNumbering.Name = "chGroupNumbering";
			this.chGroupNumbering.Click += new System.EventHandler(this.chGroupNumbering_Click);
			// 
			// _replaceWithPageNumbers
			// 
			this._replaceWithPageNumbers.AccessibleDescription = null;
			this._replaceWithPageNumbers.AccessibleName = null;
			resources.ApplyResources(this._replaceWithPageNumbers, "_replaceWithPageNumbers");
			this._replaceWithPageNumbers.BackgroundImage = null;
			this._replaceWithPageNumbers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this._replaceWithPageNumbers.Name = "_replaceWithPageNumbers";
			this._replaceWithPageNumbers.Click += new System.EventHandler(this._replaceWithPageNumbers_Click);
			// 
			// _previewSeparator
			// 
			this._previewSeparator.AccessibleDescription = null;
			this._previewSeparator.AccessibleName = null;
			resources.ApplyResources(this._previewSeparator, "_previewSeparator");
			this._previewSeparator.Name = "_previewSeparator";
			// 
			// toolStripLabel6
			// 
			this.toolStripLabel6.AccessibleDescription = null;
			this.toolStripLabel6.AccessibleName = null;
			resources.ApplyResources(this.toolStripLabel6, "toolStripLabel6");
			this.toolStripLabel6.BackgroundImage = null;
			this.toolStripLabel6.Name = "toolStripLabel6";
			// 
			// btnPickDjvuFile
			// 
			this.btnPickDjvuFile.AccessibleDescription = null;
			this.btnPickDjvuFile.AccessibleName = null;
			resources.ApplyResources(this.btnPickDjvuFile, "btnPickDjvuFile");
			this.btnPickDjvuFile.BackgroundImage = null;
			this.btnPickDjvuFile.Name = "btnPickDjvuFile";
			this.btnPickDjvuFile.Click += new System.EventHandler(this.miPickBookFile_Click);
			// 
			// chShowPreview
			// 
			this.chShowPreview.AccessibleDescription = null;
			this.chShowPreview.AccessibleName = null;
			resources.ApplyResources(this.chShowPreview, "chShowPreview");
			this.chShowPreview.BackgroundImage = null;
			this.chShowPreview.Checked = true;
			this.chShowPreview.CheckOnClick = true;
			this.chShowPreview.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chShowPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.chShowPreview.Name = "chShowPreview";
			this.chShowPreview.Click += new System.EventHandler(this.chShowPreview_Click);
			// 
			// btnSub
			// 
			this.btnSub.AccessibleDescription = null;
			this.btnSub.AccessibleName = null;
			resources.ApplyResources(this.btnSub, "btnSub");
			this.btnSub.BackgroundImage = null;
			this.btnSub.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSub.Name = "btnSub";
			this.btnSub.Click += new System.EventHandler(this.btnSub_Click);
			// 
			// _pageNumberView
			// 
			this._pageNumberView.AccessibleDescription = null;
			this._pageNumberView.AccessibleName = null;
			resources.ApplyResources(this._pageNumberView, "_pageNumberView");
			this._pageNumberView.Name = "_pageNumberView";
			this._pageNumberView.Tag = "$DoNotTranslate";
			this._pageNumberView.Leave += new System.EventHandler(this.tbPageNumberView_Leave);
			this._pageNumberView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPageNumberView_KeyDown);
			// 
			// lblPagesCountView
			// 
			this.lblPagesCountView.AccessibleDescription = null;
			this.lblPagesCountView.AccessibleName = null;
			resources.ApplyResources(this.lblPagesCountView, "lblPagesCountView");
			this.lblPagesCountView.BackgroundImage = null;
			this.lblPagesCountView.Name = "lblPagesCountView";
			this.lblPagesCountView.Tag = "$DoNotTranslate";
			// 
			// btnAdd
			// 
			this.btnAdd.AccessibleDescription = null;
			this.btnAdd.AccessibleName = null;
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.BackgroundImage = null;
			this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// _applyPositionSeparator
			// 
			this._applyPositionSeparator.AccessibleDescription = null;
			this._applyPositionSeparator.AccessibleName = null;
			resources.ApplyResources(this._applyPositionSeparator, "_applyPositionSeparator");
			this._applyPositionSeparator.Name = "_applyPositionSeparator";
			// 
			// _applyPosition
			// 
			this._applyPosition.AccessibleDescription = null;
			this._applyPosition.AccessibleName = null;
			resources.ApplyResources(this._applyPosition, "_applyPosition");
			this._applyPosition.BackgroundImage = null;
			this._applyPosition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this._applyPosition.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this._applyToX,
			this._applyToY,
			this._applyToXandY,
			this.toolStripSeparator1,
			this._applyPositionToThisAndNext,
			this._applyPositionToAll,
			this._applyPostitionToSelected});
			this._applyPosition.Name = "_applyPosition";
			// 
			// _applyToX
			// 
			this._applyToX.AccessibleDescription = null;
			this._applyToX.AccessibleName = null;
			resources.ApplyResources(this._applyToX, "_applyToX");
			this._applyToX.BackgroundImage = null;
			this._applyToX.CheckOnClick = true;
			this._applyToX.Name = "_applyToX";
			this._applyToX.ShortcutKeyDisplayString = null;
			this._applyToX.Click += new System.EventHandler(this._applyTo_Click);
			// 
			// _applyToY
			// 
			this._applyToY.AccessibleDescription = null;
			this._applyToY.AccessibleName = null;
			resources.ApplyResources(this._applyToY, "_applyToY");
			this._applyToY.BackgroundImage = null;
			this._applyToY.CheckOnClick = true;
			this._applyToY.Name = "_applyToY";
			this._applyToY.ShortcutKeyDisplayString = null;
			this._applyToY.Click += new System.EventHandler(this._applyTo_Click);
			// 
			// _applyToXandY
			// 
			this._applyToXandY.AccessibleDescription = null;
			this._applyToXandY.AccessibleName = null;
			resources.ApplyResources(this._applyToXandY, "_applyToXandY");
			this._applyToXandY.BackgroundImage = null;
			this._applyToXandY.Checked = true;
			this._applyToXandY.CheckOnClick = true;
			this._applyToXandY.CheckState = System.Windows.Forms.CheckState.Checked;
			this._applyToXandY.Name = "_applyToXandY";
			this._applyToXandY.ShortcutKeyDisplayString = null;
			this._applyToXandY.Click += new System.EventHandler(this._applyTo_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.AccessibleDescription = null;
			this.toolStripSeparator1.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// _applyPositionToThisAndNext
			// 
			this._applyPositionToThisAndNext.AccessibleDescription = null;
			this._applyPositionToThisAndNext.AccessibleName = null;
			resources.ApplyResources(this._applyPositionToThisAndNext, "_applyPositionToThisAndNext");
			this._applyPositionToThisAndNext.BackgroundImage = null;
			this._applyPositionToThisAndNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this._applyPositionToThisAndNext.Name = "_applyPositionToThisAndNext";
			this._applyPositionToThisAndNext.ShortcutKeyDisplayString = null;
			this._applyPositionToThisAndNext.Click += new System.EventHandler(this._applyPositionToThisAndNext_Click);
			// 
			// _applyPositionToAll
			// 
			this._applyPositionToAll.AccessibleDescription = null;
			this._applyPositionToAll.AccessibleName = null;
			resources.ApplyResources(this._applyPositionToAll, "_applyPositionToAll");
			this._applyPositionToAll.BackgroundImage = null;
			this._applyPositionToAll.Name = "_applyPositionToAll";
			this._applyPositionToAll.ShortcutKeyDisplayString = null;
			this._applyPositionToAll.Click += new System.EventHandler(this._applyPositionToAll_Click);
			// 
			// _applyPostitionToSelected
			// 
			this._applyPostitionToSelected.AccessibleDescription = null;
			this._applyPostitionToSelected.AccessibleName = null;
			resources.ApplyResources(this._applyPostitionToSelected, "_applyPostitionToSelected");
			this._applyPostitionToSelected.BackgroundImage = null;
			this._applyPostitionToSelected.Name = "_applyPostitionToSelected";
			this._applyPostitionToSelected.ShortcutKeyDisplayString = null;
			this._applyPostitionToSelected.Click += new System.EventHandler(this._applyPostitionToSelected_Click);
			// 
			// panelIEA
			// 
			this.panelIEA.AccessibleDescription = null;
			this.panelIEA.AccessibleName = null;
			resources.ApplyResources(this.panelIEA, "panelIEA");
			this.panelIEA.BackgroundImage = null;
			this.panelIEA.Controls.Add(this.toolsFile);
			this.panelIEA.Font = null;
			this.panelIEA.Name = "panelIEA";
			this._toolTip.SetToolTip(this.panelIEA, resources.GetString("panelIEA.ToolTip"));
			// 
			// toolsFile
			// 
			this.toolsFile.AccessibleDescription = null;
			this.toolsFile.AccessibleName = null;
			resources.ApplyResources(this.toolsFile, "toolsFile");
			this.toolsFile.BackgroundImage = null;
			this.toolsFile.Font = null;
			this.toolsFile.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolsFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miFile,
			this.miTools,
			this.toolStripLabel5});
			this.toolsFile.Name = "toolsFile";
			this._toolTip.SetToolTip(this.toolsFile, resources.GetString("toolsFile.ToolTip"));
			// 
			// miFile
			// 
			this.miFile.AccessibleDescription = null;
			this.miFile.AccessibleName = null;
			resources.ApplyResources(this.miFile, "miFile");
			this.miFile.AutoToolTip = false;
			this.miFile.BackgroundImage = null;
			this.miFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miCreate,
			this.miOpenDjvu,
			this.miImportClipboard,
			this.toolStripSeparator8,
			this.miSave,
			this.miSaveBook,
			this.miCopyToClipboard,
			this.toolStripSeparator6,
			this.txtоглавлениеToolStripMenuItem,
			this.miHtml,
			this.toolStripSeparator3,
			this.miQuit});
			this.miFile.Name = "miFile";
			// 
			// miCreate
			// 
			this.miCreate.AccessibleDescription = null;
			this.miCreate.AccessibleName = null;
			resources.ApplyResources(this.miCreate, "miCreate");
			this.miCreate.BackgroundImage = null;
			this.miCreate.Name = "miCreate";
			this.miCreate.ShortcutKeyDisplayString = null;
			this.miCreate.Click += new System.EventHandler(this.miCreate_Click);
			// 
			// miOpenDjvu
			// 
			this.miOpenDjvu.AccessibleDescription = null;
			this.miOpenDjvu.AccessibleName = null;
			resources.ApplyResources(this.miOpenDjvu, "miOpenDjvu");
			this.miOpenDjvu.BackgroundImage = null;
			this.miOpenDjvu.Name = "miOpenDjvu";
			this.miOpenDjvu.ShortcutKeyDisplayString = null;
			this.miOpenDjvu.Click += new System.EventHandler(this.miOpenBook_Click);
			// 
			// miImportClipboard
			// 
			this.miImportClipboard.AccessibleDescription = null;
			this.miImportClipboard.AccessibleName = null;
			resources.ApplyResources(this.miImportClipboard, "miImportClipboard");
			this.miImportClipboard.BackgroundImage = null;
			this.miImportClipboard.Name = "miImportClipboard";
			this.miImportClipboard.ShortcutKeyDisplayString = null;
			this.miImportClipboard.Click += new System.EventHandler(this.miImportClipboard_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.AccessibleDescription = null;
			this.toolStripSeparator8.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			// 
			// miSave
			// 
			this.miSave.AccessibleDescription = null;
			this.miSave.AccessibleName = null;
			resources.ApplyResources(this.miSave, "miSave");
			this.miSave.BackgroundImage = null;
			this.miSave.Name = "miSave";
			this.miSave.ShortcutKeyDisplayString = null;
			this.miSave.Click += new System.EventHandler(this.miSave_Click);
			// 
			// miSaveBook
			// 
			this.miSaveBook.AccessibleDescription = null;
			this.miSaveBook.AccessibleName = null;
			resources.ApplyResources(this.miSaveBook, "miSaveBook");
			this.miSaveBook.BackgroundImage = null;
			this.miSaveBook.Name = "miSaveBook";
			this.miSaveBook.ShortcutKeyDisplayString = null;
			this.miSaveBook.Click += new System.EventHandler(this.miSaveBook_Click);
			// 
			// miCopyToClipboard
			// 
			this.miCopyToClipboard.AccessibleDescription = null;
			this.miCopyToClipboard.AccessibleName = null;
			resources.ApplyResources(this.miCopyToClipboard, "miCopyToClipboard");
			this.miCopyToClipboard.BackgroundImage = null;
			this.miCopyToClipboard.Name = "miCopyToClipboard";
			this.miCopyToClipboard.ShortcutKeyDisplayString = null;
			this.miCopyToClipboard.Click += new System.EventHandler(this.miCopyToClipboard_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.AccessibleDescription = null;
			this.toolStripSeparator6.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			// 
			// txtоглавлениеToolStripMenuItem
			// 
			this.txtоглавлениеToolStripMenuItem.AccessibleDescription = null;
			this.txtоглавлениеToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.txtоглавлениеToolStripMenuItem, "txtоглавлениеToolStripMenuItem");
			this.txtоглавлениеToolStripMenuItem.BackgroundImage = null;
			this.txtоглавлениеToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miOpenTxt,
			this.miSaveTxt});
			this.txtоглавлениеToolStripMenuItem.Name = "txtоглавлениеToolStripMenuItem";
			this.txtоглавлениеToolStripMenuItem.ShortcutKeyDisplayString = null;
			// 
			// miOpenTxt
			// 
			this.miOpenTxt.AccessibleDescription = null;
			this.miOpenTxt.AccessibleName = null;
			resources.ApplyResources(this.miOpenTxt, "miOpenTxt");
			this.miOpenTxt.BackgroundImage = null;
			this.miOpenTxt.Name = "miOpenTxt";
			this.miOpenTxt.ShortcutKeyDisplayString = null;
			this.miOpenTxt.Click += new System.EventHandler(this.miOpenTxt_Click);
			// 
			// miSaveTxt
			// 
			this.miSaveTxt.AccessibleDescription = null;
			this.miSaveTxt.AccessibleName = null;
			resources.ApplyResources(this.miSaveTxt, "miSaveTxt");
			this.miSaveTxt.BackgroundImage = null;
			this.miSaveTxt.Name = "miSaveTxt";
			this.miSaveTxt.ShortcutKeyDisplayString = null;
			this.miSaveTxt.Click += new System.EventHandler(this.miSaveTxt_Click);
			// 
			// miHtml
			// 
			this.miHtml.AccessibleDescription = null;
			this.miHtml.AccessibleName = null;
			resources.ApplyResources(this.miHtml, "miHtml");
			this.miHtml.BackgroundImage = null;
			this.miHtml.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miOpenHtml,
			this.miSaveHtml});
			this.miHtml.Name = "miHtml";
			this.miHtml.ShortcutKeyDisplayString = null;
			// 
			// miOpenHtml
			// 
			this.miOpenHtml.AccessibleDescription = null;
			this.miOpenHtml.AccessibleName = null;
			resources.ApplyResources(this.miOpenHtml, "miOpenHtml");
			this.miOpenHtml.BackgroundImage = null;
			this.miOpenHtml.Name = "miOpenHtml";
			this.miOpenHtml.ShortcutKeyDisplayString = null;
			this.miOpenHtml.Click += new System.EventHandler(this.miOpenHtml_Click);
			// 
			// miSaveHtml
			// 
			this.miSaveHtml.AccessibleDescription = null;
			this.miSaveHtml.AccessibleName = null;
			resources.ApplyResources(this.miSaveHtml, "miSaveHtml");
			this.miSaveHtml.BackgroundImage = null;
			this.miSaveHtml.Name = "miSaveHtml";
			this.miSaveHtml.ShortcutKeyDisplayString = null;
			this.miSaveHtml.Click += new System.EventHandler(this.miSaveHtml_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.AccessibleDescription = null;
			this.toolStripSeparator3.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// miQuit
			// 
			this.miQuit.AccessibleDescription = null;
			this.miQuit.AccessibleName = null;
			resources.ApplyResources(this.miQuit, "miQuit");
			this.miQuit.BackgroundImage = null;
			this.miQuit.Name = "miQuit";
			this.miQuit.ShortcutKeyDisplayString = null;
			this.miQuit.Click += new System.EventHandler(this.miQuit_Click);
			// 
			// miTools
			// 
			this.miTools.AccessibleDescription = null;
			this.miTools.AccessibleName = null;
			resources.ApplyResources(this.miTools, "miTools");
			this.miTools.AutoToolTip = false;
			this.miTools.BackgroundImage = null;
			this.miTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.miTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miLanguage,
			this.toolStripSeparator4,
			this.miAbout,
			this.userManualMenuItem,
			this.wikiMenuItem});
			this.miTools.Name = "miTools";
			this.miTools.Click += new System.EventHandler(this.btnTools_Click);
			// 
			// miLanguage
			// 
			this.miLanguage.AccessibleDescription = null;
			this.miLanguage.AccessibleName = null;
			resources.ApplyResources(this.miLanguage, "miLanguage");
			this.miLanguage.BackgroundImage = null;
			this.miLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miRussian,
			this.miEnglish});
			this.miLanguage.Name = "miLanguage";
			this.miLanguage.ShortcutKeyDisplayString = null;
			// 
			// miRussian
			// 
			this.miRussian.AccessibleDescription = null;
			this.miRussian.AccessibleName = null;
			resources.ApplyResources(this.miRussian, "miRussian");
			this.miRussian.BackgroundImage = null;
			this.miRussian.Checked = true;
			this.miRussian.CheckState = System.Windows.Forms.CheckState.Checked;
			this.miRussian.Name = "miRussian";
			this.miRussian.ShortcutKeyDisplayString = null;
			this.miRussian.Click += new System.EventHandler(this.miRussian_Click);
			// 
			// miEnglish
			// 
			this.miEnglish.AccessibleDescription = null;
			this.miEnglish.AccessibleName = null;
			resources.ApplyResources(this.miEnglish, "miEnglish");
			this.miEnglish.BackgroundImage = null;
			this.miEnglish.Name = "miEnglish";
			this.miEnglish.ShortcutKeyDisplayString = null;
			this.miEnglish.Click += new System.EventHandler(this.miEnglish_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.AccessibleDescription = null;
			this.toolStripSeparator4.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// 
			// miAbout
			// 
			this.miAbout.AccessibleDescription = null;
			this.miAbout.AccessibleName = null;
			resources.ApplyResources(this.miAbout, "miAbout");
			this.miAbout.BackgroundImage = null;
			this.miAbout.Name = "miAbout";
			this.miAbout.ShortcutKeyDisplayString = null;
			this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
			// 
			// userManualMenuItem
			// 
			this.userManualMenuItem.AccessibleDescription = null;
			this.userManualMenuItem.AccessibleName = null;
			resources.ApplyResources(this.userManualMenuItem, "userManualMenuItem");
			this.userManualMenuItem.BackgroundImage = null;
			this.userManualMenuItem.Name = "userManualMenuItem";
			this.userManualMenuItem.ShortcutKeyDisplayString = null;
			this.userManualMenuItem.Click += new System.EventHandler(this.userManualMenuItem_Click);
			// 
			// wikiMenuItem
			// 
			this.wikiMenuItem.AccessibleDescription = null;
			this.wikiMenuItem.AccessibleName = null;
			resources.ApplyResources(this.wikiMenuItem, "wikiMenuItem");
			this.wikiMenuItem.BackgroundImage = null;
			this.wikiMenuItem.Name = "wikiMenuItem";
			this.wikiMenuItem.ShortcutKeyDisplayString = null;
			this.wikiMenuItem.Click += new System.EventHandler(this.wikiMenuItem_Click);
			// 
			// toolStripLabel5
			// 
			this.toolStripLabel5.AccessibleDescription = null;
			this.toolStripLabel5.AccessibleName = null;
			resources.ApplyResources(this.toolStripLabel5, "toolStripLabel5");
			this.toolStripLabel5.BackgroundImage = null;
			this.toolStripLabel5.Name = "toolStripLabel5";
			// 
			// saveFileDialog1
			// 
			resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
			this.saveFileDialog1.OverwritePrompt = false;
			// 
			// _shiftUpButtonIcons
			// 
			this._shiftUpButtonIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_shiftUpButtonIcons.ImageStream")));
			this._shiftUpButtonIcons.TransparentColor = System.Drawing.Color.Transparent;
			this._shiftUpButtonIcons.Images.SetKeyName(0, "Up1+15 brown.png");
			this._shiftUpButtonIcons.Images.SetKeyName(1, "Up1+15 brown plus.png");
			// 
			// _shiftDownButtonIcons
			// 
			this._shiftDownButtonIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_shiftDownButtonIcons.ImageStream")));
			this._shiftDownButtonIcons.TransparentColor = System.Drawing.Color.Transparent;
			this._shiftDownButtonIcons.Images.SetKeyName(0, "DownColor+15.png");
			this._shiftDownButtonIcons.Images.SetKeyName(1, "DownColor+15 plus.png");
			// 
			// MainForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.container);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelTop);
			this.Font = null;
			this.Name = "MainForm";
			this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.mainForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
			this.container.Panel1.ResumeLayout(false);
			this.container.Panel2.ResumeLayout(false);
			this.container.Panel2.PerformLayout();
			this.container.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.toolsPages.ResumeLayout(false);
			this.toolsPages.PerformLayout();
			this.panelIEA.ResumeLayout(false);
			this.toolsFile.ResumeLayout(false);
			this.toolsFile.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
			this.ResumeLayout(false);
		}

        private BindingSource bindingSource1;
        private BindingSource bindingSource2;
#if CAMINOVA
        private AxDJVUCONTROLLib.AxDjVuCtl _djvuViewer;
#else
        private DjvuTiffViewer.DjvuViewer _djvuViewer;
#endif
		private OpenFileDialog _openFileDialog;
		private FolderBrowserDialog folderBrowserDialog1;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox1;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox2;
		private Aga.Controls.Tree.NodeControls.NodeTextBox nameControl;
		private ToolTip _toolTip;
		private SaveFileDialog saveFileDialog1;
		private SplitContainer container;
		private Label _pagesOver;
		private LocationViewer _pdfViewer;
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;
		private Panel panelTop;
		private ToolStrip toolsPages;
		private ToolStripButton btnSub;
		private ToolStripTextBox _pageNumberShift;
		private ToolStripLabel lblPagesCountShift;
		private ToolStripButton btnAdd;
		private ToolStripButton btnLinkTOC;
		private ToolStripSeparator _applyPositionSeparator;
		private Panel panelIEA;
		private ToolStrip toolsFile;
		private ToolStripDropDownButton miFile;
		private ToolStripDropDownButton miTools;
		private ToolStripMenuItem miLanguage;
		private ToolStripLabel toolStripLabel5;
		private ToolStripLabel toolStripLabel6;
		private ToolStripButton btnPickDjvuFile;
		private ToolStripButton chGroupNumbering;
		private ToolStripMenuItem miCreate;
		private ToolStripMenuItem miSave;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem miQuit;
		private ToolStripMenuItem miRussian;
		private ToolStripMenuItem miEnglish;
		private ToolStripMenuItem miOpenDjvu;
		private ToolStripMenuItem miSaveBook;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem miHtml;
		private ToolStripMenuItem miOpenHtml;
		private ToolStripMenuItem miSaveHtml;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripButton btnShiftUp;
		private ToolStripButton btnShiftDown;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton chShowPreview;
		private ToolStripMenuItem miAbout;
		private ToolStripMenuItem txtоглавлениеToolStripMenuItem;
		private ToolStripMenuItem miOpenTxt;
		private ToolStripMenuItem miSaveTxt;
		private ToolStripMenuItem miImportClipboard;
		private ToolStripMenuItem miCopyToClipboard;
		private TreeControl.Tree _tree;
		private TextControl.Text _text;
		private ToolStripSeparator _previewSeparator;
		private ToolStripDropDownButton _applyPosition;
		private ToolStripMenuItem _applyPositionToThisAndNext;
		private ToolStripMenuItem _applyPositionToAll;
		private ToolStripMenuItem _applyPostitionToSelected;
		private ToolStripMenuItem _applyToX;
		private ToolStripMenuItem _applyToY;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem _applyToXandY;
		private ToolStripMenuItem userManualMenuItem;
		private ToolStripMenuItem wikiMenuItem;
		private ToolStripTextBox _pageNumberView;
		private ToolStripLabel lblPagesCountView;
		private ToolStripButton _editDestination;
		private ImageList _shiftUpButtonIcons;
		private ImageList _shiftDownButtonIcons;
		private ToolStripButton _replaceWithPageNumbers;
        #region Main form

		private string _version = DeleteUnnecessaryZeroes(
			System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

		internal static string DeleteUnnecessaryZeroes(string version)
		{
			string res = version;
			while (res.EndsWith(".0"))
			{
				res = res.Substring(0, res.Length - 2); 
			}
			return res;
		}

		public MainForm(string[] args)
		{
			InitializeComponent();
			InitializeDjvuViewer();
			_djvuPageNames = new List<DjvuPageName>();
            _locale = new Locale();
            _resources = new ComponentResourceManager(GetType());
            _state = States.NotLoaded;
			_viewStatus = ViewStatus.None;
            LocRMSingleton.Instance.Init(new ResourceManager(
				"PdfDjvuBookmarker.LocalStrings.LocalStrings", typeof(MainForm).Assembly));
			_frmAbout = new About();
			_frmAbout.Owner = this;
			_frmAbout.ShowInTaskbar = false;
			_frmDenoise = new Denoise();
			_frmDenoise.Owner = this;
			_frmEncodingSelector = new EncodingSelector();
			_frmEncodingSelector.Owner = this;
			_frmDestinationEditor = new DestinationEditorForm();
			_oldPage = "1";
			if (!Directory.Exists(ConsoleRoutines.GetAppDataDir()))
			{
				Directory.CreateDirectory(ConsoleRoutines.GetAppDataDir());
			}
			SetIeaWidth();
			_text.OnNavigatePage(NavigatePage);
			_text.OnDenoiseOutline(DenoiseOutline);
			_tree.OnUpdatePicture(UpdatePicture);
			_tree.OnExternalKeyUpAction(TreeKeyUp);
			_tree.OnExternalKeyDownAction(TreeKeyDown);
			_tree.CreateStructure();
			_tree.Structure.StructureChanged += UpdateComponents;
			_tree.Structure.PageNumberChanged += UpdatePageNumber;
			_tree.PageNumberChanged += UpdatePageNumber;
			_tree.OnEditDestination(EditDestination);
			_pdfViewer.OnUpdateLocation(UpdateLocation);
			_commandLineArguments = args;
        }

		private void InitializeDjvuViewer()
		{
#if CAMINOVA
			_djvuViewer = new AxDJVUCONTROLLib.AxDjVuCtl();
			_djvuViewer.PageChange += _djvuViewer_PageChange;
#else
			_djvuViewer = new DjvuTiffViewer.DjvuViewer();
#endif
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			container.Panel2.SuspendLayout();
			container.SuspendLayout();
			container.Panel2.Controls.Add(this._djvuViewer);
			this._djvuViewer.AccessibleDescription = null;
			this._djvuViewer.AccessibleName = null;
			this._djvuViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			resources.ApplyResources(this._djvuViewer, "_djvuViewer");
			this._djvuViewer.BackgroundImage = null;
			this._djvuViewer.Font = null;
			this._djvuViewer.Name = "_djvuViewer";
			this._toolTip.SetToolTip(this._djvuViewer, resources.GetString("_djvuViewer.ToolTip"));
			container.Panel2.ResumeLayout(false);
			container.Panel2.PerformLayout();
			container.ResumeLayout(false);
		}

		private void UpdatePageNumber()
		{
			if (_navigateMode == NavigateMode.Shift)
			{
				MyNode selectedNode = _tree.Structure.GetSelectedNode();
				if (selectedNode != null)
				{
					ShowNodeDestination(selectedNode);
				}
			}
		}

		private void ShowNodeDestination(MyNode selectedNode)
		{
			_selectedNode = selectedNode;
			if (IsCurrentDestinationLocal())
			{
				SetPageNumber((_selectedNode.Destination as Page).PageNumber.ToString());
			}
			else
			{
				_pageNumberShift.Text = selectedNode.Destination.ToString();
				_pageNumberShift.ToolTipText = selectedNode.Destination.ToString();
			}
			UpdateNavigation();
		}

		private void UpdatePicture(BookClass bookClass)
		{
			if (btnLinkTOC.Checked && bookClass == _bookClass)
			{
				ShowPicture();
			}
		}

		/// <summary>
		/// Splits title rows into node contents
		/// </summary>
		private List<NodeContent> FillNodesContent(string[] lines)
		{
			// lines -- array, in which each element contains one title row
			List<NodeContent> nodeContentList = new List<NodeContent>();
			foreach (string currentRow in lines)
			{
				string row = currentRow.TrimEnd(' ');
				if (row == "")
				{
					continue;
				}
				string[] parts = row.Split('\t');
				if (parts.Length > 0)
				{
					bool hasDestination = true;
					IDestination destination =
						DestinationCreator.CreateDestination(parts[parts.Length - 1]);
					if (destination is Undefined)
					{
						hasDestination = false;
					}
					if (hasDestination)
					{
						if (parts.Length > 1)
						{
							nodeContentList.Add(new NodeContent(row.Substring(
								0, row.Length - parts[parts.Length - 1].Length), destination));
						}
						else
						{
							nodeContentList.Add(new NodeContent(row, destination));
						}
					}
					else
					{
						nodeContentList.Add(TryGetNodeContentByFinishingLetters(row));
					}
				}
				else
				{
					nodeContentList.Add(TryGetNodeContentByFinishingLetters(row));
				}
			}
			return nodeContentList;
		}

		private static NodeContent TryGetNodeContentByFinishingLetters(string row)
		{
			string pageNumberStr = TextControl.TextEditor.GetPageNumber(row);
			if (pageNumberStr.Length > 0)
			{
				return new NodeContent(row.Substring(0, row.Length - pageNumberStr.Length),
					new Page(Convert.ToInt32(pageNumberStr)));
			}
			else
			{
				return new NodeContent(row, new Undefined());
			}
		}

		/// <summary>
		/// Denoises outline
		/// </summary>
		private void DenoiseOutline()
		{
			List<NodeContent> nodeContentList =
				FillNodesContent(_text.Editor.Lines);
			DialogResult dialogResult = DialogResult.OK;
			bool hasStartedWithTab = false;
			List<NoiseCharInfo> noiseInfo = FindNoise(nodeContentList, out hasStartedWithTab);
			List<char> noiseList = new List<char>();
			if (noiseInfo.Count > 0)
			{
				_frmDenoise.FillList(noiseInfo, nodeContentList);
				//We need to set ShowDialog inTaskbar false, because
				//otherwise a deleted form appears in the taskbar
				//And I don't know a way to change it in runtime.
				if (this.Visible)
				{
					_frmDenoise.ShowInTaskbar = false;
				}
				dialogResult = _frmDenoise.ShowDialog();
				if (dialogResult == DialogResult.OK)
				{
					noiseList = _frmDenoise.GetNoiseList();
				}
			}
			else
			{
				dialogResult = DialogResult.OK;
			}
			noiseList.Add(' ');
			if (dialogResult == DialogResult.OK)
			{
				bool useTabForStruct = false;
				if (hasStartedWithTab)
				{
					if (MessageBox.Show(LocRMSingleton.Instance.GetString(
						"UseTabsForStructureFirstLine") +
						Environment.NewLine +
						LocRMSingleton.Instance.GetString(
						"UseTabsForStructureSecondLine"),
						LocRMSingleton.Instance.GetString("UseTabsHeader"),
						MessageBoxButtons.YesNo) == DialogResult.Yes)
						useTabForStruct = true;
				}
				_tree.ClearModelNodes();
				Txt.FillTree(nodeContentList, _tree.Model, useTabForStruct, noiseList);
				if (_viewStatus == ViewStatus.TextBook)
				{
					_viewStatus = ViewStatus.TreeBook;
					_tree.Structure.Changed = true;
				}
				else
				{
					_viewStatus = ViewStatus.Tree;
				}
				btnLinkTOC.Checked = true;
				// selection of the first node
				_tree.SelectFirstNode();
			}
			UpdateComponents();
			ShowPicture();
		}

		private void ShowAndActivate()
		{
			base.Show();
			Activate();
		}

		private void mainForm_Load(System.Object sender, System.EventArgs e)
		{
			ConsoleRoutines.CreateTempDir();
			_pdfViewer.Init();
			WindowState = FormWindowState.Maximized;
			container.SplitterDistance = 2 * container.Width / 4;
			UpdateComponents();
			_frmImport = new Import(this, _locale, IsAdobe(), IsCaminova());
			if (_commandLineArguments.Length == 1 &&
				File.Exists(_commandLineArguments[0]))
			{
				string fileName = _commandLineArguments[0];
				string extension = Path.GetExtension(fileName);
				if (extension == ".html" || extension == ".htm")
				{
					OpenHtmlFile(fileName);
					return;
				}
				else if (extension == ".txt")
				{
					OpenTxtFile(fileName);
					return;
				}
				else if (extension == ".djv" ||	extension == ".djvu" ||
					 extension == ".pdf")
				{
					OpenBook(fileName);
					return;
				}
			}
			_frmImport.ShowDialog();
			// Mono leaves the owner disabled when a modal dialog ends by Hide, as Import does.
			Enabled = true;
			ShowAndActivate();
			UpdateLocale();
			
			switch (_frmImport.Choice)
			{
				// Closed after Load: a maximized form closed inside its Load cannot be shown on Mono.
				case ImportChoice.NoChoice: BeginInvoke(new MethodInvoker(Close)); return;
				case ImportChoice.New: CreateNew(); break;
				case ImportChoice.Clipboard: ImportClipboard(); break;
				case ImportChoice.Html: OpenHtml(); break;
				case ImportChoice.Txt: OpenTxt(); break;
				case ImportChoice.Book: OpenBook(); break;
			}
			Focus();
			if (_state != States.NotSavedAfterText)
			{
				_state = States.NotSaved;
			}
		}

		private bool IsCaminova()
		{
#if CAMINOVA
			return true;
#else
			return false;
#endif
		}

		private bool IsAdobe()
		{
			return _pdfViewer.IsAdobe();
		}

		/// <summary>
		/// Sets main form according to current localization.
		/// </summary>
        private void UpdateLocale()
        {
				miEnglish.Checked = (_locale.Language == Languages.English);
				miRussian.Checked = (_locale.Language == Languages.Russian);
				Translate();
				_frmAbout.Translate(_locale);
				_frmDenoise.Translate(_locale);
				_frmEncodingSelector.Translate(_locale);
				_frmDestinationEditor.Translate(_locale);
				_tree.Translate(_locale);
				_text.Translate(_locale);
				Refresh();
				SetIeaWidth();
		}

		public void SetIeaWidth()
		{
			panelIEA.Width = 500;
			panelIEA.Width = 45 + miFile.ContentRectangle.Width +
				miTools.ContentRectangle.Width;
		}

		public void Translate()
		{
			_locale.TranslateForm(this, _toolTip);
			_locale.TranslateForm(_tree, _toolTip);
			_locale.TranslateForm(_text, _toolTip);
			_locale.TranslateForm(_pdfViewer, _toolTip);
			SetIeaWidth();
		}

		private bool IsSaveDialogCanceled(bool withQuitSaveQueryEnd)
		{
			bool canceled = false;
			string question = LocRMSingleton.Instance.GetString("QuitSaveQuery") +
				Environment.NewLine + _fileName;
			if (withQuitSaveQueryEnd)
			{
				question += Environment.NewLine +
					LocRMSingleton.Instance.GetString("QuitSaveQueryEnd");
			}
			DialogResult res = MessageBox.Show(question,
				LocRMSingleton.Instance.GetString("QuitHeader"),
				MessageBoxButtons.YesNoCancel);
			if (res == DialogResult.Cancel)
			{
				canceled = true;
			}
			else if (res == DialogResult.Yes)
			{
				canceled = !SaveBook();
			}
			return canceled;
		}


		private void mainForm_FormClosing(System.Object sender,
			System.Windows.Forms.FormClosingEventArgs e)
		{
			if (miSave.Enabled == true)
			{
				e.Cancel = IsSaveDialogCanceled(true);
			}
			else if (MessageBox.Show(LocRMSingleton.Instance.GetString("QuitQuery"),
				LocRMSingleton.Instance.GetString("QuitHeader"),
				MessageBoxButtons.YesNo) == DialogResult.No)
			{
				e.Cancel = true;
			}
			
			if (!e.Cancel)
			{
				ConsoleRoutines.ClearAllTiff();
				ConsoleRoutines.DeleteTempDir();
			}
		}

		/// <summary>
		/// Sets current localization to Russian.
		/// </summary>
		private void miRussian_Click(object sender, EventArgs e)
		{
			if (!miRussian.Checked)
			{
				_locale.Invert();			
				UpdateLocale();
			}
		}

		/// <summary>
		/// Sets current localization to English.
		/// </summary>
		private void miEnglish_Click(object sender, EventArgs e)
		{
			if (!miEnglish.Checked)
			{
				_locale.Invert();
				UpdateLocale();
			}
		}

		private void btnSub_Click(object sender, EventArgs e)
		{
			Sub();
		}

		private void Sub()
		{
			TryAddPage(-1);
			ShowPicture();
		}

		private void TreeKeyUp(KeyEventArgs e)
		{
			if (_bookClass == BookClass.Pdf)
			{
				_pdfViewer.SetModifiers(e.Control, e.Shift);
			}
		}

		private bool TreeKeyDown(KeyEventArgs e)
		{
			bool res = e.Handled;
			if (_bookClass == BookClass.Pdf)
			{
				_pdfViewer.SetModifiers(e.Control, e.Shift);
				switch (e.KeyCode)
				{
					case Keys.Escape:
						if (_pdfViewer.IsEditing())
						{
							_pdfViewer.CancelEditPosition();
						}
						break;
					case Keys.Enter:
						if (_pdfViewer.IsEditing())
						{
							_pdfViewer.FinishEdit();
							_pdfViewer.UpdatePosition();
						}
						else
						{
							_pdfViewer.StartEdit(LocationViewer.MoveMode.Vertical);
						}
						break;
					case Keys.Down:
						res |= _pdfViewer.MoveDown();
						break;
					case Keys.Up:
						res |= _pdfViewer.MoveUp();
						break;
				}
			}
			return res | NavigatePage(e);
		}

		private bool NavigatePage(KeyEventArgs e)
		{
			bool res = e.Handled;
			if (!res && e.Control)
			{
				switch (e.KeyCode)
				{
					case Keys.PageUp:
						if (btnLinkTOC.Checked)
						{
							ShiftUp();
						}
						else
						{
							Sub();
						}
						res = true;
						break;
					case Keys.PageDown:
						if (btnLinkTOC.Checked)
						{
							ShiftDown();
						}
						else
						{
							Add();
						}
						res = true;
						break;
				}
			}
			return res;
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			Add();
		}

		private void Add()
		{
			TryAddPage(1);
			ShowPicture();
		}

		private void btnShiftUp_Click(object sender, EventArgs e)
		{
			ShiftUp();
		}

		private void ShiftUp()
		{
			_tree.Structure.ShiftDelta(-1, chGroupNumbering.Checked);
			ShowPicture();
		}

		private void btnShiftDown_Click(object sender, EventArgs e)
		{
			ShiftDown();
		}

		private void ShiftDown()
		{
			_tree.Structure.ShiftDelta(1, chGroupNumbering.Checked);
			ShowPicture();
		}

		private void miAbout_Click(object sender, EventArgs e)
		{
			_frmAbout.ShowDialog();
		}

		private void splitContainer1_SplitterMoved(object sender,
			SplitterEventArgs e)
		{
			_shouldPictureUpdate = true;
			ShowPicture();
		}

		private void btnLinkTOC_Click(object sender, EventArgs e)
		{
			UpdateNavigation();
			ShowPicture();
		}

		private void btnPreview_Click(object sender, EventArgs e)
		{
			ShowPicture();
		}

		private void tbPageNumber_Leave(object sender, EventArgs e)
		{
			TrySetNewPageNumberShift(_pageNumberShift.Text);
		}

		private void tbPageNumber_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				TrySetNewPageNumberShift(_pageNumberShift.Text);
			}
		}

		private void TryAddPage(int delta)
		{
			int queriedPage = Convert.ToInt32(_pageNumberView.Text) + delta;
			if (IsCorrectPageNumber(queriedPage))
			{
				SetPageNumber(queriedPage.ToString());
			}
		}

		/// <summary>
		/// Sets page label to queriedPage.
		/// </summary>
		/// <param name="queriedPage">Page(String representation).</param>
		private void SetPageNumber(string queriedPage)
		{
			_pageNumberShift.Text = queriedPage;
			_pageNumberShift.ToolTipText = queriedPage;
			_pageNumberView.Text = queriedPage;
		}

		/// <summary>
		/// Checks,if queriedPage is between 1 and maximum, if the
		/// bookStatus is correspondingly set.
		/// </summary>
		/// <param name="queriedPage"> Checked page.</param>
		private bool IsCorrectPageNumber(int queriedPage)
		{
			bool correct = false;
			if (IsBookStatus())
			{
				if (queriedPage >= 1 && queriedPage <= _pagesCount)
				{
					correct = true;
				}
			}
			else if (queriedPage >= 1)
			{
				correct = true;
			}
			return correct;
		}

		private void TrySetNewPageNumberShift(string queriedPageStr)
		{
			if (IsCurrentDestinationLocal() &&
			    Templates.IsDigital(queriedPageStr) &&
				IsCorrectPageNumber(Convert.ToInt32(queriedPageStr)))
			{
				SetPageNumber(queriedPageStr);
				if (_navigateMode == NavigateMode.Shift)
				{
					_tree.Structure.ShiftTo(GetPageNumber(), chGroupNumbering.Checked);
				}
				ShowPicture();
			}
			else if (queriedPageStr.StartsWith("#") &&
				_bookClass == BookClass.Djvu &&
				_djvuPageNames.Find(d => d.Name == queriedPageStr) == null)
			{
					// This page name is not found
					SetPageNumber(_oldPage);
			}
			else
			{
				IDestination destination = DestinationCreator.CreateDestination(queriedPageStr);
				if (destination != null)
				{
					_tree.Structure.SetDestination(destination);
				}
				else
				{
					SetPageNumber(_oldPage);
				}
			}
		}

		/// <summary>
		/// Updates menu, panels, caption and navigation elements.
		/// </summary>
		private void UpdateComponents()
		{
			UpdateMenu();
			UpdatePanels();
			UpdateFormCaption();
			UpdateNavigation();
		}

		/// <summary>
		/// Sets navigation mode depending on view status, link and preview buttons.
		/// </summary>
		private void SetNavigateMode()
		{
			switch (_viewStatus)
			{
				case ViewStatus.TextBook:
					_navigateMode = chShowPreview.Checked ? NavigateMode.View : NavigateMode.None;
					break;
				case ViewStatus.Tree:
					_navigateMode = NavigateMode.Shift;
					break;
				case ViewStatus.TreeBook:
					if (btnLinkTOC.Checked)
					{
						_navigateMode = NavigateMode.Shift;
					}
					else if (chShowPreview.Checked)
					{
						_navigateMode = NavigateMode.View;
					}
					else
					{
						_navigateMode = NavigateMode.None;
					}
					break;
				default:
					_navigateMode = NavigateMode.None;
					break;
			}
		}

		/// <summary>
		/// Updates navigation elements depending on set bookstatus,
		/// picture visibility.
		/// </summary>
		private void UpdateNavigation()
		{
			btnLinkTOC.Visible = (_viewStatus == ViewStatus.TreeBook);
			if (!btnLinkTOC.Visible)
			{
				btnLinkTOC.Checked = false;
			}
			if (_viewStatus == ViewStatus.Tree)
			{
				btnLinkTOC.Checked = true;
			}
			SetNavigateMode();
			bool viewElementsVisible =
				(_navigateMode == NavigateMode.View &&
				((!IsCaminova() &&
				_bookClass == BookClass.Djvu) ||
				(!IsAdobe() &&
				_bookClass == BookClass.Pdf)));
			_pageNumberView.Visible = viewElementsVisible;
			lblPagesCountView.Visible = viewElementsVisible;
			btnSub.Visible = viewElementsVisible;
			btnAdd.Visible = viewElementsVisible;
			chShowPreview.Visible = IsBookStatus();
			bool localFile = IsCurrentDestinationLocal();
			_applyPosition.Visible = (_viewStatus == ViewStatus.TreeBook &&
				_bookClass == BookClass.Pdf && localFile);
			_applyPositionSeparator.Visible = _applyPosition.Visible;
			_previewSeparator.Visible = IsTreeStatus();
			_tree.SetHideXYLocation(IsBookStatus() && _bookClass == BookClass.Djvu);
			_pageNumberShift.Width = localFile ? 40 : 220;
			Padding currentMargin = _pageNumberShift.Margin;
			currentMargin.Left = localFile ? 1 : 4;
			_pageNumberShift.Margin = currentMargin;
			_pageNumberShift.Visible = (_navigateMode == NavigateMode.Shift);
			_editDestination.Visible = (_navigateMode == NavigateMode.Shift);
			_replaceWithPageNumbers.Visible = (_navigateMode == NavigateMode.Shift &&
				_bookClass == BookClass.Djvu && _tree.Structure.HasNamedDestinations());
			lblPagesCountShift.Visible = (_navigateMode == NavigateMode.Shift && IsBookStatus() && localFile);
			btnShiftUp.Visible = (_navigateMode == NavigateMode.Shift && localFile);
			btnShiftDown.Visible = (_navigateMode == NavigateMode.Shift && localFile);
			int imageIndex = chGroupNumbering.Checked ? 1 : 0;
			btnShiftUp.Image = _shiftUpButtonIcons.Images[imageIndex];
			btnShiftDown.Image = _shiftDownButtonIcons.Images[imageIndex];
			chGroupNumbering.Visible = (_navigateMode == NavigateMode.Shift && localFile);
		}

		/// <summary>
		/// Modifies Main form caption, when navigation mode was changed.
		/// </summary>
		private void UpdateFormCaption()
		{
			Text = "";
			if (IsBookStatus())
			{
				if (miSave.Enabled == true)
				{
					Text += "* ";
				}
				Text += Path.GetFileName(_fileName) +
				  " - ";
			}
			Text += "Pdf & Djvu Bookmarker " + _version;
		}

		/// <summary>
		/// Updates menu elements depending on set bookStatus.
		/// </summary>
		private void UpdateMenu()
		{
			miSave.Enabled = (_viewStatus == ViewStatus.TreeBook) && _tree.Structure.Changed;
			miSaveHtml.Enabled = IsTreeStatus();
			miSaveBook.Enabled = IsTreeStatus();
			UpdateMenuToolTips();
		}

		/// <summary>
		/// Sets menu elements tooltips, checking if
		/// menu elements are enabled.
		/// </summary>
		private void UpdateMenuToolTips()
		{
			if (miSaveBook.Enabled)
			{
				miSaveBook.ToolTipText = "";
			}
			else
			{
				miSaveBook.ToolTipText = LocRMSingleton.Instance.GetString("RecheckToEnable");
			}
			if (miSave.Enabled == true)
			{
				miSave.ToolTipText = "";
			}
			else
			{
				if (_viewStatus == ViewStatus.Text)
				{
					miSave.ToolTipText = LocRMSingleton.Instance.GetString("RecheckToEnable");
				}
				else
				{
					miSave.ToolTipText = LocRMSingleton.Instance.GetString("SelectToEnable");
				}
			}
		}

		/// <summary>
		/// Updates visibility of panels depending on set bookStatus.
		/// </summary>
		private void UpdatePanels()
		{
			toolsPages.Visible = (_viewStatus != ViewStatus.None);
			container.Visible = (_viewStatus != ViewStatus.None);
			switch (_viewStatus)
			{
				case ViewStatus.None:
				{
					_text.Hide();
					_tree.Hide();
					break;
				}
				case ViewStatus.Text:
				case ViewStatus.TextBook:
				{
					_text.Show();
					_tree.Hide();
					break;
				}
				case ViewStatus.Tree:
				case ViewStatus.TreeBook:
				{
					_text.Hide();
					_tree.Show();
					_tree.Focus();
					break;
				}
			}
			if (IsBookStatus())
			{
				container.Panel2.Show();
			}
			else
			{
				container.Panel2.Hide();
			}
		}

		private bool IsBookStatus()
		{
			return (_viewStatus == ViewStatus.TextBook ||
				_viewStatus == ViewStatus.TreeBook);
		}

		private bool IsTreeStatus()
		{
			return (_viewStatus == ViewStatus.Tree ||
				_viewStatus == ViewStatus.TreeBook);
		}

		/// <summary>
		/// Finds noise chars in title lines
		/// </summary>
		private List<NoiseCharInfo>
		FindNoise(List<NodeContent> nodeContentList, out bool hasStartedWithTab)
		{
			bool startsWithTab = false;
			List<NoiseCharInfo> infoList = new List<NoiseCharInfo>();
			for (int i = 0; i < nodeContentList.Count; ++i)
			{
				string str = nodeContentList[i].TocLine;
				for (int j = 0; j < str.Length; ++j)
				{
					if (Char.IsLetterOrDigit(str[j]))
					{
						break;
					}
					else if (str[j] == '\t')
					{
						startsWithTab = true;
					}
				}
				//We think that title cannot be empty string
				for (int j = (str.Length-1); j > 0; --j)
				{
					if (Char.IsLetterOrDigit(str[j]))
					{
						break;
					}
					else
					{
						if (str[j] != '\t')
						{
							AddToNoise(i, str[j], infoList);
						}
					}
				}
			}
			hasStartedWithTab = startsWithTab;
			return infoList;
		}

		private void AddToNoise(int index, char c, List<NoiseCharInfo> noiseList)
		{
			bool found = false;
			if (c != ' ')
			{
				foreach (NoiseCharInfo nci in noiseList)
				{
					if (nci.NoiseChar == c)
					{
						found = false;
						foreach (int clipIndex in nci.TbClipboardIndexList)
						{
							if (clipIndex == index)
							{
								found = true;
								break;
							}
						}
						if (!found)
						{
							nci.TbClipboardIndexList.Add(index);
						}
						found = true;
						break;
					}
				}
				if (!found)
				{
					noiseList.Add(new NoiseCharInfo(c, index));
				}
			}
		}

		#region DjvuMain

		private void StartViewBook()
		{
			if (_bookClass == BookClass.Pdf)
			{
				_pagesCount = Pdf.GetPagesCount(_fileName);
				_pdfViewer.LoadFile(_fileName, _pagesCount);
			}
			else
			{
#if CAMINOVA
				_djvuViewer.SRC = "file://" + _fileName;
				_djvuViewer.Menu = "yes-File";
				_djvuViewer.Toolbar = "autohide-zoom,-doublepage,-rotate,-calibrate,-ruler,"+
					"-lizard,-fore,-color,-back,-bw,-save,-print,-rescombo,"+
					"-zoomsel,-search,-print,-thumbnail";
#else
				_djvuViewer.SRC = _fileName;
#endif
				const int maxTries = 10;
				for (int i = 0; i < maxTries; ++i)
				{
					_pagesCount = _djvuViewer.GetDocPagesCount();
					if (_pagesCount > 0) break;
					Thread.Sleep(250);
				}
			}
			if (_viewStatus == ViewStatus.TreeBook)
			{
				_tree.SelectFirstNode();
			}
			lblPagesCountShift.Text = "/ " + _pagesCount.ToString();
			lblPagesCountView.Text = lblPagesCountShift.Text;
			_shouldPictureUpdate = true;
			ShowPicture();
		}

		private void OpenBookForPreview()
		{
			_openFileDialog.FileName = "";
			_openFileDialog.Filter = ebookFilter;
			try
			{
				if (_openFileDialog.ShowDialog() == DialogResult.OK)
				{
					_fileName = _openFileDialog.FileName;
					OpenBookFileForPreview();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void OpenBookFileForPreview()
		{
			SetBookClass();
			if (_viewStatus == ViewStatus.Text)
			{
				_viewStatus = ViewStatus.TextBook;
			}
			if (_viewStatus == ViewStatus.Tree)
			{
				_viewStatus = ViewStatus.TreeBook;
				_tree.Structure.Changed = true;
			}
			UpdateComponents();
			StartViewBook();
		}

		private void miPickBookFile_Click(object sender, EventArgs e)
		{
			OpenBookForPreview();
		}

		private bool IsCurrentDestinationLocal()
		{
			return (_selectedNode != null &&
				_selectedNode.Destination is Page &&
				(_selectedNode.Destination as Page).IsLocalFile());
		}

		/// <summary>
		/// Shows picture on the right panel depending on set bookStatus.
		/// </summary>
		private void ShowPicture()
		{
			UpdatePageNumber();
			if (IsBookStatus())
			{
				if (!chShowPreview.Checked)
				{
					_pdfViewer.Hide();
					_djvuViewer.Hide();
					_pagesOver.Hide();
				}
				else
				{
					try
					{
						if ((_bookClass == BookClass.Djvu &&
							btnLinkTOC.Checked &&
							_selectedNode.Destination is DjvuNamedPage) ||
							(btnLinkTOC.Checked && IsCurrentDestinationLocal()) || 
							!btnLinkTOC.Checked)
						{
							Cursor = Cursors.WaitCursor;
							int pageNumber = GetPageNumber();
							if (pageNumber <= 0 || pageNumber > _pagesCount)
							{
								_djvuViewer.Hide();
								_pdfViewer.Hide();
								_pagesOver.Show();
							}
							else
							{
								if (_bookClass == BookClass.Pdf ||
									(_bookClass == BookClass.Djvu &&
									 !String.Equals(pageNumber.ToString(), _oldPage)) ||
									 _shouldPictureUpdate)
								{
									if (_bookClass == BookClass.Djvu)
									{
										ShowDjvu(pageNumber);
									}
									else
									{
										ShowPdf(pageNumber);
									}
									_tree.Structure.ChangedByBookmarker = true;
								}
							}
							_oldPage = GetPageNumber().ToString();
						}
						else
						{
							_djvuViewer.Hide();
							_pdfViewer.Hide();
							_pagesOver.Hide();
							_oldPage = _pageNumberShift.Text;
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.ToString());
					}
					finally
					{
						Cursor = Cursors.Default;
					}
				}
			}
			_shouldPictureUpdate = false;
		}

		private int GetPageNumber()
		{
			int pageNumber = 0;
			if (_navigateMode == NavigateMode.Shift)
			{
				if (_selectedNode.Destination is DjvuNamedPage)
				{
					DjvuPageName foundPageName =
						_djvuPageNames.Find(d => d.Name == _pageNumberShift.Text);
					if (foundPageName == null)
					{
						MessageBox.Show(LocRMSingleton.Instance.GetString(
							"CannotFindDjvuDestination") + " " +
							_pageNumberShift.Text);
						return 0;
					}
					pageNumber = foundPageName.Number;
				}
				else
				{
					pageNumber = Convert.ToInt32(_pageNumberShift.Text);
				}
			}
			else if (_navigateMode == NavigateMode.View)
			{
				pageNumber = Convert.ToInt32(_pageNumberView.Text);
			}
			return pageNumber;
		}

		private void ShowPdf(int pageNumber)
		{
			if (IsTreeStatus())
			{
				if (_selectedNode != null && _selectedNode.Destination is Page)
				{
					_pdfViewer.Position = _tree.Structure.GetSelectedNodeLocation();
				}
				_pdfViewer.SetPanelsVisibility(true);
			}
			else
			{
				_pdfViewer.SetPanelsVisibility(false);
			}
			_pdfViewer.Show();
			_djvuViewer.Hide();
			_pagesOver.Hide();
			_pdfViewer.SetCurrentPage(pageNumber);
		}

		private void ShowDjvu(int pageNumber)
		{
			if (!_djvuViewer.Visible)
			{
				_djvuViewer.Show();
				_pdfViewer.Hide();
				_pagesOver.Hide();
			}
#if CAMINOVA
			_djvuViewer.page = pageNumber.ToString();
#else
			_djvuViewer.ShowPage(pageNumber);
#endif
		}

		private void _djvuViewer_PageChange(object sender,
			AxDJVUCONTROLLib._IDjVuCtlEvents_PageChangeEvent e)
		{
			_tree.SetTreeFocus();
		}

		#endregion DjvuMain

		#region PageLayout

		#region Import

		/// <summary>
		/// Handler performing import from txt-files
		/// </summary>
		private void miOpenTxt_Click(object sender, EventArgs e)
		{
			if (CanChangeProject())
			{
				OpenTxt();
			}
		}

		private void OpenTxt()
		{
			_openFileDialog.FileName = "";
			_openFileDialog.Filter = "TXT files|*.txt|All Files|*.*";
			if (_openFileDialog.ShowDialog() == DialogResult.OK)
			{
				OpenTxtFile(_openFileDialog.FileName);
			}
		}

		private void OpenTxtFile(string fileName)
		{
			_tree.ClearModelNodes();
			bool txtIsImportedToTextEditor = false;
			_frmEncodingSelector.FileName = fileName;
			if (_frmEncodingSelector.ShowDialog() == DialogResult.OK)
			{
				Txt.OpenFile(fileName, _tree.Model, _text.Editor,
					ref txtIsImportedToTextEditor,
					_frmEncodingSelector.Encoding);
				if (txtIsImportedToTextEditor)
				{
					if (_viewStatus != ViewStatus.TreeBook)
					{
						_viewStatus = ViewStatus.Tree;
					}
					_tree.SelectFirstNode();
				}
				else if (_viewStatus != ViewStatus.TextBook)
				{
					_viewStatus = ViewStatus.Text;
				}
				if (WindowState != FormWindowState.Minimized)
				{
					UpdateComponents();
				}
				ShowPicture();
			}
		}

		/// <summary>
		/// Handler performing export to txt-files
		/// </summary>
		private void miSaveTxt_Click(object sender, EventArgs e)
		{
			if ((IsTreeStatus() && !_tree.HasTooComplexForSaveTxtDestionations()) ||
				!IsTreeStatus())
			{
				ExportTxt();
			}
			else
			{
				MessageBox.Show(LocRMSingleton.Instance.GetString("TooComplexToSaveAsTxt"));
			}
		}

		private void ExportTxt()
		{
			saveFileDialog1.FileName = "";
			saveFileDialog1.Filter = "TXT Files|*.txt";
			saveFileDialog1.AddExtension = true;
			saveFileDialog1.CheckFileExists = false;
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				if (_viewStatus == ViewStatus.Text ||
					_viewStatus == ViewStatus.TextBook)
				{
					Txt.SaveEditor(saveFileDialog1.FileName, _text.Editor);
				}
				else
					if (_viewStatus == ViewStatus.Tree ||
						_viewStatus == ViewStatus.TreeBook)
					{
						Txt.SaveTree(saveFileDialog1.FileName, _tree.Model);
					}
				_state = States.Saved;
			}
		}

		/// <summary>
		/// Handler copying text domain to clipboard
		/// </summary>
		private void miCopyToClipboard_Click(object sender, EventArgs e)
		{
			if (_viewStatus == ViewStatus.Tree || _viewStatus == ViewStatus.TreeBook)
			{
                Sources.Clipboard.GetFromTree(_tree.Model);
            }
			else if (_viewStatus == ViewStatus.Text ||
				_viewStatus == ViewStatus.TextBook)
			{
				_text.Editor.SelectAll();
				_text.Editor.Copy();
				_text.Editor.Select(0, 0);
			}
		}

		private bool CanChangeProject()
		{
			return ((miSave.Enabled == true &&
				!IsSaveDialogCanceled(false)) ||
				miSave.Enabled == false);
		}

		private void miCreate_Click(object sender, EventArgs e)
		{
			if (CanChangeProject())
			{
				CreateNew();
			}
		}

		private void CreateNew()
		{
			_viewStatus = ViewStatus.Text;
			_state = States.NotSaved;
			_text.CreateNew();
			UpdateComponents();
			ShowPicture();
		}
		#endregion Import

		private void miImportClipboard_Click(object sender, EventArgs e)
		{
			ImportClipboard();
		}

		/// <summary>
		/// Handler performing import from clipboard
		/// </summary>
		private void ImportClipboard()
		{
			if (CanChangeProject() &&
				Sources.Clipboard.PasteIntoEditor(_text.Editor))
			{
				_text.ClearFilter();
				if (!IsBookStatus())
				{
					_viewStatus = ViewStatus.Text;
				}
				else
				{
					_viewStatus = ViewStatus.TextBook;
				}
				UpdateComponents();
				_text.Check();
			}
		}

		private void miOpenBook_Click(object sender, EventArgs e)
		{
			if (CanChangeProject())
			{
				OpenBook();
			}
		}

		private void OpenBook()
		{
			_openFileDialog.FileName = "";
			_openFileDialog.Filter = ebookFilter;
			if (_openFileDialog.ShowDialog() == DialogResult.OK)
			{
				OpenBook(_openFileDialog.FileName);
			}
		}

		private void OpenBook(string fileName)
		{
			_fileName = fileName;
			SetBookClass();
			try
			{
				_tree.ClearModelNodes();
				Cursor = Cursors.WaitCursor;
				if (_bookClass == BookClass.Djvu)
				{
					_djvuPageNames = Djvu.LoadTree(_fileName, _tree.Model);
				}
				else if (_bookClass == BookClass.Pdf)
				{
					Pdf.LoadTree(_fileName, _tree.Model);
				}
				_tree.ExtractOpened();
				_tree.Structure.Changed = false;
				_viewStatus = ViewStatus.TreeBook;
				btnLinkTOC.Checked = true;
				UpdateComponents();
				StartViewBook();
			}
			catch (Exception ex)
			{
				if (ex.Message == LocRMSingleton.Instance.GetString("HasNotOutline"))
				{
					CreateNew();
					_fileName = fileName;
					OpenBookFileForPreview();
					MessageBox.Show(ex.Message);
				}
				else
				{
					_viewStatus = ViewStatus.None;
					UpdateComponents();
					MessageBox.Show(ex.Message);
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void SetBookClass()
		{
			if (String.Equals(Path.GetExtension(_fileName),
				".pdf", StringComparison.InvariantCultureIgnoreCase))
			{
				_bookClass = BookClass.Pdf;
			}
			else
			{
				_bookClass = BookClass.Djvu;
			}
		}

		private void miSave_Click(object sender, EventArgs e)
		{
			SaveBook();
		}

		private bool SaveBook()
		{
			bool result = false;
			if ((File.GetAttributes(_fileName) & FileAttributes.ReadOnly) ==
				FileAttributes.ReadOnly)
			{
				MessageBox.Show(LocRMSingleton.Instance.GetString("ReadOnlySaveImpossible"));
				result = false;
			}
			else
			{
				Cursor = Cursors.WaitCursor;
				if (_bookClass == BookClass.Djvu)
				{
					if (_tree.HasExternalPdfDestinations())
					{
						MessageBox.Show(LocRMSingleton.Instance.GetString("HasExternalPdfDestinations"));
						result = false;
					}
					else
					{
						DialogResult dialogResult = DialogResult.Yes;
						MyNode[] invalidNodeList = Djvu.CheckModel(_tree.Model);
						if (invalidNodeList.Length > 0)
						{
							_tree.SelectNode(invalidNodeList);
							dialogResult = MessageBox.Show(
								invalidNodeList[invalidNodeList.Length - 1].Text + "."
								+ Environment.NewLine +
								LocRMSingleton.Instance.GetString("DoYouWantToSaveOverNodes"),
								"Pdf & Djvu Bookmarker", MessageBoxButtons.YesNo);
						}
						if (dialogResult == DialogResult.Yes)
						{
							if (_tree.HasNonZeroLocations())
							{
								dialogResult =
									MessageBox.Show(
									LocRMSingleton.Instance.GetString("HasNonZeroLocations"),
									"Pdf & Djvu Bookmarker", MessageBoxButtons.YesNo);
							}
							if (dialogResult == DialogResult.Yes)
							{
								Djvu.SaveTree(_fileName, _tree.Model);
								result = true;
							}
						}
					}
				}
				else // for _bookClass == BookClass.Pdf
				{
					if (_tree.HasExternalDjvuDestinations())
					{
						MessageBox.Show(LocRMSingleton.Instance.GetString("HasExternalDjvuDestinations"));
						result = false;
					}
					else
					{
						_pdfViewer.DetachFile();
						_tree.UpdateIsOpen();
						if (Pdf.SaveTree(_fileName,
							_tree.Model, _tree.IsSaveStructure(), _djvuPageNames))
						{
							result = true;
							OpenBook(_fileName);
						}
						else
						{
							result = false;
						}
					}
				}

				if (result)
				{
					_state = States.Saved;
					_tree.Structure.Changed = false;
				}
				Cursor = Cursors.Default;
			}
			return result;
		}

		private void miSaveBook_Click(object sender, EventArgs e)
		{
			ExportBook();
		}

		private void ExportBook()
		{
			saveFileDialog1.FileName = "";
			saveFileDialog1.Filter = ebookFilter;
			saveFileDialog1.AddExtension = true;
			saveFileDialog1.CheckFileExists = true;
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				_fileName = saveFileDialog1.FileName;
				SetBookClass();
				SaveBook();
			}
		}

		private void miOpenHtml_Click(object sender, EventArgs e)
		{
			if (CanChangeProject())
			{
				OpenHtml();
			}
		}

		private void OpenHtml()
		{
			_openFileDialog.FileName = "";
			_openFileDialog.Filter = "Html files|*.htm;*.html|All Files|*.*";
			if (_openFileDialog.ShowDialog() == DialogResult.OK)
			{
				OpenHtmlFile(_openFileDialog.FileName);
			}
		}

		private void OpenHtmlFile(string htmlFileName)
		{
			try
			{
				_tree.ClearModelNodes();
				Html.OpenTree(htmlFileName, _tree.Model);
				if (_viewStatus != ViewStatus.TreeBook)
				{
					_viewStatus = ViewStatus.Tree;
				}
				if (WindowState != FormWindowState.Minimized)
				{
					UpdateComponents();
				}
				_tree.SelectFirstNode();
				ShowPicture();
			}
			catch (Exception ex)
			{
				_viewStatus = ViewStatus.None;
				if (WindowState != FormWindowState.Minimized)
				{
					UpdateComponents();
				}
				MessageBox.Show(ex.Message);
			}
		}

		private void miSaveHtml_Click(object sender, EventArgs e)
		{
			ExportHtml();
		}

		private void ExportHtml()
		{
			saveFileDialog1.FileName = "";
			saveFileDialog1.Filter = "Html Files|*.htm;*.html";
			saveFileDialog1.AddExtension = true;
			saveFileDialog1.CheckFileExists = false;
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				Html.SaveTree(saveFileDialog1.FileName, _tree.Model);
				_state = States.Saved;
			}
		}

        #region Others

		private void miQuit_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

        private void btnTools_Click(object sender, EventArgs e)
        {
            miTools.ShowDropDown();
        }

		private void chGroupNumbering_Click(object sender, EventArgs e)
		{
			UpdateComponents();
		}

		private void chShowPreview_Click(object sender, EventArgs e)
		{
			UpdateComponents();
			_shouldPictureUpdate = true;
			ShowPicture();
		}
		#endregion Others
		#endregion PageLayout

		#region PDFViewer integration

		private void UpdateLocation()
		{
			_tree.Structure.SetSelectedNodeLocation(_pdfViewer.Position);
		}

		private void _applyPositionToAll_Click(object sender, EventArgs e)
		{
			_tree.Structure.SetAllLocationsAsCurrent(
				_applyToX.Checked || _applyToXandY.Checked,
				_applyToY.Checked || _applyToXandY.Checked);
		}

		private void _applyPositionToThisAndNext_Click(object sender, EventArgs e)
		{
			_tree.Structure.SetNextLocationsAsCurrent(
				_applyToX.Checked || _applyToXandY.Checked,
				_applyToY.Checked || _applyToXandY.Checked);
		}

		private void _applyPostitionToSelected_Click(object sender, EventArgs e)
		{
			_tree.Structure.SetSelectedLocationsAsCurrent(
				_applyToX.Checked || _applyToXandY.Checked,
				_applyToY.Checked || _applyToXandY.Checked);
		}

		private void _applyTo_Click(object sender, EventArgs e)
		{
			if (sender as ToolStripMenuItem != _applyToX)
				_applyToX.Checked = false;
			if (sender as ToolStripMenuItem != _applyToY)
				_applyToY.Checked = false;
			if (sender as ToolStripMenuItem != _applyToXandY)
				_applyToXandY.Checked = false;
		}
		#endregion PDFViewer integration

		#region Help

		private void userManualMenuItem_Click(object sender, EventArgs e)
		{
			string manualPath = string.Empty;
			if (_locale.Language == Languages.Russian)
			{
				manualPath = "/manual_ru.pdf";
			}
			else
			{
				manualPath = "/manual_en.pdf";
			}
			ProcessLauncher.StartUrl(
				Path.GetDirectoryName(Application.ExecutablePath) + manualPath);
		}

		private void wikiMenuItem_Click(object sender, EventArgs e)
		{
			ProcessLauncher.StartUrl(
				"http://wiki.example/bookmarker/" +
				"index.php?title=Main_Page");
		}
		#endregion Help

		private void tbPageNumberView_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				TrySetNewPageNumberView(_pageNumberView.Text);
			}
		}

		private void tbPageNumberView_Leave(object sender, EventArgs e)
		{
			TrySetNewPageNumberView(_pageNumberView.Text);
		}

		private void TrySetNewPageNumberView(string queriedPageStr)
		{
			if (Templates.IsDigital(queriedPageStr) &&
				IsCorrectPageNumber(Convert.ToInt32(queriedPageStr)))
			{
				SetPageNumber(queriedPageStr);
				ShowPicture();
			}
			else
			{
				SetPageNumber(_oldPage);
			}
		}

		private void _editDestination_Click(object sender, EventArgs e)
		{
			EditDestination();
		}

		private void EditDestination()
		{
			_frmDestinationEditor.Init(IsBookStatus(), _bookClass, _fileName,
				_djvuPageNames, _selectedNode, _pagesCount);
			if (_frmDestinationEditor.ShowDialog() == DialogResult.OK)
			{
				_selectedNode = _frmDestinationEditor.GetUpdatedNode();
				if (IsCurrentDestinationLocal())
				{
					SetPageNumber((_selectedNode.Destination as Page).PageNumber.ToString());
					if (_navigateMode == NavigateMode.Shift)
					{
						_tree.Structure.ShiftTo(GetPageNumber(), chGroupNumbering.Checked);
					}
					ShowPicture();
				}
				else
				{
					if (_selectedNode.Destination != null)
					{
						_tree.Structure.SetDestination(
							_selectedNode.Destination);
					}
					else
					{
						SetPageNumber(_oldPage);
					}
				}
			}
		}

		/// <summary>
		/// Mode of navigation in tree.      
		/// None: panel for pdf or djvu preview will be not shown.
		///		  It happens when it is not necessary.
		/// Shift: tree navigation using shift and preview of current(analyzed) node.
		///		   This mode is used in table of contents with links.
		/// View : tree navigation using page field and preview of the current page.
		///		   This mode is used in table of contents without links or when preview is checked.
		/// </summary>
		private NavigateMode _navigateMode;

		private string _fileName;
		private List<DjvuPageName> _djvuPageNames;

		private void _replaceWithPageNumbers_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(LocRMSingleton.Instance.GetString(
				"ReallyWantToReplaceAllNamedDestinationsWithPageNumbers"), "Pdj & Djvu Bookmarker",
				MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				_tree.Structure.ReplaceAllNamedDestinationsWithPageNumbers(_djvuPageNames);
			}
		}
		#endregion Main form
	}
}
