namespace PdfDjvuBookmarker
{
    partial class LocationViewer
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationViewer));
            this.panelXPosition = new System.Windows.Forms.Panel();
            this.panelLeftBase = new System.Windows.Forms.Panel();
            this.panelYPosition = new System.Windows.Forms.Panel();
            this.panelLeftTop = new System.Windows.Forms.Panel();
            this._picture = new System.Windows.Forms.PictureBox();
            this._toolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this._chEditPosition = new System.Windows.Forms.ToolStripButton();
            this._zero = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._grid = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._xPosition = new PdfDjvuBookmarker.HorizontalPosition();
            this._yPosition = new PdfDjvuBookmarker.VerticalPosition();
            this._vSensibility = new PdfDjvuBookmarker.SensibilityRegulator();
            this._hSensibility = new PdfDjvuBookmarker.SensibilityRegulator();
            this.panelXPosition.SuspendLayout();
            this.panelLeftBase.SuspendLayout();
            this.panelYPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picture)).BeginInit();
            this._toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelXPosition
            // 
            this.panelXPosition.Controls.Add(this._xPosition);
            resources.ApplyResources(this.panelXPosition, "panelXPosition");
            this.panelXPosition.Name = "panelXPosition";
            // 
            // panelLeftBase
            // 
            this.panelLeftBase.Controls.Add(this.panelYPosition);
            this.panelLeftBase.Controls.Add(this.panelLeftTop);
            resources.ApplyResources(this.panelLeftBase, "panelLeftBase");
            this.panelLeftBase.Name = "panelLeftBase";
            // 
            // panelYPosition
            // 
            this.panelYPosition.Controls.Add(this._yPosition);
            resources.ApplyResources(this.panelYPosition, "panelYPosition");
            this.panelYPosition.Name = "panelYPosition";
            // 
            // panelLeftTop
            // 
            resources.ApplyResources(this.panelLeftTop, "panelLeftTop");
            this.panelLeftTop.Name = "panelLeftTop";
            // 
            // _picture
            // 
            resources.ApplyResources(this._picture, "_picture");
            this._picture.Name = "_picture";
            this._picture.TabStop = false;
            this._picture.MouseMove += new System.Windows.Forms.MouseEventHandler(this._picture_MouseMove);
            this._picture.Click += new System.EventHandler(this._picture_Click);
            this._picture.MouseClick += new System.Windows.Forms.MouseEventHandler(this._picture_MouseClick);
            this._picture.Paint += new System.Windows.Forms.PaintEventHandler(this._picture_Paint);
            // 
            // _toolBar
            // 
            resources.ApplyResources(this._toolBar, "_toolBar");
            this._toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this._chEditPosition,
            this._zero,
            this.toolStripSeparator2,
            this._grid,
            this.toolStripLabel3,
            this._vSensibility,
            this.toolStripLabel4,
            this._hSensibility});
            this._toolBar.Name = "_toolBar";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // _chEditPosition
            // 
            this._chEditPosition.CheckOnClick = true;
            this._chEditPosition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this._chEditPosition, "_chEditPosition");
            this._chEditPosition.Name = "_chEditPosition";
            this._chEditPosition.Click += new System.EventHandler(this._chEditPosition_Click);
            // 
            // _zero
            // 
            this._zero.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this._zero, "_zero");
            this._zero.Name = "_zero";
            this._zero.Click += new System.EventHandler(this._zero_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // _grid
            // 
            this._grid.Checked = true;
            this._grid.CheckOnClick = true;
            this._grid.CheckState = System.Windows.Forms.CheckState.Checked;
            this._grid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this._grid, "_grid");
            this._grid.Name = "_grid";
            this._grid.Click += new System.EventHandler(this._grid_Click);
            // 
            // toolStripLabel3
            // 
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            this.toolStripLabel3.Name = "toolStripLabel3";
            // 
            // toolStripLabel4
            // 
            resources.ApplyResources(this.toolStripLabel4, "toolStripLabel4");
            this.toolStripLabel4.Name = "toolStripLabel4";
            // 
            // _xPosition
            // 
            resources.ApplyResources(this._xPosition, "_xPosition");
            this._xPosition.Maximum = 200;
            this._xPosition.Minimum = 0;
            this._xPosition.Name = "_xPosition";
            this.toolTip1.SetToolTip(this._xPosition, resources.GetString("_xPosition.ToolTip"));
            this._xPosition.Value = 70;
            this._xPosition.Click += new System.EventHandler(this._xPosition_Click);
            // 
            // _yPosition
            // 
            resources.ApplyResources(this._yPosition, "_yPosition");
            this._yPosition.Maximum = 100;
            this._yPosition.Minimum = 0;
            this._yPosition.Name = "_yPosition";
            this.toolTip1.SetToolTip(this._yPosition, resources.GetString("_yPosition.ToolTip"));
            this._yPosition.Value = 0;
            this._yPosition.Click += new System.EventHandler(this._yPosition_Click);
            // 
            // _vSensibility
            // 
            resources.ApplyResources(this._vSensibility, "_vSensibility");
            this._vSensibility.Name = "_vSensibility";
            this._vSensibility.Value = 50;
            // 
            // _hSensibility
            // 
            resources.ApplyResources(this._hSensibility, "_hSensibility");
            this._hSensibility.Name = "_hSensibility";
            this._hSensibility.Value = 100;
            // 
            // LocationViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._picture);
            this.Controls.Add(this.panelXPosition);
            this.Controls.Add(this.panelLeftBase);
            this.Controls.Add(this._toolBar);
            this.Name = "LocationViewer";
            this.Resize += new System.EventHandler(this.LocationViewer_Resize);
            this.panelXPosition.ResumeLayout(false);
            this.panelLeftBase.ResumeLayout(false);
            this.panelYPosition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._picture)).EndInit();
            this._toolBar.ResumeLayout(false);
            this._toolBar.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelXPosition;
        private System.Windows.Forms.Panel panelLeftBase;
        private System.Windows.Forms.Panel panelYPosition;
        private System.Windows.Forms.Panel panelLeftTop;
        private System.Windows.Forms.PictureBox _picture;
        private System.Windows.Forms.ToolStrip _toolBar;
        private System.Windows.Forms.ToolStripButton _chEditPosition;
        private System.Windows.Forms.ToolStripButton _zero;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private HorizontalPosition _xPosition;
        private VerticalPosition _yPosition;
        private SensibilityRegulator _hSensibility;
        private SensibilityRegulator _vSensibility;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripButton _grid;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolTip toolTip1;
#if ADOBE
        private AxAcroPDFLib.AxAcroPDF _pdfViewer;
#else
        private PdfImageViewer.PdfViewer _pdfViewer;
#endif
    }
}
