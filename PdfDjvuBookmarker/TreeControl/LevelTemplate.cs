/*
 * Dialog that asks for a level template through an editable combo box. Enter closes it with OK and
 * Escape with Cancel. On every close, Cancel included, Template receives the combo box text, so
 * callers must check DialogResult before using it.
 */
using System.Windows.Forms;
using System.Resources;

using Localizer;
using System.ComponentModel;

namespace PdfDjvuBookmarker.TreeControl
{
  public partial class LevelTemplate : Form
  {
    private ComponentResourceManager _resources;

    public string Template { get; set; }

    /// <summary>
    /// Passes the whole form to the locale so its texts are translated.
    /// </summary>
    public void Translate(Locale locale)
    {
      locale.TranslateForm(this, null);
    }

    public LevelTemplate()
    {
      InitializeComponent();
      _resources = new ComponentResourceManager(this.GetType());
    }

    private void tbTemplate_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        DialogResult = DialogResult.OK;
        this.Close();
      }
    }

    private void LevelTemplate_FormClosing(object sender, FormClosingEventArgs e)
    {
      this.Template = this.cbTemplate.Text;
    }

    private void cbTemplate_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Escape:
          DialogResult = DialogResult.Cancel;
          this.Close();
          break;
        case Keys.Return:
          DialogResult = DialogResult.OK;
          this.Close();
          break;
      }
    }
  };
};
