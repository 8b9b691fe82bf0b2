namespace PdfDjvuBookmarker
{
    partial class About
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this._logo = new System.Windows.Forms.PictureBox();
            this._productName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._version = new System.Windows.Forms.Label();
            this._ok = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._logo)).BeginInit();
            this.SuspendLayout();
            // 
            // _logo
            // 
            resources.ApplyResources(this._logo, "_logo");
            this._logo.Name = "_logo";
            this._logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._logo.TabStop = false;
            // 
            // _productName
            // 
            resources.ApplyResources(this._productName, "_productName");
            this._productName.Name = "_productName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _version
            // 
            resources.ApplyResources(this._version, "_version");
            this._version.Name = "_version";
            // 
            // _ok
            // 
            resources.ApplyResources(this._ok, "_ok");
            this._ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._ok.Name = "_ok";
            this._ok.UseVisualStyleBackColor = true;
            // 
            // About
            // 
            this.AcceptButton = this._ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._ok;
            this.Controls.Add(this._ok);
            this.Controls.Add(this._version);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._productName);
            this.Controls.Add(this._logo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            ((System.ComponentModel.ISupportInitialize)(this._logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox _logo;
        private System.Windows.Forms.Label _productName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _version;
        private System.Windows.Forms.Button _ok;
    }
}
