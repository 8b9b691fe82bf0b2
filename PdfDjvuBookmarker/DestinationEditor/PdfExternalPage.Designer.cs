namespace PdfDjvuBookmarker.DestinationEditor
{
    partial class PdfExternalPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PdfExternalPage));
            this.label1 = new System.Windows.Forms.Label();
            this._fileName = new System.Windows.Forms.TextBox();
            this._fileSelector = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this._pageNumber = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this._pageNumber)).BeginInit();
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
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // _pageNumber
            // 
            resources.ApplyResources(this._pageNumber, "_pageNumber");
            this._pageNumber.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._pageNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._pageNumber.Name = "_pageNumber";
            this._pageNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._pageNumber.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditorKeyUp);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Name = "label2";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // PdfExternalPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this._pageNumber);
            this.Controls.Add(this.label5);
            this.Controls.Add(this._fileSelector);
            this.Controls.Add(this._fileName);
            this.Controls.Add(this.label1);
            this.Name = "PdfExternalPage";
            ((System.ComponentModel.ISupportInitialize)(this._pageNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _fileName;
        private System.Windows.Forms.Button _fileSelector;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown _pageNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
