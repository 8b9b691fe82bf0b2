/*
 * Edits a list of entries in _tbClipboard whose lines carry page numbers, and navigates an error
 * report shown in _tbReport. AddReport writes report line i and _errorList[i] together, so every
 * report lookup by line index depends on the two staying aligned; ShowFiltered keeps them aligned
 * when it shrinks the report. Errors are found again by searching for their recorded text near the
 * recorded line, because earlier edits shift lines. Merge methods ask through a MemoryBox dialog,
 * and the "to all" answers persist in fields until Init resets them. Every edit rewrites the whole
 * Text through ReplaceLine or a full rebuild, then ScrollToLine selects the affected line again.
 */
using Localizer;
using System;
using System.Collections.Generic;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TextControl
{
    /// <summary>
    /// Holds the text of a reported line and the zero-based index it had in _tbClipboard when it
    /// was reported, so the line can be found again after edits.
    /// </summary>
    struct ErrorDescription
    {
        public string Text;
        public int Line;

        public ErrorDescription(string text, int line)
        {
            Text = text;
            Line = line;
        }
    }

    /// <summary>
    /// Owns no text itself: all content lives in the two RichTextBox controls passed to the
    /// constructor.
    /// </summary>
    public class TextEditor
    {
        private ResourceManager _locRM;

        /// <summary>
        /// Last mode given to EqualNearest; the parameterless overload repeats it. It starts as
        /// Next.
        /// </summary>
        Nearest _equalMode;

        readonly RichTextBox _tbClipboard;
        readonly RichTextBox _tbReport;

        // Номер ошибки, которая сейчас выделена.
        int _errorLine;
        /// <summary>
        /// Entry i belongs to report line i, because AddReport appends both together.
        /// </summary>
        readonly List<ErrorDescription> _errorList;
        MemoryBox _memoryBox;

        /// <summary>
        /// Call before building a new report: it drops old errors and clears the remembered merge
        /// and hyphen answers, so the next merge prompts again.
        /// </summary>
        public void Init()
        {
            _errorLine = 0;
            _errorList.Clear();

            // При каждом вызове Merge..Lines
            // будем запрашивать об объединении ненумерованных строк, пока не скажем Yes
            _mergeAllNext = false;
            _mergeAllPrev = false;
            _deleteDefis = MemoryBoxResult.No;
        }

        public TextEditor(RichTextBox tbClipboard, RichTextBox tbReport, ResourceManager locRM)
        {
            _tbClipboard = tbClipboard;
            _tbReport = tbReport;
            _errorList = new List<ErrorDescription>();

            // Created once and kept, so Translate can localize the same dialog that the merges
            // show.
            _memoryBox = new MemoryBox();
            _locRM = locRM;
            _equalMode = Nearest.Next;
        }

        /// <summary>
        /// Maps the caret line in the report directly to an _errorList index and jumps to that
        /// error; a blank report line is ignored.
        /// </summary>
        public void SelectError()
        {
            if (_tbReport.Lines.Length > 0)
            {
                int i = _tbReport.GetLineFromCharIndex(_tbReport.SelectionStart);
                // A localized message appears only when the error text can no longer be found near
                // its recorded line.
                if ((_tbReport.Lines[i] != "") && !SelectErrorLine(i))
                    MessageBox.Show(_locRM.GetString("TocTooChanged"));
            }
        }

        public void AddReport(string s, int line, string message, StringBuilder report)
        {
            report.Append(_locRM.GetString("Line") + (line + 1) + " - " + message + " : " + s + Environment.NewLine);
            _errorList.Add(new ErrorDescription(s, line));
        }

        void ScrollToLine(int line)
        {
            if ( _tbClipboard.Lines.Length > 0)
            {
                if (line == 0)
                {
                    // Установим _tbClipboard.SelectionStart на то же место, что было раньше.
                    _tbClipboard.SelectionStart = _tbClipboard.GetFirstCharIndexFromLine(line);
                    _tbClipboard.SelectionLength = _tbClipboard.Lines[line].Length;
                    _tbClipboard.ScrollToCaret();
                }
                else
                {
                    _tbClipboard.SelectionStart = _tbClipboard.GetFirstCharIndexFromLine(line - 1);
                    _tbClipboard.SelectionLength = _tbClipboard.Lines[line - 1].Length;
                    // Как только вызывается ScrollToCaret, происходит весь скроллинг. То есть
                    // по идее ошибки возникать не должны.
                    _tbClipboard.ScrollToCaret();
                    // Вернём выделение.
                    _tbClipboard.SelectionStart = _tbClipboard.GetFirstCharIndexFromLine(line);
                    _tbClipboard.SelectionLength = _tbClipboard.Lines[line].Length;
                }
            }
        }

        /// <summary>
        /// Выделить и показать searchLine, если её значение равно searchText
        /// </summary>
        /// <param name="searchLine">В какой строке будем искать.</param>
        /// <param name="searchText">Что будем искать.</param>
        /// <returns>Нашли или нет.</returns>
        bool FindLine(int searchLine, string searchText)
        {
            bool isFind = false;
            // The bounds check lets callers probe indexes outside the text. The comparison is
            // exact and untrimmed, so any change to the line's spacing makes it fail.
            if ((searchLine >= 0) && (searchLine < _tbClipboard.Lines.Length) && (_tbClipboard.Lines[searchLine] == searchText))
            {
                ScrollToLine(searchLine);

                // Для того, чтобы выделение было постоянным.
                _tbClipboard.Focus();
                isFind = true;
            }
            return isFind;
        }

        bool SelectErrorLine(int index)
        {
            string s = _errorList[index].Text;
            // Стараемся перейти к тому месту, в котором строчки были при возникновении ошибки.
            bool isFind = FindLine(_errorList[index].Line, s);

            // Строк возможно стало больше - выделяем также и строки выше и ниже. Ищем до первого
            // нахождения.
            if (!isFind)
                for (int j = 1; j < 100; j++)
                {
                    isFind = FindLine(_errorList[index].Line - j, s);
                    if (!isFind) 
                        isFind = FindLine(_errorList[index].Line + j, s);
                    if (isFind)
                        break;
                }

            if (isFind)
            {
                // Выделие ошибки в _Report.
                _tbReport.Select(_tbReport.GetFirstCharIndexFromLine(index), _tbReport.Lines[index].Length);
                _errorLine = index;
            }
            return isFind;
        }


        // Установка номера страницы в одной строке с записью в _tbClipboard в текущей строке с учётом следуюшей.
        // Если же у текущей строки номер страницы есть, то ничего не делается.
        // Если в текущей строке и в последующей номеров страниц нет, то также ничего не происходит.
        public void SetPageNumber()
        {
            // Example: the current line is "Chapter" and the next is "Intro 12"; the current line
            // becomes "Chapter 12" and the next line is left as it is. The last line has no next
            // line, so nothing happens there.
            int currentLine = _tbClipboard.GetLineFromCharIndex(_tbClipboard.SelectionStart);
            if (currentLine < _tbClipboard.Lines.Length - 1)
            {
                // Номер страницы из следующей строки делается обязательно концевым, независимо
                // от того, стоял ли он в начале или там вообще не было номеров.
                string nextLine = _tbClipboard.Lines[currentLine + 1].Trim(' ');
                string currentLineTr = _tbClipboard.Lines[currentLine].Trim(' ');

                if (GetPageNumber(currentLineTr) == "")
                {
                    string pageNumber = GetPageNumber(nextLine);
                    if (pageNumber != "")
                    {
                        ReplaceLine(currentLine, currentLineTr + " " + pageNumber);
                        ScrollToLine(currentLine);
                    }
                }
            }
        }

        /// <summary>
        /// A plain substring test against each report line, so text contained in a longer reported
        /// line also counts.
        /// </summary>
        bool IsInReport(string s)
        {
            foreach (string line in _tbReport.Lines)
            {
                if (line.Contains(s))
                    return true;
            }

            return false;
        }

        // Переставить номер страницы из начала строки в конец.
        public void PageNumberToEnd()
        {
            if (_tbClipboard.Lines.Length > 0)
            {
                int currentLine = _tbClipboard.GetLineFromCharIndex(_tbClipboard.SelectionStart);
                string currentLineTr = _tbClipboard.Lines[currentLine].Trim(' ');

                string pageNumber = GetPageNumberFromLeft(currentLineTr);
                if (pageNumber != "")
                {
                    ReplaceLine(currentLine, currentLineTr.Substring(pageNumber.Length).Trim(' ') + " " + pageNumber);
                    ScrollToLine(currentLine);
                }
            }
        }


        /// <summary>
        /// Drops empty lines and single-character lines that are not a letter or digit: "-" is
        /// removed and "5" is kept. AppendLine leaves a trailing line break.
        /// </summary>
        public void ClearFreeLines()
        {
            var lines = new StringBuilder();
            foreach (string line in _tbClipboard.Lines)
                //Пустые строки убираем тоже
                if ((line.Length != 0) && ((line.Length != 1) || (char.IsLetterOrDigit(line[0]))))
                    lines.AppendLine(line);
            _tbClipboard.Text = lines.ToString();
        }

        /// <summary>
        /// These three fields remember the dialog answers between calls; Init resets all three.
        /// </summary>
        bool _mergeAllNext;
        bool _mergeAllPrev;
        MemoryBoxResult _deleteDefis;

        // Слить текущую и предыдущую строки с учётом номеров страниц.
        // Те строки, в которых совершена ошибка выделены, пустые строки выделены тоже.
        public void MergePrevLine()
        {
            // Example: the previous line is "Intro 5" and the current line is "part two", giving
            // "Intro part two 5". Nothing happens if the current line already ends with a number.
            int curLine = _tbClipboard.GetLineFromCharIndex(_tbClipboard.SelectionStart);

            if (curLine > 0)
            {
                // Уже обрезанные строки.
                string prevLine = _tbClipboard.Lines[curLine - 1].Trim(' ');
                string curLineTr = _tbClipboard.Lines[curLine].Trim(' ');

                if (GetPageNumber(curLineTr) == "")
                {
                    string pageNumber = GetPageNumber(prevLine);
                    MemoryBoxResult isCollapseWithoutNumber = MemoryBoxResult.Yes;
                    if (pageNumber == "")
                    {
                        // Сливаем только если предыдущая строка тоже не нумерованная. 
                        if (!_mergeAllPrev)
                            isCollapseWithoutNumber = _memoryBox.ShowMemoryDialog(_locRM.GetString("PrevLineAlsoUnnumbered"), _locRM.GetString("Merging"), MemoryBoxModes.YesToAll);
                        if (isCollapseWithoutNumber == MemoryBoxResult.YesToAll)
                            _mergeAllPrev = true;
                    }

                    // A No answer skips only this merge; Yes merges this time and asks again next
                    // time.
                    if ((pageNumber != "") || (isCollapseWithoutNumber != MemoryBoxResult.No))
                    {
                        // Нельзя просто сделать Trim, была бы потеряна информация о номере,
                        // поэтому делаем так.
                        prevLine = prevLine.Substring(0, prevLine.Length - pageNumber.Length).Trim(' ');
                        
                        _tbClipboard.GetFirstCharIndexFromLine(curLine - 1);

                        // deltaPrev -1 makes the replacement start at the previous line, so both
                        // lines collapse into one.
                        ReplaceLine(curLine, prevLine + " " + curLineTr + " " + pageNumber, -1, 0);
                        ScrollToLine(curLine - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Applies MergePrevLine to the first error that can still be found, then to each later
        /// one. The batch flag suppresses the "last error" message that would otherwise end the
        /// loop.
        /// </summary>
        public void MergePrevLines()
        {
            if (FindFirstError())
            {
                MergePrevLine();
                while (FindNextError(true))
                {
                    MergePrevLine();
                }
            }
        }

        public void MergeNextLines()
        {
            if (FindFirstError())
            {
                MergeNextLine();
                while (FindNextError(true))
                {
                    MergeNextLine();
                }
            }
        }

        /// <summary>
        /// Joins the next line onto the current one with a space. An empty current line is joined
        /// with no separator. If the line is longer than 2 characters and ends with '-', the user
        /// may drop the hyphen and join directly: "exam-" and "ple 5" give "example 5".
        /// </summary>
        public void MergeNextLine()
        {
            int curLine = _tbClipboard.GetLineFromCharIndex(_tbClipboard.SelectionStart);

            if (curLine < _tbClipboard.Lines.Length - 1)
            {
                string nextLine = _tbClipboard.Lines[curLine + 1].Trim(' ');
                string curLineTr = _tbClipboard.Lines[curLine].Trim(' ');

                string lastCharSeparator = " ";
                if (curLineTr == "")
                {
                    lastCharSeparator = "";
                } else 
                    if (curLineTr.Length > 2 && _deleteDefis != MemoryBoxResult.NoToAll &&
                        curLineTr[curLineTr.Length - 1] == '-')
                {
                    // YesToAll and NoToAll are remembered, and NoToAll also stops the hyphen check
                    // in the condition above.
                    if (_deleteDefis != MemoryBoxResult.YesToAll)
                        _deleteDefis = _memoryBox.ShowMemoryDialog(_locRM.GetString("Hyphen") + Environment.NewLine + _locRM.GetString("DeleteHyphen"), _locRM.GetString("Merging"), MemoryBoxModes.YesToAllNoToAll);
                    if (_deleteDefis == MemoryBoxResult.Yes || _deleteDefis == MemoryBoxResult.YesToAll)
                    {
                        curLineTr = curLineTr.Substring(0, curLineTr.Length - 1);
                        lastCharSeparator = "";
                    }
                }

                string pageNumber = GetPageNumber(curLineTr);
                // Сливаем только если строка не содержит номер страницы.


                if ((pageNumber == "") || ((pageNumber != "") && (IsInReport(curLineTr))))
                {
                    string nextPageNumber = GetPageNumber(nextLine);
                    MemoryBoxResult isCollapseWithoutNumber = MemoryBoxResult.Yes;
                    if (nextPageNumber == "")
                    {
                        // Сливаем только если следующая строка тоже не нумерованная. 
                        if (!_mergeAllNext)
                            isCollapseWithoutNumber = _memoryBox.ShowMemoryDialog(_locRM.GetString("NexLineAlsoUnnumbered"), _locRM.GetString("Merging"), MemoryBoxModes.YesToAll);
                        if (isCollapseWithoutNumber == MemoryBoxResult.YesToAll)
                            _mergeAllNext = true;
                    }

                    if ((nextPageNumber != "") || (isCollapseWithoutNumber != MemoryBoxResult.No))
                    {
                        // deltaNext 1 extends the replacement over the next line.
                        ReplaceLine(curLine, curLineTr + lastCharSeparator + nextLine, 0, 1);
                        ScrollToLine(curLine);
                    }
                }
            }
        }

        /// <summary>
        /// Selects the first error whose text can still be located and returns false if none can.
        /// </summary>
        public bool FindFirstError()
        {
            bool isFind = false;
            for (int i = 0; i < _errorList.Count; i++)
            {
                if (SelectErrorLine(i))
                {
                    isFind = true;
                    _errorLine = i;
                    break;
                }
            }

            return isFind;
        }

        public bool FindNextError()
        {
            return FindNextError(false);
        }

        /// <summary>
        /// Scans forward from the selected error. isBathFind suppresses the end-of-list message so
        /// batch loops finish quietly.
        /// </summary>
        public bool FindNextError(bool isBathFind)
        {
            if (_errorList.Count == 0)
                return false;

            bool isFind = false;
            for (int i = _errorLine + 1; i < _errorList.Count; i++)
            {
                if (SelectErrorLine(i))
                {
                    isFind = true;
                    break;
                }
            }

            if (isFind)
                _tbReport.ScrollToCaret();
            else
                if (!isBathFind)                
                    MessageBox.Show(_locRM.GetString("ItWasLastError"));

            return isFind;
        }

        /// <summary>
        /// Mirror of FindNextError going backwards, with a localized message when no earlier error
        /// is found.
        /// </summary>
        public void FindPrevError()
        {
            if (_errorList.Count == 0)
                return;

            bool isFind = false;
            for (int i = _errorLine - 1; i >= 0; i--)
            {
                if (SelectErrorLine(i))
                {
                    isFind = true;
                    break;
                }
            }
            if (isFind)
                _tbReport.ScrollToCaret();
            else
                MessageBox.Show(_locRM.GetString("ItWasFirstError"));
        }

        /// <summary>
        /// Returns the trailing digits after trailing whitespace is trimmed: "Intro 12 " gives
        /// "12", "Part2" gives "2", and "Intro" gives "".
        /// </summary>
        public static string GetPageNumber(string s)
        {
            s = s.TrimEnd();

            // Работа с регулярными выражениями - медленный метод. По максимуму
            // работу сделаем здесь.
            return Regex.Match(s, "\\d+$").Value;
        }


        /// <summary>
        /// Returns the run of leading digits, with no trimming: "12 Intro" gives "12", but " 12"
        /// gives "".
        /// </summary>
        public static string GetPageNumberFromLeft(string s)
        {
            var sb = new StringBuilder();
            if (s.Length == 0)
            {
                return "";
            }

            for (int i = 0; i < s.Length; i++)
            {
                if (!char.IsDigit(s[i]))
                    break;
                sb.Append(s[i]);
            }

            return sb.ToString();
        }

        public void RomanToArabic()
        {
            Roman.ToArabic(_tbClipboard);
        }

        /// <summary>
        /// filterIndex 1 keeps the lines with the localized monotone-error message and 2 keeps the
        /// unnumbered-error lines; any other value empties the report. The kept errors are copied
        /// in the same order, so the alignment survives.
        /// </summary>
        public void ShowFiltered(int filterIndex)
        {
            var lines = new StringBuilder();
            // Строки отчёта идут в порядке _errorList; оставляем в нём те же ошибки, что и в отчёте.
            var errors = new List<ErrorDescription>();
            string[] report = _tbReport.Lines;
            for (int i = 0; i < report.Length && i < _errorList.Count; i++)
            {
                // AddReport пишет "<Line> N - <сообщение> : <текст>".
                string line = report[i];
                if (((filterIndex == 1) & (line.Contains(" - " + _locRM.GetString("MonotoneError") + " : "))) ||
                    ((filterIndex == 2) & (line.Contains(" - " + _locRM.GetString("UnnumberedError") + " : "))))
                {
                    lines.AppendLine(line);
                    errors.Add(_errorList[i]);
                }
            }
            _tbReport.Text = lines.ToString();
            _errorList.Clear();
            _errorList.AddRange(errors);
            // Indexes now refer to the filtered list, so navigation restarts at the first entry.
            _errorLine = 0;
        }

        /// <summary>
        /// Uses the punctuation character that ends the current line as a placeholder. Scanning
        /// from the top, each line that ends with it and has no number receives the number of the
        /// line above, and that number carries on down a run. For example, "A 3", "B .", "C ."
        /// become "A 3", "B 3", "C 3".
        /// </summary>
        public void ReplaceSymbolToPageNumbers()
        {
            if (_tbClipboard.Lines.Length > 0)
            {
                string pageNumber = "";
                string priorPageNumber = "";
                string s = "";
                string symbol = "";

                int currentLine = _tbClipboard.GetLineFromCharIndex(_tbClipboard.SelectionStart);
                s = _tbClipboard.Lines[currentLine].TrimEnd();
                if (s.Length > 0 && char.IsPunctuation(s[s.Length - 1]))
                {
                    symbol = s.Substring(s.Length - 1, 1);
                    for (int i = 0; i < _tbClipboard.Lines.Length; i++)
                    {
                        s = _tbClipboard.Lines[i].Trim();
                        pageNumber = GetPageNumber(s);
                        if ((pageNumber == "") & (s.EndsWith(symbol, StringComparison.CurrentCultureIgnoreCase)) &
                            (priorPageNumber != ""))
                        {
                            // Only the symbol is removed, so a space before it stays and separates
                            // the number.
                            ReplaceLine(i,s.Substring(0, s.Length - symbol.Length) + priorPageNumber);
                            pageNumber = priorPageNumber;
                        }
                        priorPageNumber = pageNumber;
                    }
                    ScrollToLine(currentLine);
                }
                else
                    MessageBox.Show(_locRM.GetString("SelectedStringIsNotSymbolEnded"));
            }
        }

        /// <summary>
        /// Returns the number of the nearest numbered line above, or "" if there is none.
        /// </summary>
        string FindPrevPageNumber(int selectedLine)
        {
            string number = "";
            for (int i = selectedLine - 1; i >= 0; i--)
            {
                number = GetPageNumber(_tbClipboard.Lines[i]);
                if (number != "")
                    break;
            }
            return number;
        }

        /// <summary>
        /// Returns the number of the nearest numbered line below, or "" if there is none.
        /// </summary>
        string FindNextPageNumber(int selectedLine)
        {
            string number = "";
            for (int i = selectedLine + 1; i < _tbClipboard.Lines.Length; i++)
            {
                number = GetPageNumber(_tbClipboard.Lines[i]);
                if (number != "")
                    break;
            }
            return number;
        }

        /// <summary>
        /// Appends a neighbour's page number to the current line, asking first if the line already
        /// ends with a number. Example: with NextMinusOne and the next numbered line "X 10", " 9"
        /// is appended. The mode is stored so EqualNearest() repeats it.
        /// </summary>
        public void EqualNearest(Nearest equalMode)
        {
            if (_tbClipboard.Lines.Length > 0)
            {
                _equalMode = equalMode;
                string s;
                int pageNumber;
                int currentLine = _tbClipboard.GetLineFromCharIndex(_tbClipboard.SelectionStart);
                var answer = DialogResult.Yes;
                if (GetPageNumber(_tbClipboard.Lines[currentLine]) != "")
                {
                    answer = MessageBox.Show(_locRM.GetString("SelectedStringIsAlreadyNumberEnded"),
                                        "", MessageBoxButtons.YesNo);
                }
                if (answer == DialogResult.Yes)
                {
                    // Only Prev looks upward; Next, NextMinusOne and NextMinusTwo all read the
                    // next number below.
                    if (_equalMode == Nearest.Prev)
                        s = FindPrevPageNumber(currentLine);
                    else
                        s = FindNextPageNumber(currentLine);
                    // When no numbered neighbour exists, nothing is appended but the line is still
                    // selected.
                    if (s != "")
                    {
                        pageNumber = int.Parse(s);
                        if (_equalMode == Nearest.NextMinusOne)
                            pageNumber--;
                        if (_equalMode == Nearest.NextMinusTwo)
                            pageNumber = pageNumber - 2;
                        ReplaceLine(currentLine, _tbClipboard.Lines[currentLine] + " " + pageNumber);
                    }
                    ScrollToLine(currentLine);
                }
            }
        }

        private void ReplaceLine(int currentLine, string replacedLine)
        {
            ReplaceLine(currentLine, replacedLine, 0, 0);
        }
        private void ReplaceLine(int currentLine, string replacedLine, int deltaPrev, int deltaNext)
        {
            deltaNext++;
            int selectionStart = _tbClipboard.GetFirstCharIndexFromLine(currentLine + deltaPrev);
            if (currentLine == _tbClipboard.Lines.Length - deltaNext)
                _tbClipboard.Text = _tbClipboard.Text.Substring(0, selectionStart) + replacedLine;
            else
            {
                var selectionStartNext = _tbClipboard.GetFirstCharIndexFromLine(currentLine + deltaNext);
                _tbClipboard.Text = _tbClipboard.Text.Substring(0, selectionStart) 
                    + replacedLine + Environment.NewLine 
                    + _tbClipboard.Text.Substring(selectionStartNext, _tbClipboard.Text.Length - selectionStartNext);
            }
        }

        public void EqualNearest()
        {
            EqualNearest(_equalMode);
        }

        /// <summary>
        /// Replaces plain text inside the selection only, then selects the line where the selection
        /// began.
        /// </summary>
        public void ReplaceInSelection(string findText, string replaceText)
        {
            int saveCurrentLine = _tbClipboard.SelectionStart;
            // SelectedText.Length: Mono counts each line break of the selection twice in SelectionLength.
            var nextSelectionStart = _tbClipboard.SelectionStart + _tbClipboard.SelectedText.Length;
            _tbClipboard.Text = _tbClipboard.Text.Substring(0, _tbClipboard.SelectionStart) +
                                _tbClipboard.SelectedText.Replace(findText, replaceText) +
                                _tbClipboard.Text.Substring(nextSelectionStart,
                                                            _tbClipboard.Text.Length - nextSelectionStart);
            ScrollToLine(_tbClipboard.GetLineFromCharIndex(saveCurrentLine));
        }

        public void RegexpReplaceInSelection(string findText)
        {
            // The default replacement joins capture groups 1 and 3 with a space and ends with a
            // line break, dropping whatever group 2 matched.
            RegexpReplaceInSelection(findText, "$1 $3\n");
        }

        public void RegexpReplaceInSelection(string findText, string replaceText)
        {
            int saveCurrentLine = _tbClipboard.SelectionStart;
            // SelectedText.Length: Mono counts each line break of the selection twice in SelectionLength.
            var nextSelectionStart = _tbClipboard.SelectionStart + _tbClipboard.SelectedText.Length;
            _tbClipboard.Text = _tbClipboard.Text.Substring(0, _tbClipboard.SelectionStart) +
                                Regex.Replace(_tbClipboard.SelectedText, findText, replaceText) +
                                _tbClipboard.Text.Substring(nextSelectionStart,
                                                            _tbClipboard.Text.Length - nextSelectionStart);
            ScrollToLine(_tbClipboard.GetLineFromCharIndex(saveCurrentLine));
        }

        /// <summary>
        /// Turns "(" into a space and ")" into a line break: "Intro (5) more" becomes "Intro  5"
        /// and " more". Each source line also gets a trailing line break.
        /// </summary>
        public void ReplaceBrackets()
        {
            var lines = new StringBuilder();
            string s;
            foreach (string line in _tbClipboard.Lines)
            {
                s = line.Replace("(", " ");
                s = s.Replace(")", Environment.NewLine);
                lines.Append(s + Environment.NewLine);
            }
            _tbClipboard.Text = lines.ToString();
        }

        /// <summary>
        /// Localizes the dialog that the merge prompts use.
        /// </summary>
        internal void Translate(Locale locale)
        {
            locale.TranslateForm(_memoryBox, null);
        }
    }
}
