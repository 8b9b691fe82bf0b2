/*
 * Tests that build small DjVu books with the cjb2, djvm and djvused command-line tools and check
 * how Djvu loads, edits and saves their outlines, and how DjvuViewer and AxDjVuCtl show their
 * pages. MakeBook writes four bitmap pages of different sizes, encodes each with cjb2, bundles
 * them with djvm and can attach an outline with djvused. Run starts each tool and fails the test
 * on a nonzero exit code. The tests that use a Tree build it through NewTree, which puts it on a
 * form and gives its callbacks empty handlers. The constructor runs before each test and sets the
 * current directory to the bin folder and creates the app data directory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Aga.Controls.Tree;
using PdfDjvuBookmarker;
using PdfDjvuBookmarker.Destination;
using PdfDjvuBookmarker.TreeControl;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs 8, 9, 10, 12 and 17 on DjVu books made with cjb2, djvm and djvused: outline and page names
    /// through Djvu, pages through DjvuViewer and through the DjVu control wrapper (AxDjVuCtl).
    /// </summary>
    public class DjvuTests
    {
        // Four pages named p1.djvu..p4.djvu; their shapes tell which page is shown.
        static readonly Size[] PageSizes = { new Size(600, 800), new Size(800, 400), new Size(600, 600), new Size(400, 800) };

        /// <summary>
        /// Outline in djvused syntax with one target of each kind: "#1" is a page number,
        /// "#p2.djvu" a page name, "other.djvu#2" a page in another file, then a web link and an
        /// empty target. The Cyrillic title and escaped quotes check the text encoding.
        /// </summary>
        const string Outline =
            "(bookmarks\n" +
            " (\"Глава 1\"\n  \"#1\"\n  (\"Раздел 1.1 \\\"q\\\"\"\n   \"#p2.djvu\" ) )\n" +
            " (\"Chapter 2\"\n  \"#3\"\n  (\"External\"\n   \"other.djvu#2\" )\n  (\"Link\"\n   \"http://example.com/\" ) )\n" +
            " (\"Empty\"\n  \"\" ) )\n";

        public DjvuTests()
        {
            // The scripts are found relative to the current directory, as start.sh sets it.
            Environment.CurrentDirectory = Paths.Bin;
            // CreateDirectory does nothing when the directory already exists, so repeating this
            // for each test is harmless.
            Directory.CreateDirectory(ConsoleRoutines.GetAppDataDir());
        }

        static string Run(string tool, string args)
        {
            // Standard output can only be redirected when UseShellExecute is false; it is read so
            // that print-outline text can be returned.
            var psi = new ProcessStartInfo(tool, args) { UseShellExecute = false, RedirectStandardOutput = true };
            // UTF-8 decoding keeps Cyrillic titles intact in the text that djvused -u prints.
            psi.StandardOutputEncoding = Encoding.UTF8;
            using (Process p = Process.Start(psi))
            {
                // Reading all output before WaitForExit avoids a hang when the child fills the
                // pipe buffer and blocks.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, tool + " " + args);
                return output;
            }
        }

        static string MakeBook(string dir, string outline)
        {
            string pages = "";
            for (int i = 0; i < PageSizes.Length; i++)
            {
                Size s = PageSizes[i];
                // PBM P4 packs 8 pixels per byte and pads each row to whole bytes: width 600 gives
                // 75 bytes and width 400 gives 50.
                int stride = (s.Width + 7) / 8;
                var pbm = new List<byte>(Encoding.ASCII.GetBytes("P4\n" + s.Width + " " + s.Height + "\n"));
                for (int y = 0; y < s.Height; y++)
                    for (int x = 0; x < stride; x++)
                        pbm.Add((byte)(y / 50 % 2 == 0 && x < 10 ? 0xFF : 0));
                string name = Path.Combine(dir, "p" + (i + 1));
                File.WriteAllBytes(name + ".pbm", pbm.ToArray());
                Run("cjb2", "\"" + name + ".pbm\" \"" + name + ".djvu\"");
                // Paths are added in order, so djvm bundles p1..p4 as pages 1..4.
                pages += " \"" + name + ".djvu\"";
            }
            string book = Path.Combine(dir, "book.djvu");
            Run("djvm", "-c \"" + book + "\"" + pages);
            if (outline != null)
            {
                File.WriteAllText(Path.Combine(dir, "outline.txt"), outline);
                // The outline file path sits in single quotes inside the djvused script, and -s
                // saves the book in place. Passing null leaves the book without an outline.
                Run("djvused", "\"" + book + "\" -e \"set-outline '" + dir + "/outline.txt'\" -s");
            }
            return book;
        }

        static Tree NewTree(Form form)
        {
            var tree = new Tree();
            form.Controls.Add(tree);
            // Each callback and event gets an empty handler. CreateStructure runs before
            // tree.Structure is touched.
            tree.OnUpdatePicture(bookClass => { });
            tree.CreateStructure();
            tree.Structure.StructureChanged += () => { };
            tree.Structure.PageNumberChanged += () => { };
            tree.PageNumberChanged += () => { };
            return tree;
        }

        static string Dump(IEnumerable<Node> nodes, string indent = "")
        {
            string s = "";
            // Each node prints as "Id Text | DestinationType target", with two more spaces of
            // indent per level and children below their parent, for example "  1 Раздел 1.1 "q" |
            // DjvuNamedPage #p2.djvu".
            foreach (MyNode node in nodes)
                s += indent + node.Id + " " + node.Text + " | " + node.Destination.GetType().Name + " " +
                     node.Destination.ToHtmlString() + "\n" + Dump(node.Nodes, indent + "  ");
            return s;
        }

        [Fact]
        public void OpenBook_ReadsOutlineAndPageNames()
        {
            string book = MakeBook(Paths.NewTempDir(), Outline);
            var model = new TreeModel();

            List<DjvuPageName> names = Djvu.LoadTree(book, model);

            // Page-number and other-file targets become Page, page names become DjvuNamedPage, the
            // web link becomes Hyperlink and the empty target becomes Undefined. Ids run 0–5 in
            // depth-first order.
            Assert.Equal(
                "0 Глава 1 | Page #1\n" +
                "  1 Раздел 1.1 \"q\" | DjvuNamedPage #p2.djvu\n" +
                "2 Chapter 2 | Page #3\n" +
                "  3 External | Page other.djvu#2\n" +
                "  4 Link | Hyperlink http://example.com/\n" +
                "5 Empty | Undefined \n", Dump(model.Nodes));
            // Page names match the component file names from MakeBook, numbered 1 to 4.
            Assert.Equal("1 #p1.djvu, 2 #p2.djvu, 3 #p3.djvu, 4 #p4.djvu",
                string.Join(", ", names.ConvertAll(n => n.Number + " " + n.Name)));
        }

        [Fact]
        public void OpenBook_WithoutOutline_ReportsIt()
        {
            string book = MakeBook(Paths.NewTempDir(), null);
            var model = new TreeModel();

            // A book with no outline makes LoadTree throw a plain Exception with the localized
            // HasNotOutline text, and the model stays empty.
            var error = Assert.Throws<Exception>(() => Djvu.LoadTree(book, model));

            Assert.Equal(LocRMSingleton.Instance.GetString("HasNotOutline"), error.Message);
            Assert.Empty(model.Nodes);
        }

        [Fact]
        public void SaveBook_WritesEditedOutlineThatDjvusedReads()
        {
            string book = MakeBook(Paths.NewTempDir(), Outline);
            var model = new TreeModel();
            Djvu.LoadTree(book, model);
            // Nodes[1] is "Chapter 2". RemoveAt(1) drops its "Link" child, and Nodes[2] ("Empty")
            // gets a new child pointing to page 4.
            MyNode chapter = (MyNode)model.Nodes[1];
            chapter.Text = "Глава «2»";
            chapter.Nodes.RemoveAt(1);
            var added = new MyNode("Приложение") { Destination = new Page(4) };
            model.Nodes[2].Nodes.Add(added);

            // The expected text read back shows the new title, the removed link, and "#4" written
            // for Page(4).
            Djvu.SaveTree(book, model);

            // Titles are written with a space before the closing quote.
            Assert.Equal(
                "(bookmarks\n" +
                " (\"Глава 1 \"\n  \"#1\"\n  (\"Раздел 1.1 \\\"q\\\" \"\n   \"#p2.djvu\" ) )\n" +
                " (\"Глава «2» \"\n  \"#3\"\n  (\"External \"\n   \"other.djvu#2\" ) )\n" +
                " (\"Empty \"\n  \"\"\n  (\"Приложение \"\n   \"#4\" ) ) )\n",
                Run("djvused", "-u \"" + book + "\" -e print-outline"));
        }

        [Fact]
        public void ReplaceNamedDestinations_TakesPageNumbersFromPageNames()
        {
            string book = MakeBook(Paths.NewTempDir(), Outline);
            using (var form = new Form())
            {
                Tree tree = NewTree(form);
                List<DjvuPageName> names = Djvu.LoadTree(book, tree.Model);

                // The names list maps "#p2.djvu" to page 2, so the section's DjvuNamedPage becomes
                // Page 2 and no named destinations remain.
                tree.Structure.ReplaceAllNamedDestinationsWithPageNumbers(names);

                MyNode section = (MyNode)tree.Model.Nodes[0].Nodes[0];
                Assert.Equal(2, Assert.IsType<Page>(section.Destination).PageNumber);
                Assert.False(tree.Structure.HasNamedDestinations());
            }
        }

        [Fact]
        public void CheckModel_GivesPathFromRootThatSelectsTheCrowdedNode()
        {
            using (var form = new Form())
            {
                Tree tree = NewTree(form);
                var root = new MyNode("Root");
                var child = new MyNode("Child");
                var crowded = new MyNode("Crowded");
                tree.Model.Nodes.Add(new MyNode("Before"));
                tree.Model.Nodes.Add(root);
                root.Nodes.Add(child);
                child.Nodes.Add(crowded);
                // Crowded gets 256 children; Root and Child have one child each.
                for (int i = 0; i < 256; i++)
                    crowded.Nodes.Add(new MyNode("n" + i));
                form.Show();

                // Per the assertions, CheckModel returns the path Root, Child, Crowded, and
                // SelectNode with that path selects Crowded's first child.
                MyNode[] path = Djvu.CheckModel(tree.Model);
                tree.SelectNode(path);

                Assert.Equal(new[] { root, child, crowded }, path);
                Assert.Same(crowded.Nodes[0], tree.TreeView.SelectedNode.Tag);
            }
        }

        [Fact]
        public void DjvuViewer_CountsPagesAndShowsTheChosenOne()
        {
            string book = MakeBook(Paths.NewTempDir(), null);
            var viewer = new DjvuTiffViewer.DjvuViewer { Size = new Size(400, 400), SRC = book };

            Assert.Equal(4, viewer.GetDocPagesCount());
            viewer.ShowPage(2);

            Image shown = ((PictureBox)viewer.Controls[0]).Image;
            // Page 2 is 800x400. Fitted into the 400x400 viewer at half scale with its aspect
            // kept, it is shown as 400x200.
            Assert.Equal(new Size(400, 200), shown.Size);
        }

        [Fact]
        public void DjvuViewer_CountsNoPagesInAFileThatIsNotABook()
        {
            string file = Path.Combine(Paths.NewTempDir(), "notes.djvu");
            // A text file with a .djvu extension yields a page count of 0 rather than an
            // exception.
            File.WriteAllText(file, "not a book");
            var viewer = new DjvuTiffViewer.DjvuViewer { SRC = file };

            Assert.Equal(0, viewer.GetDocPagesCount());
        }

        [Fact]
        public void AttachAnotherBook_ShowsItsPagesNotThoseOfTheFirst()
        {
            string first = MakeBook(Paths.NewTempDir(), null);
            string second = Path.Combine(Paths.NewTempDir(), "second.djvu");
            // The second book holds only p4.djvu, which is 400x800.
            Run("djvm", "-c \"" + second + "\" \"" + Path.Combine(Path.GetDirectoryName(first), "p4.djvu") + "\"");
            var viewer = new DjvuTiffViewer.DjvuViewer { Size = new Size(400, 400), SRC = first };
            viewer.GetDocPagesCount();
            viewer.ShowPage(1);

            viewer.SRC = second;
            Assert.Equal(1, viewer.GetDocPagesCount());
            viewer.ShowPage(1);

            // 400x800 fitted into 400x400 gives 200x400, while page 1 of the first book (600x800)
            // would give 300x400, so the size shows which book is displayed.
            Assert.Equal(new Size(200, 400), ((PictureBox)viewer.Controls[0]).Image.Size);
        }

        [Fact]
        public void DjVuControl_OpensBookAndShowsTheChosenPage()
        {
            string book = MakeBook(Paths.NewTempDir(), null);
            using (var form = new Form())
            {
                var viewer = new AxDJVUCONTROLLib.AxDjVuCtl();
                form.Controls.Add(viewer);
                int changedTo = 0;
                viewer.PageChange += (sender, e) => changedTo = e.newpage;

                viewer.SRC = "file://" + book;
                viewer.page = "2";

                Assert.Equal(4, viewer.GetDocPagesCount());
                Assert.Equal("2", viewer.page);
                Assert.Equal(2, changedTo);
            }
        }
    }
}
