/*
 * Presents the ways to start a bookmark list and records which one the user picked. Each source
 * button stores an ImportChoice in Choice and hides the form, so the caller reads Choice once the
 * form is gone, and NoChoice means no button was pressed. The locale button flips the language and
 * retranslates both this form and the main form. On load, a red warning label and download links
 * are shown only for the flags passed to the constructor that are false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PdfDjvuBookmarker {
    public class Import : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnDjvu;
        private System.Windows.Forms.Button btnHtml;
        private System.Windows.Forms.Button btnClipboard;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSetLocale;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Button btnTxt;
        private LinkLabel _caminovaLink;
        private LinkLabel _adobeLink;
        private Label _label;
        private bool _isAdobe;
        private bool _isCaminova;
        private Localizer.Locale _locale;
        private MainForm _mainForm;

        // Dispose

        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        // Код, автоматически создаваемый конструктором форм Windows

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Import));
            this.btnDjvu = new System.Windows.Forms.Button();
            this.btnHtml = new System.Windows.Forms.Button();
            this.btnClipboard = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSetLocale = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnTxt = new System.Windows.Forms.Button();
            this._caminovaLink = new System.Windows.Forms.LinkLabel();
            this._adobeLink = new System.Windows.Forms.LinkLabel();
            this._label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnDjvu
            // 
            resources.ApplyResources(this.btnDjvu, "btnDjvu");
            this.btnDjvu.Name = "btnDjvu";
            this.toolTip1.SetToolTip(this.btnDjvu, resources.GetString("btnDjvu.ToolTip"));
            this.btnDjvu.UseVisualStyleBackColor = true;
            this.btnDjvu.Click += new System.EventHandler(this.btnDjvu_Click);
            // 
            // btnHtml
            // 
            resources.ApplyResources(this.btnHtml, "btnHtml");
            this.btnHtml.Name = "btnHtml";
            this.toolTip1.SetToolTip(this.btnHtml, resources.GetString("btnHtml.ToolTip"));
            this.btnHtml.UseVisualStyleBackColor = true;
            this.btnHtml.Click += new System.EventHandler(this.btnHtml_Click);
            // 
            // btnClipboard
            // 
            resources.ApplyResources(this.btnClipboard, "btnClipboard");
            this.btnClipboard.Name = "btnClipboard";
            this.toolTip1.SetToolTip(this.btnClipboard, resources.GetString("btnClipboard.ToolTip"));
            this.btnClipboard.UseVisualStyleBackColor = true;
            this.btnClipboard.Click += new System.EventHandler(this.btnClipboard_Click);
            // 
            // btnSetLocale
            // 
            resources.ApplyResources(this.btnSetLocale, "btnSetLocale");
            this.btnSetLocale.Name = "btnSetLocale";
            this.toolTip1.SetToolTip(this.btnSetLocale, resources.GetString("btnSetLocale.ToolTip"));
            this.btnSetLocale.UseVisualStyleBackColor = true;
            this.btnSetLocale.Click += new System.EventHandler(this.btnSetLocale_Click);
            // 
            // btnCreate
            // 
            resources.ApplyResources(this.btnCreate, "btnCreate");
            this.btnCreate.Name = "btnCreate";
            this.toolTip1.SetToolTip(this.btnCreate, resources.GetString("btnCreate.ToolTip"));
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnTxt
            // 
            resources.ApplyResources(this.btnTxt, "btnTxt");
            this.btnTxt.Name = "btnTxt";
            this.toolTip1.SetToolTip(this.btnTxt, resources.GetString("btnTxt.ToolTip"));
            this.btnTxt.UseVisualStyleBackColor = true;
            this.btnTxt.Click += new System.EventHandler(this.btnTxt_Click);
            // 
            // _caminovaLink
            // 
            resources.ApplyResources(this._caminovaLink, "_caminovaLink");
            this._caminovaLink.Name = "_caminovaLink";
            this._caminovaLink.TabStop = true;
            this._caminovaLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._caminovaLinkClicked);
            // 
            // _adobeLink
            // 
            resources.ApplyResources(this._adobeLink, "_adobeLink");
            this._adobeLink.Name = "_adobeLink";
            this._adobeLink.TabStop = true;
            this._adobeLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._adobeLinkClicked);
            // 
            // _label
            // 
            resources.ApplyResources(this._label, "_label");
            this._label.ForeColor = System.Drawing.Color.Red;
            this._label.Name = "_label";
            // 
            // Import
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._caminovaLink);
            this.Controls.Add(this._adobeLink);
            this.Controls.Add(this._label);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.btnSetLocale);
            this.Controls.Add(this.btnDjvu);
            this.Controls.Add(this.btnClipboard);
            this.Controls.Add(this.btnTxt);
            this.Controls.Add(this.btnHtml);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Import";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Import_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Starts as NoChoice from the constructor and changes only in the source button handlers,
        /// never in the locale or link handlers.
        /// </summary>
        public ImportChoice Choice { get; set; }

        // Конструктор

        public Import(MainForm mainForm, Localizer.Locale locale, bool isAdobe, bool isCaminova) {
            InitializeComponent();
            Choice = ImportChoice.NoChoice;
            _mainForm = mainForm;
            _locale = locale;
            _isAdobe = isAdobe;
            _isCaminova = isCaminova;
        }

        private void btnClipboard_Click( object sender, System.EventArgs e ) {
            Choice = ImportChoice.Clipboard;
            // Hide rather than Close leaves the form undisposed, so Choice can still be read after
            // the dialog goes away.
            Hide();
        }

        private void btnHtml_Click( object sender, System.EventArgs e ) {
            Choice = ImportChoice.Html;
            Hide();
        }

        private void btnDjvu_Click( object sender, EventArgs e ) {
            Choice = ImportChoice.Book;
            Hide();
        }

        private void btnCreate_Click( object sender, EventArgs e ) {
            Choice = ImportChoice.New;
            Hide();
        }

        private void btnSetLocale_Click( object sender, EventArgs e ) {
            // The locale must be inverted first so that TranslateForm and the main form's
            // Translate both use the new language; toolTip1 is passed so the button tooltips are
            // retranslated too.
            _locale.Invert();
            _locale.TranslateForm(this, toolTip1);
            _mainForm.Translate();
        }

        private void btnTxt_Click( object sender, EventArgs e ) {
            Choice = ImportChoice.Txt;
            Hide();
        }

        private void _adobeLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Opens a fixed download page through ProcessLauncher and does not change Choice.
            IO.ProcessLauncher.StartUrl( "http://get.adobe.com/reader/" );
        }

        private void _caminovaLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            IO.ProcessLauncher.StartUrl( "http://www.caminova.com/en/downloads/download.aspx?id=1" );
        }

        private void Import_Load(object sender, EventArgs e) {
            // The label shows when either flag is false, and each link only for its own flag; for
            // example, isAdobe true and isCaminova false shows the label and _caminovaLink but
            // hides _adobeLink.
            _label.Visible = !_isAdobe || !_isCaminova;
            _adobeLink.Visible = !_isAdobe;
            _caminovaLink.Visible = !_isCaminova;
        }
    }
}
