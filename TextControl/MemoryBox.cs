/*
 * A question box that also offers "... to all" answers; the caller remembers those and stops asking.
 * MemoryBoxModes.YesToAll shows Yes, Yes to all and No; YesToAllNoToAll adds No to all.
 * Closing the box any other way answers No.
 */
using System;
using System.Windows.Forms;

namespace TextControl
{
    public class MemoryBox : Form
    {
        private Label _label;
        private FlowLayoutPanel panelButtons;
        private Button btnYes;
        private Button btnYesToAll;
        private Button btnNo;
        private Button btnNoToAll;

        /// <summary>
        /// The answer ShowMemoryDialog returns; only Answer and the reset before each showing set
        /// it.
        /// </summary>
        MemoryBoxResult _result;

        public MemoryBox()
        {
            InitializeComponent();
        }

        public MemoryBoxResult ShowMemoryDialog(string text, string caption, MemoryBoxModes mode)
        {
            _label.Text = text;
            Text = caption;
            // The flow panel closes up around the hidden button, so the other three stay side by
            // side.
            btnNoToAll.Visible = (mode == MemoryBoxModes.YesToAllNoToAll);
            // Reset before each showing, so a reused box does not keep the last answer and closing
            // it from the title bar gives No.
            _result = MemoryBoxResult.No;
            ShowDialog();
            return _result;
        }

        private void Answer(MemoryBoxResult result)
        {
            _result = result;
            // Closing ends the modal ShowDialog call, which then hands back _result.
            Close();
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            Answer(MemoryBoxResult.Yes);
        }

        private void btnYesToAll_Click(object sender, EventArgs e)
        {
            Answer(MemoryBoxResult.YesToAll);
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            Answer(MemoryBoxResult.No);
        }

        private void btnNoToAll_Click(object sender, EventArgs e)
        {
            Answer(MemoryBoxResult.NoToAll);
        }

        /// <summary>
        /// Enter presses Yes and Escape presses No, through the AcceptButton and CancelButton set
        /// below.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemoryBox));
            this._label = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnYesToAll = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnNoToAll = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // _label
            // 
            resources.ApplyResources(this._label, "_label");
            this._label.Dock = System.Windows.Forms.DockStyle.Fill;
            this._label.Name = "_label";
            this._label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelButtons
            // 
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.AutoSize = true;
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Controls.Add(this.btnYes);
            this.panelButtons.Controls.Add(this.btnYesToAll);
            this.panelButtons.Controls.Add(this.btnNo);
            this.panelButtons.Controls.Add(this.btnNoToAll);
            this.panelButtons.Name = "panelButtons";
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.AutoSize = true;
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnYesToAll
            // 
            resources.ApplyResources(this.btnYesToAll, "btnYesToAll");
            this.btnYesToAll.AutoSize = true;
            this.btnYesToAll.Name = "btnYesToAll";
            this.btnYesToAll.Click += new System.EventHandler(this.btnYesToAll_Click);
            // 
            // btnNo
            // 
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.AutoSize = true;
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnNoToAll
            // 
            resources.ApplyResources(this.btnNoToAll, "btnNoToAll");
            this.btnNoToAll.AutoSize = true;
            this.btnNoToAll.Name = "btnNoToAll";
            this.btnNoToAll.Click += new System.EventHandler(this.btnNoToAll_Click);
            // 
            // MemoryBox
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnNo;
            this.Controls.Add(this._label);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MemoryBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
