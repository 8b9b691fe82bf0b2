/*
 * Switches the current thread's UI culture between Russian and English, and re-applies localized
 * strings from a form's resources to its controls. Setting Language changes CurrentUICulture, so
 * the Translate methods pick up the new language only when they run after it is set. TranslateForm
 * first sets tooltips on all nested controls through RecurControls. It then reflects over the
 * form's own private fields and reads keys named after each field.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using Aga.Controls.Tree;

namespace Localizer
{
	/// <summary>
	/// Russian is 0, so a new Locale reports Russian even though no culture is set until Language
	/// is assigned.
	/// </summary>
	public enum Languages
	{
        Russian = 0,
        English
	}

	public class Locale
	{
		Languages _language;

		public Languages Language
		{
			get { return _language; }
			set
			{
				_language = value;

				// Any value other than Russian, including an undefined value cast from int, falls
				// back to the neutral English culture.
				switch (_language)
				{
					case Languages.Russian:
						System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ru");
						break;
					default:
						System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
						break;
				}
			}
		}
		
		/// <summary>
		/// Goes through the Language setter, so the thread culture changes too.
		/// </summary>
		public void Invert()

		{
			if (Language == Languages.Russian)
				Language = Languages.English;
			else
				Language = Languages.Russian;
		}

		/// <summary>
		/// A missing or empty value, or any exception, leaves the control's existing tooltip in
		/// place.
		/// </summary>
		public void SetToolTip(Control control, ResourceManager resources, ToolTip toolTip)
		{
			control.SuspendLayout();
			try
			{
				string toolTipText = resources.GetObject(control.Name + ".ToolTipText") as string;
				if (toolTipText != null && toolTipText != "")
				{
					toolTip.SetToolTip(control, toolTipText);
				}
			}
			catch
			{ }
			control.ResumeLayout();
		}

		/// <summary>
		/// Walks all descendants depth-first and reads the '.ToolTip' key suffix. Each control's
		/// layout stays suspended until its subtree is done.
		/// </summary>
		void RecurControls(Control parent, ResourceManager resources, ToolTip toolTip)
		{
			foreach (Control control in parent.Controls)
			{
				control.SuspendLayout();
				try
				{
					string s = resources.GetObject(control.Name + ".ToolTip") as string;
					if (s != null && s != "")
					{
						toolTip.SetToolTip(control, s);
					}
				}
				catch
				{
				}
				if ((control.Controls != null) && (control.Controls.Count > 0))
					RecurControls(control, resources, toolTip);
				control.ResumeLayout();
			}
		}

		/// <summary>
		/// Handles only the form's direct children. Combo items use keys Name.Items, Name.Items1,
		/// Name.Items2 and so on, so the third item reads 'box.Items2'; a missing key keeps the
		/// current item.
		/// </summary>
		public void TranslateSimpleForm(Form form, System.ComponentModel.ComponentResourceManager resources)
		{
			foreach (Control control in form.Controls)
			{
				resources.ApplyResources(control, control.Name);
				if (control is ComboBox)
				{
					for (int i = 0; i < ((ComboBox)control).Items.Count; i++)
						((ComboBox)control).Items[i] = (string)resources.GetObject(((ComboBox)control).Name + ".Items" + (i < 1 ? "" : i.ToString())) ?? ((ComboBox)control).Items[i];
				}
			}
			resources.ApplyResources(form, "$this");
		}

		public void TranslateForm(Control control, ToolTip toolTip = null)
		{
			string s = null;
			Type ctrlType = control.GetType();
			// Bound to the control's runtime type, so lookups use that type's resources under the
			// current UI culture.
			ResourceManager resources = new ResourceManager(ctrlType);
			RecurControls(control, resources, toolTip);
			// DeclaredOnly skips inherited fields, so only fields declared on this exact type are
			// visited.
			FieldInfo[] fi = ctrlType.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			foreach (FieldInfo info in fi)
			{
				object o = info.GetValue(control);
				System.Reflection.PropertyInfo prop = info.FieldType.GetProperty("Text");
				// Only fields whose declared type has a Text property are handled, and this check
				// also gates the tooltip step.
				if (prop != null)
				{
					// для меню строка в стандартных ресурсах выглядит другим образом!
					if (o is Menu)
					{
						Menu menu = (Menu)info.GetValue(control);
						foreach (MenuItem mi in menu.MenuItems)
						{
							// Each menu item is matched back to its field by reference, so that
							// the field name can form the key.
							foreach (FieldInfo itemField in fi)
							{
								if (itemField.FieldType == typeof(MenuItem))
								{
									if (itemField.GetValue(control) == mi)
									{
										mi.Text = (string)resources.GetObject(itemField.Name + ".Text");
										break;
									}
								}
							}
						}
					}

					// These exclusions compare the Name of the control being translated, not the
					// combo box's own name.
					if (o is ComboBox &&
						control.Name != "EncodingSelector" &&
						control.Name != "_djvuNamedPage" &&
						control.Name != "_djvuExternalPage")
					{
						for (int i = 0; i < (o as ComboBox).Items.Count; i++)
						{
							string key = (o as ComboBox).Name + ".Items" + (i < 1 ? "" : i.ToString());
							(o as ComboBox).Items[i] = (string)resources.GetObject(key) ?? (o as ComboBox).Items[i];
						}

					}
					if (o is TreeView)
					{
						TreeView t = o as TreeView;
						for (int i = 0; i < t.Nodes.Count; i++)
						{
							// Nodes are numbered like combo items: Name.Nodes, Name.Nodes1, and so
							// on.
							string key = t.Name + ".Nodes" + (i == 0 ? "" : i.ToString());
							t.Nodes[i] = (TreeNode)resources.GetObject(key);
						}
					}
					if (o is TreeViewAdv)
					{
						TreeViewAdv treeView = o as TreeViewAdv;
						// These header keys are fixed rather than taken from the field name, and
						// the tree needs at least two columns.
						treeView.Columns[0].Header = (string)resources.GetObject("ItemText.Header");
						treeView.Columns[1].Header = (string)resources.GetObject("ItemClass.Header");
					}

					try
					{
						bool noTranslate = false;
						if (o is ToolStripItem)
						{
							object tag = (o as ToolStripItem).Tag;
							// A ToolStripItem whose Tag is '$DoNotTranslate' keeps its current
							// Text.
							if (tag != null && tag.ToString() == "$DoNotTranslate")
								noTranslate = true;
						}

						if (!noTranslate)
						{
							s = (string)resources.GetObject(info.Name + '.' + prop.Name);
							if (s != null && s != "" && o != null)
							{
								prop.SetValue(o, s, null);
							}
						}
					}
					catch
					{ }

					prop = info.FieldType.GetProperty("ToolTipText");
					if (prop != null)
					{
						try
						{
							s = (string)resources.GetObject(info.Name + '.' + prop.Name);
							if (s != null && s != "" && o != null)
							{
								prop.SetValue(o, s, null);
							}
						}
						catch
						{ }
					}
				}
			}

			// The caption is replaced for every control type except one named MainForm.
			if (control.GetType().Name != "MainForm")
				control.Text = (string)resources.GetObject("$this.Text");
		}
	}
}
