/*
 * Edits a hyperlink destination in a text box: GetDestination passes the box's text to
 * Destination.Hyperlink.TryCreateByCandidate, and TrySetDestination fills the box from an existing
 * hyperlink destination. Pressing Enter in the box calls the callback registered through
 * OnPressEnter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using PdfDjvuBookmarker.Destination;
using Localizer;

namespace PdfDjvuBookmarker.DestinationEditor
{
    class Hyperlink : UserControl, IDestinatonEditor
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox _hyperlinkEditor;

        /// <summary>
        /// Assigned by OnPressEnter; EditorKeyUp calls it directly, so it must be set before the
        /// user presses Enter.
        /// </summary>
        public PressEnterDelegate PressEnter;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hyperlink));
            this.label1 = new Label();
            this._hyperlinkEditor = new TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _hyperlinkEditor
            // 
            resources.ApplyResources(this._hyperlinkEditor, "_hyperlinkEditor");
            this._hyperlinkEditor.Name = "_hyperlinkEditor";
            this._hyperlinkEditor.KeyUp += new KeyEventHandler(this.EditorKeyUp);
            // 
            // Hyperlink
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._hyperlinkEditor);
            this.Controls.Add(this.label1);
            this.Name = "Hyperlink";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void OnPressEnter(PressEnterDelegate method)
        {
            PressEnter = method;
        }

        private void EditorKeyUp(object sender, KeyEventArgs e)
        {
            // Only Return triggers the callback; other keys just edit the text.
            if (e.KeyCode == Keys.Return)
            {
                PressEnter();
            }
        }

        public Hyperlink()
        {
            InitializeComponent();
        }
        
        void IDestinatonEditor.Translate(Locale locale)
        {
            locale.TranslateForm(this);
        }


        public IDestination GetDestination()
        {
            return PdfDjvuBookmarker.Destination.Hyperlink.TryCreateByCandidate(_hyperlinkEditor.Text);
        }
        public void TrySetDestination(IDestination destination, string fileName, List<DjvuPageName> djvuPageNames, int pagesCount)
        {
            // Any other destination kind leaves the box unchanged; the file name, page names and
            // page count go unused here.
            if (destination is PdfDjvuBookmarker.Destination.Hyperlink)
            {
                _hyperlinkEditor.Text = (destination as PdfDjvuBookmarker.Destination.Hyperlink).URL;
            }
        }
    }
}
