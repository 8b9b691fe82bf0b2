/*
 * The text pane of the main window: the table of contents typed, pasted or opened from TXT (Editor),
 * the report of its errors below it, and a button for each tool of TextEditor. Check reports the
 * lines without a page number, the lines holding only a number and the page numbers that go down;
 * a click on a report line selects that line in the editor, and the filter keeps one kind of error.
 * The tree button hands the text to the main window, which denoises it and builds the tree.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Localizer;

namespace TextControl
{
    public partial class Text : UserControl
    {
        public delegate bool NavigatePageDelegate(KeyEventArgs e);

        public delegate void DenoiseOutlineDelegate();

        private NavigatePageDelegate NavigatePage;

        private DenoiseOutlineDelegate DenoiseOutline;

        readonly TextEditor _textEditor;

        // Нашла ли последняя проверка ошибки: только тогда строки отчёта ведут к строкам текста.
        bool _hasErrors;

        public RichTextBox Editor
        {
            get { return _editor; }
        }

        public Text()
        {
            InitializeComponent();
            // Mono lays a text box in a tool strip out by its preferred width, which is 0 there.
            tbFind.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
            tbReplace.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
            _textEditor = new TextEditor(_editor, _tbReport, TextControl.LocalStrings.LocalStrings.ResourceManager);
            cbFilter.SelectedIndex = 0;
        }

        public void OnNavigatePage(NavigatePageDelegate method)
        {
            NavigatePage = method;
        }

        public void OnDenoiseOutline(DenoiseOutlineDelegate method)
        {
            DenoiseOutline = method;
        }

        public void Translate(Locale locale)
        {
            _textEditor.Translate(locale);
        }

        public void CreateNew()
        {
            _editor.Clear();
            _tbReport.Clear();
            _hasErrors = false;
            _textEditor.Init();
            ClearFilter();
        }

        public void ClearFilter()
        {
            cbFilter.SelectedIndex = 0;
        }

        public void Check()
        {
            _textEditor.Init();
            var report = new StringBuilder();
            string[] lines = _editor.Lines;
            long prevNumber = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                // Пустые строки в дерево не попадают, их не проверяем.
                string line = lines[i].Trim();
                if (line == "")
                    continue;
                string pageNumber = TextEditor.GetPageNumber(line);
                if (pageNumber == "")
                    _textEditor.AddReport(lines[i], i, TextControl.LocalStrings.LocalStrings.UnnumberedError, report);
                else if (pageNumber == line)
                    _textEditor.AddReport(lines[i], i, TextControl.LocalStrings.LocalStrings.OnlyNumber, report);
                else
                {
                    long number = long.Parse(pageNumber);
                    if (number < prevNumber)
                        _textEditor.AddReport(lines[i], i, TextControl.LocalStrings.LocalStrings.MonotoneError, report);
                    prevNumber = number;
                }
            }

            _hasErrors = (report.Length > 0);
            if (!_hasErrors)
                report.Append(TextControl.LocalStrings.LocalStrings.ErrorsNotFound);
            _tbReport.Text = report.ToString();
            if (_hasErrors && cbFilter.SelectedIndex > 0)
                _textEditor.ShowFiltered(cbFilter.SelectedIndex);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            splitText.SplitterDistance = splitText.Height * 2 / 3;
        }

        private void _editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (NavigatePage != null)
                e.Handled = NavigatePage(e);
        }

        private void _tbReport_MouseClick(object sender, MouseEventArgs e)
        {
            if (_hasErrors)
                _textEditor.SelectError();
        }

        private void cbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Отчёт строится заново, чтобы фильтр выбирал из всех ошибок.
            if (_editor.Text != "")
                Check();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            Check();
        }

        private void btnFirstError_Click(object sender, EventArgs e)
        {
            _textEditor.FindFirstError();
        }

        private void btnPrevError_Click(object sender, EventArgs e)
        {
            _textEditor.FindPrevError();
        }

        private void btnNextError_Click(object sender, EventArgs e)
        {
            _textEditor.FindNextError();
        }

        private void btnMergePrev_ButtonClick(object sender, EventArgs e)
        {
            _textEditor.MergePrevLine();
        }

        private void miMergePrevLines_Click(object sender, EventArgs e)
        {
            _textEditor.MergePrevLines();
        }

        private void btnMergeNext_ButtonClick(object sender, EventArgs e)
        {
            _textEditor.MergeNextLine();
        }

        private void miMergeNextLines_Click(object sender, EventArgs e)
        {
            _textEditor.MergeNextLines();
        }

        private void btnTree_Click(object sender, EventArgs e)
        {
            if (DenoiseOutline != null)
                DenoiseOutline();
        }

        private void btnSetPageNumber_Click(object sender, EventArgs e)
        {
            _textEditor.SetPageNumber();
        }

        private void btnPageNumberToEnd_Click(object sender, EventArgs e)
        {
            _textEditor.PageNumberToEnd();
        }

        private void btnClearFreeLines_Click(object sender, EventArgs e)
        {
            _textEditor.ClearFreeLines();
        }

        private void btnEqualNearest_ButtonClick(object sender, EventArgs e)
        {
            _textEditor.EqualNearest();
        }

        private void miNearest_Click(object sender, EventArgs e)
        {
            _textEditor.EqualNearest((Nearest)((ToolStripItem)sender).Tag);
        }

        private void btnRomanToArabic_Click(object sender, EventArgs e)
        {
            _textEditor.RomanToArabic();
        }

        private void btnReplaceSymbol_Click(object sender, EventArgs e)
        {
            _textEditor.ReplaceSymbolToPageNumbers();
        }

        private void btnReplaceBrackets_Click(object sender, EventArgs e)
        {
            _textEditor.ReplaceBrackets();
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            _textEditor.ReplaceInSelection(tbFind.Text, tbReplace.Text);
        }

        private void btnRegexpReplace_Click(object sender, EventArgs e)
        {
            // Без замены - замена по умолчанию: название и номер из трёх групп шаблона.
            if (tbReplace.Text == "")
                _textEditor.RegexpReplaceInSelection(tbFind.Text);
            else
                _textEditor.RegexpReplaceInSelection(tbFind.Text, tbReplace.Text);
        }
    }
}
