namespace PdfImageViewer
{
    partial class PdfViewer
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox _pdfPictureBox;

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._pdfPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._pdfPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _pdfPictureBox
            // 
            this._pdfPictureBox.Location = new System.Drawing.Point(105, 61);
            this._pdfPictureBox.Name = "_pdfPictureBox";
            this._pdfPictureBox.Size = new System.Drawing.Size(100, 50);
            this._pdfPictureBox.TabIndex = 0;
            this._pdfPictureBox.TabStop = false;
            // 
            // PdfViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this._pdfPictureBox);
            this.Name = "PdfViewer";
            this.Size = new System.Drawing.Size(431, 395);
            ((System.ComponentModel.ISupportInitialize)(this._pdfPictureBox)).EndInit();
            this.ResumeLayout(false);

        }



        #endregion
    }
}
