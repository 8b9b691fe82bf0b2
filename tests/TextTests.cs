/*
 * Checks the text pane with the UI culture set to English, so expected report lines can be built
 * from LocalStrings. Private fields and handlers are reached by reflection through Field and Call.
 * Report returns the report's non-empty lines. The tests cover the error kinds found by Check and
 * the tools that clear them, the fill-character replacement, the report filter, and turning text
 * into the tree and round-tripping it through the clipboard via MainForm.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PdfDjvuBookmarker;
using PdfDjvuBookmarker.TreeControl;
using TextControl;
using Xunit;
using Strings = TextControl.LocalStrings.LocalStrings;

namespace Tests
{
    /// <summary>The text pane: checking a table of contents, fixing it, and turning it into the tree.</summary>
    public class TextTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public TextTests()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Private).GetValue(o);
        }

        static void Call(object o, string name, params object[] args)
        {
            // The overload is picked by the runtime types of the arguments, so a null argument
            // throws on GetType.
            o.GetType().GetMethod(name, Private, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
        }

        static string[] Report(Text text)
        {
            return Field<RichTextBox>(text, "_tbReport").Lines.Where(l => l != "").ToArray();
        }

        static void Caret(RichTextBox editor, int line)
        {
            // Puts an empty selection at the start of a zero-based line, where the line tools act.
            editor.Select(editor.GetFirstCharIndexFromLine(line), 0);
        }

        [Fact]
        public void CheckReportsEachKindOfErrorAndTheToolsFixThem()
        {
            var text = new Text();
            RichTextBox editor = text.Editor;
            editor.Text = "Preface iii\nChapter one\n5\nChapter two 9\nChapter three 7\nIndex (p. 20)";
            text.Check();
            Assert.Equal(new[] {
                Strings.Line + "1 - " + Strings.UnnumberedError + " : Preface iii",
                Strings.Line + "2 - " + Strings.UnnumberedError + " : Chapter one",
                Strings.Line + "3 - " + Strings.OnlyNumber + " : 5",
                Strings.Line + "5 - " + Strings.MonotoneError + " : Chapter three 7",
                Strings.Line + "6 - " + Strings.UnnumberedError + " : Index (p. 20)" }, Report(text));

            var editorTools = Field<TextEditor>(text, "_textEditor");
            editorTools.RomanToArabic();
            Caret(editor, 1);
            editorTools.MergeNextLine();
            // Selections over several lines, as the user makes them for the replace tools.
            editor.SelectAll();
            editorTools.ReplaceInSelection("three 7", "three 12");
            editor.SelectAll();
            // The pattern captures a title, "p." and a number inside parentheses. The expected
            // text shows the result "Index 20".
            editorTools.RegexpReplaceInSelection(@"(.*) \((p\.) (\d+)\)");
            Assert.Equal("Preface 3\nChapter one 5\nChapter two 9\nChapter three 12\nIndex 20\n", editor.Text);

            text.Check();
            Assert.Equal(new[] { Strings.ErrorsNotFound }, Report(text));
        }

        [Fact]
        public void FillCharacterOfSuccessiveLinesBecomesThePageNumberAbove()
        {
            var text = new Text();
            RichTextBox editor = text.Editor;
            // The fill character is the Unicode ellipsis.
            editor.Text = "Chapter one 5\nSection a \u2026\nSection b \u2026\nChapter two 9";
            // With the caret on "Section a", the button gives both following fill lines the page 5
            // of "Chapter one" above them.
            Caret(editor, 1);
            Field<ToolStripButton>(text, "btnReplaceSymbol").PerformClick();
            Assert.Equal("Chapter one 5\nSection a 5\nSection b 5\nChapter two 9", editor.Text);
        }

        [Fact]
        public void FilterKeepsOneKindOfErrorAndItsLinesLeadToTheText()
        {
            var text = new Text();
            text.Editor.Text = "Intro 5\nPart 3\nNo number\nEnd 9";
            // Filter index 2 keeps only unnumbered lines. The monotone error of "Part 3" after
            // "Intro 5" is hidden, and ClearFilter brings it back as the second line.
            Field<ComboBox>(text, "cbFilter").SelectedIndex = 2;
            Assert.Equal(new[] { Strings.Line + "3 - " + Strings.UnnumberedError + " : No number" }, Report(text));

            // A click on the only report line selects its line in the text.
            RichTextBox report = Field<RichTextBox>(text, "_tbReport");
            // The click handler works from the report's caret position, so the caret is put inside
            // its single line first.
            report.Select(1, 0);
            Call(text, "_tbReport_MouseClick", report, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            Assert.Equal("No number", text.Editor.SelectedText);

            text.ClearFilter();
            Assert.Equal(2, Report(text).Length);
        }

        [Fact]
        public void NewTextBecomesTheTreeThroughTheMainWindow()
        {
            var form = new MainForm(new string[0]);
            Call(form, "CreateNew");
            var text = Field<Text>(form, "_text");
            // The blank line gives no node, so three nodes result.
            text.Editor.Text = "Intro 1\nChapter one 5\n\nIndex 9\n";
            Field<ToolStripButton>(text, "btnTree").PerformClick();

            var nodes = Field<Tree>(form, "_tree").Model.Nodes.Cast<MyNode>().ToArray();
            Assert.Equal(new[] { "Intro", "Chapter one", "Index" }, nodes.Select(n => n.Text));
            Assert.Equal(new[] { "1", "5", "9" }, nodes.Select(n => n.Destination.ToString()));
        }

        [Fact]
        public void ClipboardTextIsCheckedAndCopiedBack()
        {
            var form = new MainForm(new string[0]);
            Call(form, "UpdateComponents");  // as on load: nothing to save yet
            // The double space in the clipboard text is reduced to one in the editor.
            System.Windows.Forms.Clipboard.SetText("Intro  1\nChapter one\n");
            Call(form, "ImportClipboard");
            var text = Field<Text>(form, "_text");
            Assert.Equal("Intro 1\nChapter one\n", text.Editor.Text);
            Assert.Equal(new[] { Strings.Line + "2 - " + Strings.UnnumberedError + " : Chapter one" }, Report(text));

            System.Windows.Forms.Clipboard.Clear();
            // The menu handler is called directly, with the form as sender.
            Call(form, "miCopyToClipboard_Click", form, EventArgs.Empty);
            Assert.Equal("Intro 1\nChapter one\n", System.Windows.Forms.Clipboard.GetText());
        }
    }
}
