/*
 * Lets the user choose which suspected noise characters to strip from imported lines. FillList
 * must be called before the form is shown: it keeps the per-character info and the line list, and
 * loads each character into the checked list. Selecting a character shows the lines it occurs in.
 * The select, invert and clear buttons only change check states. The denoise button closes with
 * OK, after which the caller reads the checked characters through GetNoiseList.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PdfDjvuBookmarker;
using Localizer;
using System.Collections.Generic;

namespace PdfDjvuBookmarker {
    public class Denoise : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnInvertSelection;
        private CheckedListBox chNoiseSymbols;
        private System.Windows.Forms.Button btnClearSelection;
        private System.Windows.Forms.Button btnDenoise;
        private System.Windows.Forms.RichTextBox tbNoiseExample;
        /// <summary>
        /// Parallel to chNoiseSymbols.Items: item i of the list describes the character shown at
        /// position i.
        /// </summary>
        private System.Collections.Generic.List<NoiseCharInfo> _noiseList;
        /// <summary>
        /// Indexed by the values in each NoiseCharInfo's TbClipboardIndexList to fetch the lines
        /// shown as examples.
        /// </summary>
        private System.Collections.Generic.List<NodeContent> _nodeContentList;
        /// <summary>
        /// Kept from construction so Translate can reapply this form's resources in another
        /// language.
        /// </summary>
        private System.ComponentModel.ComponentResourceManager _resources;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Denoise));
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnInvertSelection = new System.Windows.Forms.Button();
            this.chNoiseSymbols = new System.Windows.Forms.CheckedListBox();
            this.btnClearSelection = new System.Windows.Forms.Button();
            this.btnDenoise = new System.Windows.Forms.Button();
            this.tbNoiseExample = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.AccessibleDescription = null;
            this.btnSelectAll.AccessibleName = null;
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.BackgroundImage = null;
            this.btnSelectAll.Font = null;
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnInvertSelection
            // 
            this.btnInvertSelection.AccessibleDescription = null;
            this.btnInvertSelection.AccessibleName = null;
            resources.ApplyResources(this.btnInvertSelection, "btnInvertSelection");
            this.btnInvertSelection.BackgroundImage = null;
            this.btnInvertSelection.Font = null;
            this.btnInvertSelection.Name = "btnInvertSelection";
            this.btnInvertSelection.UseVisualStyleBackColor = true;
            this.btnInvertSelection.Click += new System.EventHandler(this.btnInvertSelection_Click);
            // 
            // chNoiseSymbols
            // 
            this.chNoiseSymbols.AccessibleDescription = null;
            this.chNoiseSymbols.AccessibleName = null;
            resources.ApplyResources(this.chNoiseSymbols, "chNoiseSymbols");
            this.chNoiseSymbols.BackgroundImage = null;
            this.chNoiseSymbols.CheckOnClick = true;
            this.chNoiseSymbols.Font = null;
            this.chNoiseSymbols.FormattingEnabled = true;
            this.chNoiseSymbols.Name = "chNoiseSymbols";
            this.chNoiseSymbols.SelectedIndexChanged += new System.EventHandler(this.chNoiseSymbols_SelectedIndexChanged);
            // 
            // btnClearSelection
            // 
            this.btnClearSelection.AccessibleDescription = null;
            this.btnClearSelection.AccessibleName = null;
            resources.ApplyResources(this.btnClearSelection, "btnClearSelection");
            this.btnClearSelection.BackgroundImage = null;
            this.btnClearSelection.Font = null;
            this.btnClearSelection.Name = "btnClearSelection";
            this.btnClearSelection.UseVisualStyleBackColor = true;
            this.btnClearSelection.Click += new System.EventHandler(this.btnClearSelection_Click);
            // 
            // btnDenoise
            // 
            this.btnDenoise.AccessibleDescription = null;
            this.btnDenoise.AccessibleName = null;
            resources.ApplyResources(this.btnDenoise, "btnDenoise");
            this.btnDenoise.BackgroundImage = null;
            this.btnDenoise.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDenoise.Name = "btnDenoise";
            this.btnDenoise.UseVisualStyleBackColor = true;
            this.btnDenoise.Click += new System.EventHandler(this.btnDenoise_Click);
            // 
            // tbNoiseExample
            // 
            this.tbNoiseExample.AccessibleDescription = null;
            this.tbNoiseExample.AccessibleName = null;
            resources.ApplyResources(this.tbNoiseExample, "tbNoiseExample");
            this.tbNoiseExample.BackgroundImage = null;
            this.tbNoiseExample.Font = null;
            this.tbNoiseExample.Name = "tbNoiseExample";
            // 
            // Denoise
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.tbNoiseExample);
            this.Controls.Add(this.chNoiseSymbols);
            this.Controls.Add(this.btnDenoise);
            this.Controls.Add(this.btnClearSelection);
            this.Controls.Add(this.btnInvertSelection);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.label1);
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Denoise";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public void Translate( Locale locale ) {
            locale.TranslateSimpleForm( this, _resources );
        }

        // Конструктор

        public Denoise() {
            //
            // Требуется для поддержки конструктора форм Windows
            //
            InitializeComponent();

            // GetType() rather than typeof(Denoise) makes the manager load resources for the
            // runtime type of the form.
            _resources = new System.ComponentModel.ComponentResourceManager(GetType());
        }

        public void FillList(List<NoiseCharInfo> charList, List<NodeContent> nodeContentList) {
            _nodeContentList = nodeContentList;
            _noiseList = charList;
            // Reset on every fill so a reused form reports Cancel unless the denoise button is
            // pressed again.
            DialogResult = DialogResult.Cancel;
            tbNoiseExample.Text = "";
            chNoiseSymbols.Items.Clear();
            foreach (NoiseCharInfo Info in charList) {
                chNoiseSymbols.Items.Add(Info.NoiseChar);
            }
            if (chNoiseSymbols.Items.Count > 0) {
                // Selecting the first item raises SelectedIndexChanged and so fills the example
                // box at once; with an empty list nothing is selected and the box stays blank.
                chNoiseSymbols.SelectedIndex = 0;
            }
        }

        private void btnSelectAll_Click( object sender, EventArgs e ) {
            for (int i = 0; i < chNoiseSymbols.Items.Count; ++i) {
                chNoiseSymbols.SetItemCheckState(i, CheckState.Checked);
            }
        }

        private void btnInvertSelection_Click( object sender, EventArgs e ) {
            for (int i = 0; i < chNoiseSymbols.Items.Count; ++i) {
                if (chNoiseSymbols.GetItemCheckState(i) == CheckState.Checked) {
                    chNoiseSymbols.SetItemCheckState(i, CheckState.Unchecked);
                } else {
                    chNoiseSymbols.SetItemCheckState(i, CheckState.Checked);
                }
            }
        }

        private void btnClearSelection_Click( object sender, EventArgs e ) {
            for (int i = 0; i < chNoiseSymbols.Items.Count; ++i) {
                chNoiseSymbols.SetItemCheckState(i, CheckState.Unchecked);
            }
        }

        private void btnDenoise_Click( object sender, EventArgs e ) {
            // Setting DialogResult before Close makes the caller see OK even though Close alone
            // would end the dialog.
            DialogResult = DialogResult.OK;
            Close();
        }

        public List<Char> GetNoiseList() {
            List<Char> noiseList = new List<Char>();

            for (int i = 0; i < chNoiseSymbols.Items.Count; ++i) {
                if (chNoiseSymbols.GetItemCheckState(i) == CheckState.Checked) {
                    // The cast unboxes the item, so it relies on FillList having added each
                    // NoiseChar as a Char.
                    noiseList.Add((Char)chNoiseSymbols.Items[i]);
                }
            }
            return noiseList;
        }

        private void chNoiseSymbols_SelectedIndexChanged(object sender, EventArgs e) {
            tbNoiseExample.Clear();
            StringBuilder str = new StringBuilder();
            // SelectedIndex matches a _noiseList position because FillList added items in list
            // order; each stored index picks one TocLine, and every line is followed by a newline.
            foreach (int i in _noiseList[chNoiseSymbols.SelectedIndex].TbClipboardIndexList) {
                str.Append(_nodeContentList[i].TocLine + Environment.NewLine);
            }
            tbNoiseExample.Text = str.ToString();
        }
    }
}
