namespace PdfDjvuBookmarker.DestinationEditor
{
    partial class LocalPage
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocalPage));
            this.label1 = new System.Windows.Forms.Label();
            this._pageNumber = new System.Windows.Forms.NumericUpDown();
            this._x = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this._locationGroup = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this._y = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._pageNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._x)).BeginInit();
            this._locationGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._y)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            this._pageNumber.ValueChanged += new System.EventHandler(this._pageNumber_ValueChanged);
            this._pageNumber.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditorKeyUp);
            // 
            // _x
            // 
            resources.ApplyResources(this._x, "_x");
            this._x.DecimalPlaces = 2;
            this._x.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._x.Name = "_x";
            this._x.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditorKeyUp);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _locationGroup
            // 
            resources.ApplyResources(this._locationGroup, "_locationGroup");
            this._locationGroup.Controls.Add(this.label4);
            this._locationGroup.Controls.Add(this._y);
            this._locationGroup.Controls.Add(this.label3);
            this._locationGroup.Controls.Add(this._x);
            this._locationGroup.Controls.Add(this.label2);
            this._locationGroup.ForeColor = System.Drawing.SystemColors.InfoText;
            this._locationGroup.Name = "_locationGroup";
            this._locationGroup.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label4.Name = "label4";
            // 
            // _y
            // 
            resources.ApplyResources(this._y, "_y");
            this._y.DecimalPlaces = 2;
            this._y.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._y.Name = "_y";
            this._y.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditorKeyUp);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // LocalPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._locationGroup);
            this.Controls.Add(this._pageNumber);
            this.Controls.Add(this.label1);
            this.Name = "LocalPage";
            ((System.ComponentModel.ISupportInitialize)(this._pageNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._x)).EndInit();
            this._locationGroup.ResumeLayout(false);
            this._locationGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._y)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown _pageNumber;
        private System.Windows.Forms.NumericUpDown _x;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox _locationGroup;
        private System.Windows.Forms.NumericUpDown _y;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
