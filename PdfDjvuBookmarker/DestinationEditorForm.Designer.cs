namespace PdfDjvuBookmarker
{
    partial class DestinationEditorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DestinationEditorForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._destinationsDjvuSelector = new System.Windows.Forms.TreeView();
            this._onlyDjvuPanel = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this._destinationsPdfSelector = new System.Windows.Forms.TreeView();
            this._onlyPdfPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this._destinationsAllSelector = new System.Windows.Forms.TreeView();
            this._destinationSelectorPanel = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this._pdfExternalPage = new PdfDjvuBookmarker.DestinationEditor.PdfExternalPage();
            this._pdfExternalFile = new PdfDjvuBookmarker.DestinationEditor.PdfExternalFile();
            this._djvuNamedPage = new PdfDjvuBookmarker.DestinationEditor.DjvuNamedPage();
            this._undefined = new PdfDjvuBookmarker.DestinationEditor.Undefined();
            this._hyperlink = new PdfDjvuBookmarker.DestinationEditor.Hyperlink();
            this._djvuExternalPage = new PdfDjvuBookmarker.DestinationEditor.DjvuExternalPage();
            this._localPage = new PdfDjvuBookmarker.DestinationEditor.LocalPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this._apply = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this._nodeText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this._onlyDjvuPanel.SuspendLayout();
            this._onlyPdfPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this._destinationsDjvuSelector);
            this.splitContainer1.Panel1.Controls.Add(this._onlyDjvuPanel);
            this.splitContainer1.Panel1.Controls.Add(this._destinationsPdfSelector);
            this.splitContainer1.Panel1.Controls.Add(this._onlyPdfPanel);
            this.splitContainer1.Panel1.Controls.Add(this._destinationsAllSelector);
            this.splitContainer1.Panel1.Controls.Add(this._destinationSelectorPanel);
            this.splitContainer1.Panel1.Controls.Add(this.panel3);
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._pdfExternalPage);
            this.splitContainer1.Panel2.Controls.Add(this._pdfExternalFile);
            this.splitContainer1.Panel2.Controls.Add(this._djvuNamedPage);
            this.splitContainer1.Panel2.Controls.Add(this._undefined);
            this.splitContainer1.Panel2.Controls.Add(this._hyperlink);
            this.splitContainer1.Panel2.Controls.Add(this._djvuExternalPage);
            this.splitContainer1.Panel2.Controls.Add(this._localPage);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            // 
            // _destinationsDjvuSelector
            // 
            resources.ApplyResources(this._destinationsDjvuSelector, "_destinationsDjvuSelector");
            this._destinationsDjvuSelector.FullRowSelect = true;
            this._destinationsDjvuSelector.HideSelection = false;
            this._destinationsDjvuSelector.Name = "_destinationsDjvuSelector";
            this._destinationsDjvuSelector.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("_destinationsDjvuSelector.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("_destinationsDjvuSelector.Nodes1")))});
            this._destinationsDjvuSelector.ShowLines = false;
            this._destinationsDjvuSelector.ShowPlusMinus = false;
            this._destinationsDjvuSelector.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.selector_AfterSelect);
            this._destinationsDjvuSelector.KeyDown += new System.Windows.Forms.KeyEventHandler(this._nodeText_KeyDown);
            // 
            // _onlyDjvuPanel
            // 
            this._onlyDjvuPanel.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this._onlyDjvuPanel.Controls.Add(this.label5);
            resources.ApplyResources(this._onlyDjvuPanel, "_onlyDjvuPanel");
            this._onlyDjvuPanel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this._onlyDjvuPanel.Name = "_onlyDjvuPanel";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // _destinationsPdfSelector
            // 
            resources.ApplyResources(this._destinationsPdfSelector, "_destinationsPdfSelector");
            this._destinationsPdfSelector.ForeColor = System.Drawing.SystemColors.WindowText;
            this._destinationsPdfSelector.FullRowSelect = true;
            this._destinationsPdfSelector.HideSelection = false;
            this._destinationsPdfSelector.Name = "_destinationsPdfSelector";
            this._destinationsPdfSelector.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("_destinationsPdfSelector.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("_destinationsPdfSelector.Nodes1")))});
            this._destinationsPdfSelector.ShowLines = false;
            this._destinationsPdfSelector.ShowPlusMinus = false;
            this._destinationsPdfSelector.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.selector_AfterSelect);
            this._destinationsPdfSelector.KeyDown += new System.Windows.Forms.KeyEventHandler(this._nodeText_KeyDown);
            // 
            // _onlyPdfPanel
            // 
            this._onlyPdfPanel.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this._onlyPdfPanel.Controls.Add(this.label2);
            resources.ApplyResources(this._onlyPdfPanel, "_onlyPdfPanel");
            this._onlyPdfPanel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this._onlyPdfPanel.Name = "_onlyPdfPanel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _destinationsAllSelector
            // 
            resources.ApplyResources(this._destinationsAllSelector, "_destinationsAllSelector");
            this._destinationsAllSelector.FullRowSelect = true;
            this._destinationsAllSelector.HideSelection = false;
            this._destinationsAllSelector.Name = "_destinationsAllSelector";
            this._destinationsAllSelector.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("_destinationsAllSelector.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("_destinationsAllSelector.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("_destinationsAllSelector.Nodes2")))});
            this._destinationsAllSelector.ShowLines = false;
            this._destinationsAllSelector.ShowPlusMinus = false;
            this._destinationsAllSelector.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.selector_AfterSelect);
            this._destinationsAllSelector.KeyDown += new System.Windows.Forms.KeyEventHandler(this._nodeText_KeyDown);
            // 
            // _destinationSelectorPanel
            // 
            resources.ApplyResources(this._destinationSelectorPanel, "_destinationSelectorPanel");
            this._destinationSelectorPanel.Name = "_destinationSelectorPanel";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.panel3.Controls.Add(this.label3);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.panel3.Name = "panel3";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _pdfExternalPage
            // 
            resources.ApplyResources(this._pdfExternalPage, "_pdfExternalPage");
            this._pdfExternalPage.Name = "_pdfExternalPage";
            this._pdfExternalPage.Tag = "11";
            // 
            // _pdfExternalFile
            // 
            resources.ApplyResources(this._pdfExternalFile, "_pdfExternalFile");
            this._pdfExternalFile.Name = "_pdfExternalFile";
            this._pdfExternalFile.Tag = "10";
            // 
            // _djvuNamedPage
            // 
            resources.ApplyResources(this._djvuNamedPage, "_djvuNamedPage");
            this._djvuNamedPage.Name = "_djvuNamedPage";
            this._djvuNamedPage.Tag = "21";
            // 
            // _undefined
            // 
            resources.ApplyResources(this._undefined, "_undefined");
            this._undefined.Name = "_undefined";
            this._undefined.Tag = "0";
            // 
            // _hyperlink
            // 
            resources.ApplyResources(this._hyperlink, "_hyperlink");
            this._hyperlink.Name = "_hyperlink";
            this._hyperlink.Tag = "2";
            // 
            // _djvuExternalPage
            // 
            resources.ApplyResources(this._djvuExternalPage, "_djvuExternalPage");
            this._djvuExternalPage.Name = "_djvuExternalPage";
            this._djvuExternalPage.Tag = "20";
            // 
            // _localPage
            // 
            resources.ApplyResources(this._localPage, "_localPage");
            this._localPage.Name = "_localPage";
            this._localPage.Tag = "1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this._apply);
            this.panel2.Controls.Add(this.button1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // _apply
            // 
            resources.ApplyResources(this._apply, "_apply");
            this._apply.Name = "_apply";
            this._apply.UseVisualStyleBackColor = true;
            this._apply.Click += new System.EventHandler(this._apply_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this._nodeText);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // _nodeText
            // 
            resources.ApplyResources(this._nodeText, "_nodeText");
            this._nodeText.Name = "_nodeText";
            this._nodeText.KeyDown += new System.Windows.Forms.KeyEventHandler(this._nodeText_KeyDown);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // DestinationEditorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button1;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "DestinationEditorForm";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this._onlyDjvuPanel.ResumeLayout(false);
            this._onlyDjvuPanel.PerformLayout();
            this._onlyPdfPanel.ResumeLayout(false);
            this._onlyPdfPanel.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button _apply;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DestinationEditor.PdfExternalFile _pdfExternalFile;
        private DestinationEditor.Hyperlink _hyperlink;
        private DestinationEditor.DjvuExternalPage _djvuExternalPage;
        private DestinationEditor.DjvuNamedPage _djvuNamedPage;
        private DestinationEditor.LocalPage _localPage;
        private System.Windows.Forms.TreeView _destinationsAllSelector;
        private System.Windows.Forms.TreeView _destinationsDjvuSelector;
        private System.Windows.Forms.TreeView _destinationsPdfSelector;
        private DestinationEditor.Undefined _undefined;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox _nodeText;
        private System.Windows.Forms.Panel _destinationSelectorPanel;
        private PdfDjvuBookmarker.DestinationEditor.PdfExternalPage _pdfExternalPage;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel _onlyPdfPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel _onlyDjvuPanel;
        private System.Windows.Forms.Label label5;
    }
}
