/*
 * Tests the PDF side against books generated on the fly with iTextSharp. It covers reading an
 * outline into the tree, writing a tree back into the file, page sizes and crop boxes, and
 * rendering pages in the viewers. MakeBook builds a four-page file and stamps an outline given as
 * bookmark dictionaries built with Entry. Dump renders a tree with ids, colours, styles and open
 * state, so whole trees compare as one string.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.util;
using System.Windows.Forms;
using Aga.Controls.Tree;
using iTextSharp.text.pdf;
using PdfDjvuBookmarker;
using PdfDjvuBookmarker.Destination;
using PdfDjvuBookmarker.TreeControl;
using PdfImageViewer;
using Xunit;
using PdfPage = PdfDjvuBookmarker.Destination.Page;

namespace Tests
{
    public class PdfTests
    {
        /// <summary>
        /// A 4-page book (A4, A5, A4 with a crop box, A4 landscape) with a named destination "chap2" on page 2,
        /// stamped with the given outline, or with none.
        /// </summary>
        static string MakeBook(string dir, IList<INullValueDictionary<string, object>> outline, string name = "book.pdf")
        {
            // plain is an intermediate file: the pages are written to it first, then read back so
            // the crop box and outline can be stamped into book.
            string plain = Path.Combine(dir, "plain.pdf"), book = Path.Combine(dir, name);
            var doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
            var writer = PdfWriter.GetInstance(doc, new FileStream(plain, FileMode.Create));
            doc.Open();
            for (int i = 1; i <= 4; i++)
            {
                if (i > 1)
                {
                    // The size is set before NewPage so that it applies to the page being started.
                    // Page 2 is A5, and page 4 is 842 by 595, A4 turned landscape.
                    doc.SetPageSize(i == 2 ? iTextSharp.text.PageSize.A5 : i == 4 ? new iTextSharp.text.Rectangle(842, 595) : iTextSharp.text.PageSize.A4);
                    doc.NewPage();
                }
                if (i == 2)
                    writer.DirectContent.LocalDestination("chap2", new PdfDestination(PdfDestination.FIT));
                doc.Add(new iTextSharp.text.Paragraph("Page " + i));
            }
            doc.Close();
            var reader = new PdfReader(plain);
            // The crop box spans 10,20 to 500,700, which GetPagesMargins later reports as a 490 by
            // 680 rectangle at 10,20.
            reader.GetPageN(3).Put(PdfName.Cropbox, new PdfArray(new float[] { 10, 20, 500, 700 }));
            var stamper = new PdfStamper(reader, new FileStream(book, FileMode.Create));
            if (outline != null)
                stamper.Outlines = outline;
            stamper.Close();
            reader.Close();
            // Deleting plain leaves book as the only file in the folder, which the save test
            // relies on.
            File.Delete(plain);
            return book;
        }

        static NullValueDictionary<string, object> Entry(string title, params object[] keysAndValues)
        {
            var entry = new NullValueDictionary<string, object> { { "Title", title } };
            // The remaining arguments alternate between keys and values, each pair stored after
            // Title.
            for (int i = 0; i < keysAndValues.Length; i += 2)
                entry[(string)keysAndValues[i]] = keysAndValues[i + 1];
            return entry;
        }

        /// <summary>One line per node in pre-order: indent, title, id, colour, style, open state, destination.</summary>
        static string Dump(IEnumerable<Node> nodes, string indent = "")
        {
            var text = new StringBuilder();
            foreach (MyNode node in nodes)
            {
                // The colour prints as hex ARGB, so an outline colour of 1 0 0 gives FFFF0000. The
                // destination prints through ToString, with its type name in front.
                text.AppendFormat("{0}{1}|{2}|{3:X}|{4}|{5}|{6}:{7}\n", indent, node.Text, node.Id, node.Color.ToArgb(), node.FontStyle,
                    node.IsOpened, node.Destination.GetType().Name, node.Destination);
                text.Append(Dump(node.Nodes, indent + "  "));
            }
            return text.ToString();
        }

        static MyNode NewNode(string title, IDestination destination, params MyNode[] kids)
        {
            // IsOpened is true by default to match LoadTree, which reports True for entries
            // without an Open key.
            var node = new MyNode(title) { Destination = destination, IsOpened = true };
            foreach (MyNode kid in kids)
                node.Nodes.Add(kid);
            return node;
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void OpenBook_OutlineBecomesTheTree()
        {
            string book = MakeBook(Paths.NewTempDir(), new List<INullValueDictionary<string, object>>
            {
                Entry("Chapter", "Action", "GoTo", "Page", "1 XYZ 72 700 null", "Color", "1 0 0", "Style", "bold", "Kids",
                    new List<INullValueDictionary<string, object>>
                    {
                        Entry("Named", "Action", "GoTo", "Named", "chap2", "Style", "bold italic", "Open", "false", "Kids",
                            new List<INullValueDictionary<string, object>> { Entry("Site", "Action", "URI", "URI", "http://example.org/") }),
                        Entry("Remote", "Action", "GoToR", "File", "other.pdf", "Page", "1 XYZ null null null"),
                    }),
                Entry("Notes", "Action", "Launch", "File", "notes.txt"),
                Entry("Title only"),
            });
            var model = new TreeModel();

            Pdf.LoadTree(book, model);

            // chap2 resolves to page 2, Open false gives False, a Launch action becomes
            // PdfOpenFile and an entry with no action becomes Undefined. Ids follow pre-order
            // across the levels.
            Assert.Equal(
                "Chapter|0|FFFF0000|Bold|True|Page:(1 XYZ 72 700 null)\n" +
                "  Named|1|FF000000|Bold, Italic|False|Page:2\n" +
                "    Site|2|FF000000|Regular|True|Hyperlink:http://example.org/\n" +
                // A remote page is counted from 0 in the file and from 1 in the tree.
                "  Remote|3|FF000000|Regular|True|Page:other.pdf(2 XYZ null null null)\n" +
                "Notes|4|FF000000|Regular|True|PdfOpenFile:notes.txt\n" +
                "Title only|5|FF000000|Regular|True|Undefined:\n", Dump(model.Nodes));
        }

        [Fact]
        public void SaveBook_WritesTheTreeIntoTheFileAndReopens()
        {
            string dir = Paths.NewTempDir();
            string book = MakeBook(dir, new List<INullValueDictionary<string, object>> { Entry("Old") });
            var model = new TreeModel();
            MyNode remote = NewNode("Remote", new PdfPage("other.pdf", "2 XYZ null 300 null"), NewNode("Site", new Hyperlink("http://example.org/")));
            remote.IsOpened = false;
            remote.FontStyle = FontStyle.Italic;
            MyNode chapter = NewNode("Chapter", new PdfPage(3, 72, 650.5f), remote, NewNode("Notes", new PdfOpenFile("notes.txt")));
            chapter.Color = Color.FromArgb(0, 128, 255);
            chapter.FontStyle = FontStyle.Bold | FontStyle.Italic;
            model.Nodes.Add(chapter);
            model.Nodes.Add(NewNode("Plain", new Undefined()));
            int id = 0;
            // The Ids are set by hand in pre-order, the same order LoadTree assigns, so the
            // reopened tree can dump identically.
            foreach (MyNode node in new[] { chapter, remote, remote.Nodes[0], chapter.Nodes[1], model.Nodes[1] })
                node.Id = id++;
            // The program lets the viewer go before the file is replaced, and shows the saved file again.
            var viewer = new LocationViewer();
            viewer.LoadFile(book, Pdf.GetPagesCount(book));
            viewer.DetachFile();

            // true is passed with the model. The assertions below require the file to be replaced
            // in place.
            Assert.True(Pdf.SaveTree(book, model, true, null));
            viewer.LoadFile(book, Pdf.GetPagesCount(book));
            viewer.SetCurrentPage(3);

            // No extra file may remain beside the book, and none named like book_TOC may remain in
            // the parent directory.
            Assert.Equal(new[] { "book.pdf" }, Directory.GetFiles(dir).Select(Path.GetFileName));
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(dir), "*book_TOC*"));
            var reopened = new TreeModel();
            Pdf.LoadTree(book, reopened);
            Assert.Equal(Dump(model.Nodes), Dump(reopened.Nodes));
            Assert.Equal(4, Pdf.GetPagesCount(book));
            // The remote page 2 of the tree is written counted from 0.
            var reader = new PdfReader(book);
            // GetBookmark gives the raw outline, where the first entry's Kids hold the remote
            // node.
            var saved = (IList<INullValueDictionary<string, object>>)SimpleBookmark.GetBookmark(reader)[0]["Kids"];
            reader.Close();
            Assert.Equal("1 /XYZ null 300 null", saved[0]["Page"]);
        }

        [Fact]
        public void AttachPreview_GivesPagesAndCropBoxAndShowsTheSelectedPage()
        {
            string book = MakeBook(Paths.NewTempDir(), null);
            var viewer = new LocationViewer { Size = new Size(500, 600) };
            int pages = Pdf.GetPagesCount(book);

            viewer.LoadFile(book, pages);
            viewer.SetCurrentPage(4);

            // The viewer must have used its own PDF renderer rather than the Adobe one.
            Assert.False(viewer.IsAdobe());
            var rects = Pdf.GetPagesRect(book, pages);
            // rects is indexed from 0, so index 1 is the A5 page at 420 by 595 points, and index 3
            // is the landscape page.
            Assert.Equal(new RectangleF(0, 0, 420, 595), rects[1]);
            Assert.Equal(new RectangleF(0, 0, 842, 595), rects[3]);
            var margins = Pdf.GetPagesMargins(book, pages, rects);
            // Margins equal the page rectangles except on the third page, where the crop box takes
            // their place.
            Assert.Equal(new[] { rects[0], rects[1], new RectangleF(10, 20, 490, 680), rects[3] }, margins);
            // Page 4 is landscape, so it fills the width of the viewer.
            var pdfViewer = Field<PdfViewer>(viewer, "_pdfViewer");
            Image page = Field<PictureBox>(pdfViewer, "_pdfPictureBox").Image;
            // The rendered width may fall short of the viewer's width by at most 12 pixels.
            Assert.InRange(page.Width, pdfViewer.Width - 12, pdfViewer.Width);
            // Scaling the height back to 842 points of width must give about 595, the landscape
            // page's height.
            Assert.InRange(page.Height * 842.0 / page.Width, 590, 600);
        }

        [Fact]
        public void OpenBook_WithoutOutline_ReportsItAndAddsNothing()
        {
            string book = MakeBook(Paths.NewTempDir(), null);
            var model = new TreeModel();

            // The exception carries exactly the localized HasNotOutline text, and the model must
            // remain empty.
            var error = Assert.Throws<System.Exception>(() => Pdf.LoadTree(book, model));

            Assert.Equal(LocRMSingleton.Instance.GetString("HasNotOutline"), error.Message);
            Assert.Empty(model.Nodes);
        }

        [Fact]
        public void PdfViewer_ShowsThePageScaledAndLetsTheFileGo()
        {
            string dir = Paths.NewTempDir();
            string book = MakeBook(dir, null);
            var viewer = new PdfViewer { Size = new Size(300, 400) };
            var picture = Field<PictureBox>(viewer, "_pdfPictureBox");

            viewer.LoadFile(book);
            viewer.setCurrentPage(2);
            // Page 2 is A5, so in a 300 by 400 control it fills the height.
            Size a5 = picture.Image.Size;
            viewer.DetachFile();
            // After DetachFile, turning to page 4 leaves the picture unchanged, as kept equal to
            // a5 shows.
            viewer.setCurrentPage(4);
            Size kept = picture.Image.Size;
            File.Delete(book);
            // While the viewer is detached, the book is replaced on disk by a freshly generated
            // copy, which is then loaded.
            File.Move(MakeBook(dir, null, "other.pdf"), book);
            viewer.LoadFile(book);
            viewer.setCurrentPage(4);

            // A5 fills the height of the control; the landscape page of the new file fills its width.
            Assert.InRange(a5.Height, 390, 400);
            // Scaling the width to a height of 595 points must give about 420, the A5 width.
            Assert.InRange(a5.Width * 595.0 / a5.Height, 415, 425);
            Assert.Equal(a5, kept);
            Assert.InRange(picture.Image.Width, 285, 300);
            // The picture is centred horizontally within the control.
            Assert.Equal((viewer.Width - picture.Width) / 2, picture.Left);
        }
    }
}
