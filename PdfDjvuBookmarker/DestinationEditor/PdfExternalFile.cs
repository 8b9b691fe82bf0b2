/*
 * Provides an editor that links a bookmark to an external file. The path is typed or picked with
 * the open-file dialog into a text box. GetDestination turns that text into a PdfOpenFile
 * candidate, and TrySetDestination fills the box only when it is given a PdfOpenFile. Pressing
 * Enter in the box calls whatever delegate was registered through OnPressEnter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PdfDjvuBookmarker.Destination;
using System.Collections.Generic;
using Localizer;

namespace PdfDjvuBookmarker.DestinationEditor {
    public class PdfExternalFile : System.Windows.Forms.UserControl, IDestinatonEditor {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _fileName;
        private System.Windows.Forms.Button _fileSelector;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Assigned only by OnPressEnter and invoked by EditorKeyUp, so it has to be registered
        /// before the user can press Enter.
        /// </summary>
        public PressEnterDelegate PressEnter;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PdfExternalFile));
            this.label1 = new System.Windows.Forms.Label();
            this._fileName = new System.Windows.Forms.TextBox();
            this._fileSelector = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _fileName
            // 
            resources.ApplyResources(this._fileName, "_fileName");
            this._fileName.Name = "_fileName";
            this._fileName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditorKeyUp);
            // 
            // _fileSelector
            // 
            resources.ApplyResources(this._fileSelector, "_fileSelector");
            this._fileSelector.Name = "_fileSelector";
            this._fileSelector.UseVisualStyleBackColor = true;
            this._fileSelector.Click += new System.EventHandler(this._fileSelector_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Name = "label2";
            // 
            // PdfExternalFile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this._fileSelector);
            this.Controls.Add(this._fileName);
            this.Controls.Add(this.label1);
            this.Name = "PdfExternalFile";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // Конструктор

        public PdfExternalFile() {
            //
            // Требуется для поддержки конструктора форм Windows
            //
            InitializeComponent();
        }

        void IDestinatonEditor.Translate(Locale locale) {
            locale.TranslateForm(this, null);
        }

        public IDestination GetDestination() {
            // The result is whatever PdfOpenFile.TryCreateByCandidate makes of the current text,
            // with no checks of its own here.
            return PdfOpenFile.TryCreateByCandidate( _fileName.Text );
        }

        public void TrySetDestination(IDestination destination, string fileName, List<DjvuPageName> djvuPageNames, int pagesCount) {
            if (destination is PdfOpenFile) {
                // Other destination kinds leave the text box unchanged, and the file name, page
                // names and page count are not used by this editor.
                _fileName.Text = (destination as PdfOpenFile).ExternalFile;
            }
        }

        private void _fileSelector_Click(object sender, EventArgs e) {
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                _fileName.Text = openFileDialog1.FileName;
            }
        }

        public void OnPressEnter( PressEnterDelegate method ) {
            PressEnter = method;
        }

        private void EditorKeyUp( object sender, KeyEventArgs e ) {
            // Reacts on key release, so the Enter key press has already reached the text box.
            if (e.KeyCode == Keys.Return) {
                PressEnter();
            }
        }
    }
}
