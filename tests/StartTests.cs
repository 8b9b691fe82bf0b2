/*
 * Checks the main window's start, its start dialog, the language switch and quitting. The
 * constructor sets the UI culture to "ru", and Dispose restores the saved culture and disposes any
 * form left open. Showing or closing the form can open a modal dialog that blocks the call. When
 * therefore installs a UI-thread timer whose ticks run inside that dialog's loop, find the dialog
 * and answer it. Quit builds on When to close the window, answer the message box and return the
 * buttons it offered, sorted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.util;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using PdfDjvuBookmarker;
using PdfDjvuBookmarker.TreeControl;
using Xunit;

namespace Tests
{
    /// <summary>Jobs 2, 15 and 16: the start of the main window and its start dialog, the language switch, quitting.</summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// The culture found before the test, put back in Dispose so later tests see it again.
        /// </summary>
        readonly CultureInfo _culture = Thread.CurrentThread.CurrentUICulture;
        MainForm _form;

        public StartTests()
        {
            // The Locale starts as Russian, the neutral culture of the resources.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru");
        }

        public void Dispose()
        {
            // A test that quits has already disposed its form, and the IsDisposed check keeps
            // Dispose from disposing it twice.
            if (_form != null && !_form.IsDisposed)
                _form.Dispose();
            Thread.CurrentThread.CurrentUICulture = _culture;
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>A 3-page PDF book with two outline entries, to pages 1 and 3.</summary>
        static string MakeBook()
        {
            // Writes a plain three-page PDF, then copies it through PdfStamper with two outline
            // entries. Their "Page" value is a page number followed by a fit mode.
            string dir = Paths.NewTempDir(), plain = Path.Combine(dir, "plain.pdf"), book = Path.Combine(dir, "book.pdf");
            var doc = new iTextSharp.text.Document();
            PdfWriter.GetInstance(doc, new FileStream(plain, FileMode.Create));
            doc.Open();
            for (int i = 1; i <= 3; i++)
            {
                doc.NewPage();
                doc.Add(new iTextSharp.text.Paragraph("Page " + i));
            }
            doc.Close();
            var reader = new PdfReader(plain);
            var stamper = new PdfStamper(reader, new FileStream(book, FileMode.Create));
            stamper.Outlines = new List<INullValueDictionary<string, object>>
            {
                new NullValueDictionary<string, object> { { "Title", "Глава 1" }, { "Action", "GoTo" }, { "Page", "1 Fit" } },
                new NullValueDictionary<string, object> { { "Title", "Глава 2" }, { "Action", "GoTo" }, { "Page", "3 Fit" } },
            };
            stamper.Close();
            reader.Close();
            return book;
        }

        /// <summary>Once a visible form that matches shows up (a modal dialog of the program), runs act on it.</summary>
        static void When(Func<Form, bool> match, Action<Form> act)
        {
            // A WinForms timer ticks on the UI thread, so it keeps firing inside a modal dialog's
            // message loop. It is disposed on the first match, so act runs once. If nothing ever
            // matches, it goes on ticking.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only visible forms count, so a hidden or already-closed dialog is not answered.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>Closes the main window; answers its question with the button named answer and returns the buttons offered.</summary>
        string Quit(string answer)
        {
            string offered = null;
            // Registered before Close, because Close does not return until the message box is
            // answered. The button texts are sorted, so the result does not depend on their
            // layout. First throws if no button carries the answer.
            When(f => f.GetType().Name == "MessageBoxForm", box =>
            {
                var buttons = box.Controls.OfType<Button>().ToList();
                offered = string.Join(",", buttons.Select(b => b.Text).OrderBy(t => t));
                buttons.First(b => b.Text == answer).PerformClick();
            });
            _form.Close();
            return offered;
        }

        [Theory]
        [InlineData("ru", "Файл", "Создать новое оглавление", "Выход")]
        [InlineData("en", "File", "Create a new table of contents", "Quit")]
        public void WindowsLoadTheirResourcesInBothLanguages(string culture, string file, string create, string quit)
        {
            // The culture is set before construction, so the forms load their resources in it.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            _form = new MainForm(new string[0]);
            // The start dialog is built directly and never shown, only to read its button text.
            var import = new Import(_form, new Localizer.Locale(), false, false);

            Assert.Equal(file, Field<ToolStripDropDownButton>(_form, "miFile").Text);
            Assert.Equal(2, Field<ImageList>(_form, "_shiftUpButtonIcons").Images.Count);
            Assert.Equal(2, Field<ImageList>(_form, "_shiftDownButtonIcons").Images.Count);
            Assert.Equal(create, Field<Button>(import, "btnCreate").Text);
            Assert.Equal(quit, LocRMSingleton.Instance.GetString("QuitHeader"));
            Assert.NotNull(PdfDjvuBookmarker.Properties.Resources.logo);
        }

        [Fact]
        public void StartDialogSwitchesTheLanguageAndCreatesANewTableOfContents()
        {
            _form = new MainForm(new string[0]);
            Import import = null;
            string[] englishTexts = null;
            // The start dialog opens while the main form is shown. The handler clicks the language
            // switch, captures three texts in English, then chooses to create a new table of
            // contents.
            When(f => f is Import, f =>
            {
                import = (Import)f;
                Field<Button>(import, "btnSetLocale").PerformClick();
                englishTexts = new[] { import.Text, Field<Button>(import, "btnTxt").Text,
                    Field<ToolStripDropDownButton>(_form, "miFile").Text };
                Field<Button>(import, "btnCreate").PerformClick();
            });
            // The asserts below rely on the start dialog having been answered by the time Show
            // returns.
            _form.Show();

            Assert.Equal(new[] { "Pdf & Djvu Bookmarker", "Open a TXT table of contents", "File" }, englishTexts);
            Assert.Equal(ImportChoice.New, import.Choice);
            Assert.True(_form.Enabled);
            Assert.Equal("Text", Field<object>(_form, "_viewStatus").ToString());
            Assert.True(Field<ToolStripMenuItem>(_form, "miEnglish").Checked);
            Assert.Equal("Quit", LocRMSingleton.Instance.GetString("QuitHeader"));

            // Switching back through the menu changes both the controls' text and the strings read
            // from the resources.
            Field<ToolStripMenuItem>(_form, "miRussian").PerformClick();
            Assert.Equal("Файл", Field<ToolStripDropDownButton>(_form, "miFile").Text);
            Assert.Equal("Язык", Field<ToolStripMenuItem>(_form, "miLanguage").Text);
            Assert.Equal("Выход", LocRMSingleton.Instance.GetString("QuitHeader"));
        }

        [Fact]
        public void ClosingTheStartDialogQuits()
        {
            _form = new MainForm(new string[0]);
            string offered = null;
            // Closing the start dialog brings up the quit question, which the second handler
            // answers Yes.
            When(f => f is Import, f => f.Close());
            When(f => f.GetType().Name == "MessageBoxForm", box =>
            {
                offered = string.Join(",", box.Controls.OfType<Button>().Select(b => b.Text).OrderBy(t => t));
                box.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick();
            });
            _form.Show();
            // Polls for up to 100 × 50 ms = 5 s until the form has been disposed.
            for (int i = 0; i < 100 && !_form.IsDisposed; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }

            Assert.Equal("No,Yes", offered);
            Assert.True(_form.IsDisposed);
        }

        [Fact]
        public void BookArgumentOpensTheOutlineAndQuitAsksToSaveOnlyWhenChanged()
        {
            string book = MakeBook();
            // The bytes before any edit, compared later to show that answering No leaves the file
            // as it was.
            byte[] before = File.ReadAllBytes(book);
            _form = new MainForm(new[] { book });
            _form.Show();

            var tree = Field<Tree>(_form, "_tree");
            Assert.Equal(new[] { "Глава 1", "Глава 2" }, tree.Model.Nodes.Cast<MyNode>().Select(n => n.Text));
            Assert.Equal("TreeBook", Field<object>(_form, "_viewStatus").ToString());

            Field<ToolStripButton>(_form, "btnShiftDown").PerformClick();      // page of "Глава 1" and the next ones + 1
            // The window is changed, so closing asks the three-button save question. Cancel keeps
            // the window open.
            Assert.Equal("Cancel,No,Yes", Quit("Cancel"));                     // the save question; Cancel stays
            Assert.True(_form.Visible);
            Assert.Equal("Cancel,No,Yes", Quit("No"));                         // quits without saving
            Assert.False(_form.Visible);
            Assert.Equal(before, File.ReadAllBytes(book));

            _form = new MainForm(new[] { book });
            _form.Show();
            // With no change, closing asks only the two-button quit question.
            Assert.Equal("No,Yes", Quit("Yes"));                               // unchanged: only the quit question
            Assert.False(_form.Visible);

            _form = new MainForm(new[] { book });
            _form.Show();
            Field<ToolStripButton>(_form, "btnShiftDown").PerformClick();
            ((MyNode)Field<Tree>(_form, "_tree").Model.Nodes[1]).Destination = new PdfDjvuBookmarker.Destination.Page("other.djvu", 2);
            // Registered before Quit's handler, and matching only a one-button box. The save
            // question, with three buttons, goes to Quit's handler, which answers Yes and stops.
            // The error box shown after the failed save then goes to this handler.
            When(f => f.GetType().Name == "MessageBoxForm" && f.Controls.OfType<Button>().Count() == 1,
                box => box.Controls.OfType<Button>().Single().PerformClick());   // a PDF book takes no DjVu page link
            Assert.Equal("Cancel,No,Yes", Quit("Yes"));                        // the save fails: the window stays
            Assert.True(_form.Visible);
            Assert.Equal("Cancel,No,Yes", Quit("No"));
            Assert.Equal(before, File.ReadAllBytes(book));
        }

        [Fact]
        public void ManualsLieBesideTheProgram()
        {
            foreach (string language in new[] { "ru", "en" })
            {
                // Both manuals are read from the bin directory, and each title must hold the word
                // for its language.
                var reader = new PdfReader(Path.Combine(Paths.Bin, "manual_" + language + ".pdf"));
                Assert.True(reader.NumberOfPages >= 1);
                Assert.Contains(language == "ru" ? "руководство" : "manual", reader.Info["Title"]);
                reader.Close();
            }
        }
    }
}
