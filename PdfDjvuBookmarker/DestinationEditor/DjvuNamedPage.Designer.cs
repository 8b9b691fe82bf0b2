namespace PdfDjvuBookmarker.DestinationEditor
{
    partial class DjvuNamedPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DjvuNamedPage));
            this.label1 = new System.Windows.Forms.Label();
            this._namedPage = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _namedPage
            // 
            resources.ApplyResources(this._namedPage, "_namedPage");
            this._namedPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._namedPage.FormattingEnabled = true;
            this._namedPage.Name = "_namedPage";
            this._namedPage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditorKeyUp);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Name = "label2";
            // 
            // DjvuNamedPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this._namedPage);
            this.Controls.Add(this.label1);
            this.Name = "DjvuNamedPage";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox _namedPage;
        private System.Windows.Forms.Label label2;
    }
}
