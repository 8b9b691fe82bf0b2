namespace PdfDjvuBookmarker.TreeControl
{
  partial class LevelTemplate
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LevelTemplate));
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.textBox2 = new System.Windows.Forms.RichTextBox();
      this.cbTemplate = new System.Windows.Forms.ComboBox();
      this.SuspendLayout();
      // 
      // btnOk
      // 
      resources.ApplyResources(this.btnOk, "btnOk");
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Name = "btnOk";
      this.btnOk.UseVisualStyleBackColor = true;
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // textBox2
      // 
      resources.ApplyResources(this.textBox2, "textBox2");
      this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBox2.Name = "textBox2";
      this.textBox2.ReadOnly = true;
      // 
      // cbTemplate
      // 
      resources.ApplyResources(this.cbTemplate, "cbTemplate");
      this.cbTemplate.FormattingEnabled = true;
      this.cbTemplate.Items.AddRange(new object[] {
            resources.GetString("cbTemplate.Items"),
            resources.GetString("cbTemplate.Items1"),
            resources.GetString("cbTemplate.Items2"),
            resources.GetString("cbTemplate.Items3"),
            resources.GetString("cbTemplate.Items4"),
            resources.GetString("cbTemplate.Items5")});
      this.cbTemplate.Name = "cbTemplate";
      this.cbTemplate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbTemplate_KeyDown);
      // 
      // LevelTemplate
      // 
      this.AcceptButton = this.btnOk;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ControlBox = false;
      this.Controls.Add(this.cbTemplate);
      this.Controls.Add(this.textBox2);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOk);
      this.Name = "LevelTemplate";
      this.ShowInTaskbar = false;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LevelTemplate_FormClosing);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.RichTextBox textBox2;
    private System.Windows.Forms.ComboBox cbTemplate;
  }
}
