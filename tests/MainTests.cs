/*
 * Covers the MainForm side of the program: text and HTML tables of contents, the encoding dialog,
 * destination parsing, the destination editors and their dialog, and the localized destination
 * column. Sample builds one tree holding every destination kind, and Dump flattens a tree into
 * depth, title and destination lines, so a save-then-open round trip compares as two strings.
 * Controls the forms keep private are reached through Field, and private handlers are invoked by
 * reflection. Modal dialogs are driven from their Shown event or from a timer so that ShowDialog
 * returns on its own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Aga.Controls.Tree;
using PdfDjvuBookmarker;
using PdfDjvuBookmarker.Destination;
using PdfDjvuBookmarker.DestinationEditor;
using PdfDjvuBookmarker.TreeControl;
using Xunit;
using DjvuNamedPage = PdfDjvuBookmarker.Destination.DjvuNamedPage;
using Hyperlink = PdfDjvuBookmarker.Destination.Hyperlink;
using Undefined = PdfDjvuBookmarker.Destination.Undefined;

namespace Tests
{
    /// <summary>
    /// Jobs 5, 6 and 13: TXT and HTML tables of contents (with the encoding dialog), destinations parsed
    /// by DestinationCreator, the destination editors and their dialog, and the localized destination column.
    /// </summary>
    public class MainTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so a test that
        /// switches the UI culture, such as DestinationColumnFollowsTheLanguage, does not leave
        /// that culture to the tests that run after it.
        /// </summary>
        readonly CultureInfo _culture = Thread.CurrentThread.CurrentUICulture;

        public void Dispose()
        {
            Thread.CurrentThread.CurrentUICulture = _culture;
        }

        /// <summary>
        /// Reads a private instance field by reflection, looking only at fields the runtime type
        /// declares itself. A name that is not found makes GetField return null, and the call then
        /// throws NullReferenceException.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        static MyNode Node(string text, IDestination destination, params MyNode[] children)
        {
            // The children are attached in order, so the argument order sets the sibling order
            // seen in dumps.
            var node = new MyNode(text) { Destination = destination };
            foreach (MyNode child in children)
                node.Nodes.Add(child);
            return node;
        }

        /// <summary>A tree with every destination kind, three levels deep, titles with markup characters.</summary>
        static TreeModel Sample()
        {
            var model = new TreeModel();
            model.Nodes.Add(Node("Введение", new Page(1)));
            // The title holds <, & and quotes, and the hyperlink's query holds &. HTML saving must
            // escape these characters, and opening must restore them.
            model.Nodes.Add(Node("Глава 1 <a & \"b\">", new Page(3, 10.5f, 20),
                Node("Сайт", new Hyperlink("http://example.org/a?b=1&c=2"),
                    Node("Другой PDF", new Page("other.pdf", 4))),
                Node("Другая DjVu", new Page("book.djvu", 7)),
                Node("Имя", new DjvuNamedPage("#p2.djvu"))));
            model.Nodes.Add(Node("Файл", new PdfOpenFile(@"C:\books\a.pdf")));
            model.Nodes.Add(Node("Пусто", new Undefined()));
            return model;
        }

        /// <summary>The tree in pre-order as "depth:title:destination", checking the pre-order Ids where asked.</summary>
        static string Dump(TreeModel model, bool checkIds)
        {
            var sb = new StringBuilder();
            // id counts nodes in visiting order, so with checkIds each node's Id must equal its
            // pre-order index. In Sample, Введение is 0, Глава 1 is 1, Сайт is 2 and Другой PDF is
            // 3.
            int id = 0;
            // The delegate is assigned null first so that the lambda can refer to itself for the
            // recursion.
            Action<IEnumerable<Node>, int> walk = null;
            walk = (nodes, depth) =>
            {
                foreach (MyNode n in nodes)
                {
                    if (checkIds)
                        Assert.Equal(id, n.Id);
                    id++;
                    // Destinations appear only through ToHtmlString, so two trees dump alike when
                    // their depths, titles and destination texts agree.
                    sb.Append(depth + ":" + n.Text + ":" + n.Destination.ToHtmlString() + "\n");
                    walk(n.Nodes, depth + 1);
                }
            };
            walk(model.Nodes, 0);
            return sb.ToString();
        }

        [Fact]
        public void HtmlSaveAndOpenKeepTitlesNestingDestinationsAndPreOrderIds()
        {
            string file = Path.Combine(Paths.NewTempDir(), "toc.html");
            TreeModel model = Sample();
            Html.SaveTree(file, model);
            var read = new TreeModel();
            Html.OpenTree(file, read);
            // The source tree is dumped without checking Ids, because Sample sets none. The tree
            // that was read back must carry pre-order Ids, so opening has to assign them.
            Assert.Equal(Dump(model, false), Dump(read, true));
            // The Cyrillic title must appear as literal text in the file, not as character
            // references.
            Assert.Contains("Глава 1", File.ReadAllText(file));
        }

        [Fact]
        public void HtmlOpenReadsOtherListsAndRefusesAFileWithoutLinks()
        {
            string dir = Paths.NewTempDir();
            string file = Path.Combine(dir, "toc.htm");
            // A hand-written file with upper-case tags, single-quoted and unquoted href values,
            // markup and a line break inside a link title, an anchor with only a name, and a
            // nested OL.
            File.WriteAllText(file, "<HTML><BODY><h1>Contents</h1><OL>\n<LI><A HREF='#2'>Part <b>one</b>\n &amp; more</A>\n" +
                "<OL><LI><a href=#5>Inner</a></LI></OL>\n<LI><A name=x></A><a href=\"www.example.org\">Web</a></OL></BODY></HTML>");
            var model = new TreeModel();
            Html.OpenTree(file, model);
            // The inline markup is dropped and &amp; is decoded. The newline and its spaces
            // collapse to one space, the name-only anchor yields no node, and the nested list
            // becomes depth 1.
            Assert.Equal("0:Part one & more:#2\n1:Inner:#5\n0:Web:www.example.org\n", Dump(model, true));

            File.WriteAllText(file, "<html><body><p>No list here</p></body></html>");
            var error = Assert.Throws<Exception>(() => Html.OpenTree(file, new TreeModel()));
            // StartsWith rather than Equal: the message begins with the localized HasNotOutline
            // text and may carry more after it.
            Assert.StartsWith(LocRMSingleton.Instance.GetString("HasNotOutline"), error.Message);
        }

        [Fact]
        public void TxtSaveAndOpenKeepTheTreeAndPlainTextGoesToTheEditor()
        {
            string dir = Paths.NewTempDir();
            string treeFile = Path.Combine(dir, "tree.txt");
            TreeModel model = Sample();
            Txt.SaveTree(treeFile, model);
            var read = new TreeModel();
            bool treeMode = false;
            // treeMode starts false and comes back true, which shows that OpenFile recognised a
            // saved tree rather than plain text.
            Txt.OpenFile(treeFile, read, new RichTextBox(), ref treeMode, Encoding.UTF8);
            Assert.True(treeMode);
            Assert.Equal(Dump(model, false), Dump(read, true));

            string textFile = Path.Combine(dir, "text.txt");
            var editor = new RichTextBox { Text = "Оглавление\nГлава 1 ..... 3\nГлава 2 ..... 7" };
            Txt.SaveEditor(textFile, editor);
            var other = new RichTextBox();
            // A file that is not a tree sets treeMode back to false, and its text goes into the
            // RichTextBox instead of the model.
            Txt.OpenFile(textFile, new TreeModel(), other, ref treeMode, Encoding.UTF8);
            Assert.False(treeMode);
            // TrimEnd allows the reloaded text to carry trailing newlines that the original did
            // not have.
            Assert.Equal(editor.Text, other.Text.TrimEnd('\n'));

            // A line three levels deeper, then one back at the top.
            File.WriteAllText(treeFile, "A\t1\n\t\t\tB\t2\nC\t3\n");
            // B is read as A's child at depth 1, not three levels down, so a jump in indentation
            // nests by only one level. C then returns to depth 0.
            read = new TreeModel();
            Txt.OpenFile(treeFile, read, new RichTextBox(), ref treeMode, Encoding.UTF8);
            Assert.Equal("0:A:#1\n1:B:#2\n0:C:#3\n", Dump(read, true));
        }

        [Fact]
        public void SaveAsTxtTakesPlainPagesAndRefusesOtherDestinations()
        {
            var form = new MainForm(new string[0]);
            // CreateNew is private, so it is invoked by reflection to set up an empty book before
            // the editor is filled.
            typeof(MainForm).GetMethod("CreateNew", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            var text = Field<TextControl.Text>(form, "_text");
            text.Editor.Text = "Intro 1\nChapter one 5\n";
            // The tree button turns the editor lines into tree nodes. The first save expects the
            // file dialog, so both lines must have become plain page destinations.
            Field<ToolStripButton>(text, "btnTree").PerformClick();
            // miSaveTxt_Click blocks inside a modal dialog. A WinForms timer, which keeps ticking
            // in the modal loop, finds the first visible form other than the main one, records its
            // type name and cancels it.
            Func<string> save = () =>
            {
                string shown = null;
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                    if (dialog == null) return;
                    // The timer is disposed on its first useful tick so that it cannot cancel a
                    // later dialog.
                    timer.Dispose();
                    shown = dialog.GetType().Name;
                    dialog.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                typeof(MainForm).GetMethod("miSaveTxt_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                // shown stays null if no dialog appeared before the handler returned.
                return shown;
            };

            Assert.Equal("DialogForm", save());                                   // plain pages: the file dialog
            ((MyNode)Field<Tree>(form, "_tree").Model.Nodes[1]).Destination = new Page(5, 10, 20);
            Assert.Equal("MessageBoxForm", save());                               // a position: the refusal
            form.Dispose();
        }

        /// <summary>The encoding dialog detects the encoding when shown; OK gives it to Txt.OpenFile, as MainForm does.</summary>
        [Theory]
        [InlineData(65001, true)]
        [InlineData(65001, false)]
        [InlineData(1251, false)]
        [InlineData(1200, true)]
        public void TxtOpensInTheEncodingTheDialogFinds(int codePage, bool bom)
        {
            string file = Path.Combine(Paths.NewTempDir(), "toc.txt");
            // For 65001 the flag chooses UTF-8 with or without a preamble, so the no-BOM case must
            // be detected from the bytes alone. 1200 is UTF-16 little-endian, which WriteAllText
            // writes with its byte order mark.
            Encoding encoding = codePage == 65001 ? new UTF8Encoding(bom) : Encoding.GetEncoding(codePage);
            File.WriteAllText(file, "Глава 1\t3\n\tРаздел «1.1»\t4\n", encoding);
            var selector = new EncodingSelector { FileName = file };
            // Detection happens while the dialog is shown. Pressing OK from Shown lets ShowDialog
            // return with whatever encoding was found.
            selector.Shown += (s, e) => Field<Button>(selector, "_ok").PerformClick();
            Assert.Equal(DialogResult.OK, selector.ShowDialog());
            Assert.Equal(codePage, selector.Encoding.CodePage);
            // The combo box selection must agree with the Encoding property.
            Assert.Equal(codePage, ((EncodingItem)Field<ComboBox>(selector, "_encodingSelector").SelectedItem).CodePage);

            var model = new TreeModel();
            bool treeMode = false;
            // The tab after a title holds its page, and a leading tab nests the line one level
            // deeper.
            Txt.OpenFile(file, model, new RichTextBox(), ref treeMode, selector.Encoding);
            Assert.Equal("0:Глава 1:#3\n1:Раздел «1.1»:#4\n", Dump(model, true));
        }

        [Fact]
        public void DestinationCreatorTellsEachKind()
        {
            // Each case is an input, the expected type name and the expected ToHtmlString. Note
            // that FitH becomes XYZ with null left and zoom, and that unrecognised text gives
            // Undefined with empty output.
            var cases = new[]
            {
                new[] { "12", "Page", "#12" },
                new[] { "#12", "Page", "#12" },
                new[] { "#(3 XYZ 10 20 null)", "Page", "#(3 XYZ 10 20 null)" },
                new[] { "other.pdf(4 FitH 30)", "Page", "other.pdf(4 XYZ null 30 null)" },
                new[] { "book.djvu#7", "Page", "book.djvu#7" },
                new[] { "http://example.org", "Hyperlink", "http://example.org" },
                new[] { "www.example.org", "Hyperlink", "www.example.org" },
                new[] { "#p2.djvu", "DjvuNamedPage", "#p2.djvu" },
                new[] { @"D:\a b.pdf", "PdfOpenFile", @"D:\a b.pdf" },
                new[] { "", "Undefined", "" },
                new[] { "chapter", "Undefined", "" },
                new[] { "#(5)", "DjvuNamedPage", "#(5)" },                     // brackets without a location
                new[] { "#(other.djvu#5)", "DjvuNamedPage", "#(other.djvu#5)" },   // brackets holding a file reference
            };
            foreach (string[] c in cases)
            {
                IDestination d = DestinationCreator.CreateDestination(c[0]);
                Assert.Equal(c[1] + " " + c[2], d.GetType().Name + " " + d.ToHtmlString());
            }
        }

        [Fact]
        public void EachDestinationEditorGivesBackTheDestinationItWasGiven()
        {
            string dir = Paths.NewTempDir();
            string book = Path.Combine(dir, "book.djvu");
            // Empty book.djvu and other.djvu files let the DjVu editors that list the book's
            // folder find exactly these two files.
            File.WriteAllText(book, "");
            File.WriteAllText(Path.Combine(dir, "other.djvu"), "");
            var names = new List<DjvuPageName> { new DjvuPageName(1, "#p1.djvu"), new DjvuPageName(2, "#p2.djvu") };
            // Each tuple is an editor, the destination to load into it and the book path it edits.
            // book.pdf is never created, while the DjVu cases use the real file.
            var cases = new List<Tuple<IDestinatonEditor, IDestination, string>>
            {
                Tuple.Create<IDestinatonEditor, IDestination, string>(new LocalPage(), new Page(3, 10, 20), "book.pdf"),
                Tuple.Create<IDestinatonEditor, IDestination, string>(new LocalPage(), new Page(3), book),
                Tuple.Create<IDestinatonEditor, IDestination, string>(new PdfDjvuBookmarker.DestinationEditor.Hyperlink(), new Hyperlink("http://example.org"), book),
                Tuple.Create<IDestinatonEditor, IDestination, string>(new PdfDjvuBookmarker.DestinationEditor.DjvuNamedPage(), new DjvuNamedPage("#p2.djvu"), book),
                Tuple.Create<IDestinatonEditor, IDestination, string>(new DjvuExternalPage(), new Page("other.djvu", 5), book),
                Tuple.Create<IDestinatonEditor, IDestination, string>(new PdfExternalFile(), new PdfOpenFile(@"C:\a.pdf"), "book.pdf"),
                Tuple.Create<IDestinatonEditor, IDestination, string>(new PdfExternalPage(), new Page("other.pdf", 4), "book.pdf"),
                Tuple.Create<IDestinatonEditor, IDestination, string>(new PdfDjvuBookmarker.DestinationEditor.Undefined(), new Undefined(), "book.pdf"),
            };
            var form = new Form();
            foreach (var c in cases)
                form.Controls.Add((Control)c.Item1);
            form.Show(); // LocalPage reads the position only while its position group is visible
            foreach (var c in cases)
            {
                // Each editor is loaded and then read back, and the destination's type and text
                // must come back unchanged.
                c.Item1.TrySetDestination(c.Item2, c.Item3, names, 100);
                IDestination result = c.Item1.GetDestination();
                Assert.Equal(c.Item2.GetType().Name + " " + c.Item2.ToHtmlString(),
                    result.GetType().Name + " " + result.ToHtmlString());
            }
            // A fresh PdfExternalPage that has been given nothing returns null.
            Assert.Null(new PdfExternalPage().GetDestination());
            // In a DjVu book the files are offered for any destination, and no earlier choice is kept.
            cases[4].Item1.TrySetDestination(new Undefined(), book, names, 100);
            Assert.Null(cases[4].Item1.GetDestination());
            // Both files in the folder, book.djvu included, are offered.
            Assert.Equal(2, Field<ComboBox>(cases[4].Item1, "_folderFiles").Items.Count);
            form.Dispose();
        }

        [Fact]
        public void DestinationDialogAppliesWithApplyAndEnterAndCancelsWithEsc()
        {
            var form = new DestinationEditorForm();
            var locale = new Localizer.Locale { Language = Localizer.Languages.English };
            // English is set so that the node texts checked below are the English ones.
            form.Translate(locale);
            TreeView all = Field<TreeView>(form, "_destinationsAllSelector");
            // The first three top nodes carry Tags 0 to 2, which match their places in the list.
            Assert.Equal("Undefined/0 Page number/1 Hyperlink/2",
                string.Join(" ", Array.ConvertAll(new[] { 0, 1, 2 }, i => all.Nodes[i].Text + "/" + all.Nodes[i].Tag)));
            var node = Node("Глава", new Page("other.pdf", 4));

            // Esc leaves the node as it was, even after edits.
            form.Init(false, BookClass.Pdf, null, new List<DjvuPageName>(), node, 0);
            // ProcessDialogKey is protected on Form, so it is reached by reflection. Escape
            // cancels the dialog even though the title was edited.
            form.Shown += (s, e) =>
            {
                Field<TextBox>(form, "_nodeText").Text = "Changed";
                typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { Keys.Escape });
            };
            Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            // The node keeps its old text and destination, shown in the normalized XYZ form with a
            // null position.
            Assert.Equal("Глава other.pdf(4 XYZ null null null)", node.Text + " " + node.Destination.ToHtmlString());

            // Apply with an empty address keeps the dialog open; with an address it applies.
            form = new DestinationEditorForm();
            form.Init(false, BookClass.Pdf, null, new List<DjvuPageName>(), node, 0);
            bool stayedOpen = false, pdfPageShown = false;
            form.Shown += (s, e) =>
            {
                // Init for a PDF book whose node points into another PDF must show the
                // external-page editor.
                pdfPageShown = Field<PdfExternalPage>(form, "_pdfExternalPage").Visible;
                TreeView selector = Field<TreeView>(form, "_destinationsAllSelector");
                // Selecting the third top node, Hyperlink in the list above, switches to the
                // hyperlink editor, whose address is still empty.
                selector.SelectedNode = selector.Nodes[2];
                Button apply = Field<Button>(form, "_apply");
                apply.PerformClick();
                // After the first Apply the form is still visible with no result, because the
                // address is empty.
                stayedOpen = form.Visible && form.DialogResult == DialogResult.None;
                Field<TextBox>(Field<PdfDjvuBookmarker.DestinationEditor.Hyperlink>(form, "_hyperlink"), "_hyperlinkEditor").Text = "www.example.org";
                // With an address filled in, Apply closes the dialog with OK and writes the
                // hyperlink into the node.
                apply.PerformClick();
            };
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.True(pdfPageShown);
            Assert.True(stayedOpen);
            Assert.Equal("www.example.org", node.Destination.ToHtmlString());
        }

        [Fact]
        public void DestinationColumnFollowsTheLanguage()
        {
            var node = Node("Глава", new Page("book.djvu", 7));
            // DestinationClass is read again after each culture change, so its text follows the
            // current UI culture rather than the culture in force when the node was made.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru");
            Assert.Equal("Страница 7 в файле book.djvu", node.DestinationClass);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            Assert.Equal("Page 7 in file book.djvu", node.DestinationClass);
        }
    }
}
