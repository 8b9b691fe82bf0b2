/*
 * Lets the user pick a text encoding for a file while previewing its contents in that encoding.
 * When the dialog is shown, the encoding is first detected from the file, the preview is loaded,
 * and the matching list entry is selected. Selecting an entry reloads the preview with that code
 * page and stores the result in Encoding, which the caller reads after OK. The list is built once
 * in the constructor from every encoding the runtime reports, sorted by display name. OK is
 * enabled only when the preview holds text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace PdfDjvuBookmarker
{
    public class EncodingSelector : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ComboBox _encodingSelector;
        private Panel panel1;
        private Button _ok;
        private Button _cancel;
        private RichTextBox _preview;

        /// <summary>
        /// Every available encoding, sorted by display name; the same items fill the combo box.
        /// </summary>
        private List<EncodingItem> _itemsAll;
        private System.ComponentModel.ComponentResourceManager _resources;

        public Encoding Encoding { get; set; }
        public string FileName { get; set; }

        public EncodingSelector()
        {
            // The combo box must exist before CreateItems fills it, so this call comes first.
            InitializeComponent();
            CreateItems();
            _resources = new System.ComponentModel.ComponentResourceManager(this.GetType());
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EncodingSelector));
            this._encodingSelector = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this._ok = new System.Windows.Forms.Button();
            this._cancel = new System.Windows.Forms.Button();
            this._preview = new System.Windows.Forms.RichTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _encodingSelector
            // 
            this._encodingSelector.AccessibleDescription = null;
            this._encodingSelector.AccessibleName = null;
            resources.ApplyResources(this._encodingSelector, "_encodingSelector");
            this._encodingSelector.BackgroundImage = null;
            this._encodingSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._encodingSelector.Font = null;
            this._encodingSelector.FormattingEnabled = true;
            this._encodingSelector.Name = "_encodingSelector";
            this._encodingSelector.SelectedIndexChanged += new System.EventHandler(this._encodingSelector_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this._ok);
            this.panel1.Controls.Add(this._cancel);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // _ok
            // 
            this._ok.AccessibleDescription = null;
            this._ok.AccessibleName = null;
            resources.ApplyResources(this._ok, "_ok");
            this._ok.BackgroundImage = null;
            this._ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._ok.Font = null;
            this._ok.Name = "_ok";
            this._ok.UseVisualStyleBackColor = true;
            // 
            // _cancel
            // 
            this._cancel.AccessibleDescription = null;
            this._cancel.AccessibleName = null;
            resources.ApplyResources(this._cancel, "_cancel");
            this._cancel.BackgroundImage = null;
            this._cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancel.Font = null;
            this._cancel.Name = "_cancel";
            this._cancel.UseVisualStyleBackColor = true;
            // 
            // _preview
            // 
            this._preview.AccessibleDescription = null;
            this._preview.AccessibleName = null;
            resources.ApplyResources(this._preview, "_preview");
            this._preview.BackgroundImage = null;
            this._preview.Font = null;
            this._preview.Name = "_preview";
            // 
            // EncodingSelector
            // 
            this.AcceptButton = this._ok;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this._cancel;
            this.Controls.Add(this._preview);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._encodingSelector);
            this.Font = null;
            this.Icon = null;
            this.Name = "EncodingSelector";
            this.Shown += new System.EventHandler(this.EncodingSelector_Shown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void CreateItems()
        {
            EncodingInfo[] ei = Encoding.GetEncodings();

            _itemsAll = new List<EncodingItem>();
            EncodingItem item;
            foreach (var info in ei)
            {
                item = new EncodingItem(info);
                _itemsAll.Add(item);
            }
            // Sorting uses EncodingItem.CompareTo, which orders by display name.
            _itemsAll.Sort();
            _encodingSelector.Items.AddRange(_itemsAll.ToArray());
        }

        /// <summary>
        /// Matches by the item's "name - codepage" text and returns false, leaving the selection
        /// unchanged, when no entry matches; setting SelectedIndex raises SelectedIndexChanged,
        /// which reloads the preview.
        /// </summary>
        private bool SelectEncoding(string itemText)
        {
            for (int i = 0; i < _encodingSelector.Items.Count;i++)
            {
                if (_encodingSelector.Items[i].ToString() == itemText)
                {
                    _encodingSelector.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        private void _encodingSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                EncodingItem item = (EncodingItem)_encodingSelector.SelectedItem;
                // The chosen code page replaces Encoding, so the Init call below decodes the file
                // with it instead of detecting it.
                Encoding = Encoding.GetEncoding(item.CodePage);

                Init();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void Init()
        {
            // With no FileName nothing is loaded and the preview and OK state stay as they were.
            if (FileName != null)
            {
                StringBuilder sb = new StringBuilder();

                System.IO.StreamReader reader =
                    Encoding == null ? 
                            // automatically determines encoding from BOM
                            Multilang.EncodingUtility.OpenTextFile(FileName) : 
                            // uses specified encoding
                            new System.IO.StreamReader(FileName, Encoding, false);

                // set actual encoding
                Encoding = reader.CurrentEncoding;

                while (!reader.EndOfStream)
                {
                    sb.AppendLine(reader.ReadLine());
                }
                reader.Close();

                _preview.Text = sb.ToString();
                // An empty or blank-producing file keeps OK disabled, so the dialog cannot confirm
                // an encoding with nothing shown.
                _ok.Enabled = !string.IsNullOrEmpty(_preview.Text);
            }
        }

        private void EncodingSelector_Shown(object sender, EventArgs e)
        {
            // Encoding is cleared so Init detects the encoding from the file rather than reusing a
            // value from an earlier showing.
            _ok.Enabled = false;
            Encoding = null;

            Init();
            // Builds the "name - codepage" text of the detected encoding to find its list entry;
            // selecting it runs SelectedIndexChanged and loads the preview a second time with that
            // code page.
            SelectEncoding(GetEncodingString());
        }

        string GetEncodingString()
        {
            // Uses the same "name - codepage" pattern as EncodingItem.ToString so SelectEncoding
            // can compare the two strings.
            return string.Format("{0} - {1}", Encoding.EncodingName, Encoding.CodePage);
        }
        
        internal void Translate(Localizer.Locale locale)
        {
            locale.TranslateForm(this, null);
        }

    }

    /// <summary>
    /// One combo box entry: a code page with its display name, shown as "name - codepage" and
    /// sorted by name.
    /// </summary>
    class EncodingItem : IComparable
    {
        private int codePage;
        private string name;

        public EncodingItem(EncodingInfo info)
        {
            codePage = info.CodePage;
            name = info.GetEncoding().EncodingName;
        }

        public bool IsRussian()
        {
            // True when the display name contains "Cyrillic" or "Unicode", compared
            // case-sensitively.
            return name.Contains("Cyrillic") || name.Contains("Unicode");
        }

        public bool IsMinumum()
        {
            // Cyrillic encoding
            return CodePage == 1251 ||
                // UTC_8 can open all languages but can't save non system lang
                // so it seems "maximum makes no sense"
                CodePage == 65001;
        }

        public int CodePage
        {
            get { return codePage; }
        }
        
        public override string ToString()
        {
            return string.Format("{0} - {1}", name, CodePage);
        }

        #region IComparable Members
        public int CompareTo(object obj)
        {
            // Anything that is not an EncodingItem sorts before this item.
            if (!(obj is EncodingItem))
            {
                return -1;
            }
            return string.Compare(name, ((EncodingItem)obj).name);
        }
        #endregion
    }
}
