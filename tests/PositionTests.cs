/*
 * Builds real PDFs with iTextSharp and drives the bookmark-position code through public calls, and
 * through reflection into private fields and handlers. Row detection in a drawn bitmap is checked
 * at three sensitivities. The viewer's edit mode is checked as it snaps the cursor to text rows on
 * a rendered page. A separately compiled program checks that unshown position bars finalize
 * without error. Locations set on tree nodes are checked in memory and again after a save and
 * reload of the PDF.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Microsoft.CSharp;
using iTextSharp.text.pdf;
using PdfDjvuBookmarker;
using PdfDjvuBookmarker.TreeControl;
using Xunit;
using PdfPage = PdfDjvuBookmarker.Destination.Page;

namespace Tests
{
    /// <summary>Job 14: a bookmark's position on a PDF page, picked over a capture of the page and applied to nodes.</summary>
    public class PositionTests
    {
        /// <summary>
        /// Reads a private instance field by name. GetField returns null for an unknown name, so a
        /// wrong name ends in a NullReferenceException, not a default value.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// The rectangle's top is at y 10, and each expected value is the line just above a block,
        /// relative to that top. The black block at y 30 gives 30 - 10 - 1 = 19. The block at y 40
        /// gives 29 and the faint grey one at y 80 gives 69. The block at x 0..4 lies left of the
        /// rectangle's x 5, so its 109 never shows up.
        /// </summary>
        [Fact]
        public void AnalizeImage_GivesTheLineAboveEachRowThatTheSensitivitySees()
        {
            var image = new Bitmap(120, 240);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, 20, 30, 60, 8);    // a row at 20 inside the rectangle
                g.FillRectangle(Brushes.Black, 20, 40, 60, 8);    // two blank lines below it
                g.FillRectangle(new SolidBrush(Color.FromArgb(235, 235, 235)), 20, 80, 60, 8);   // faint
                g.FillRectangle(Brushes.Black, 0, 120, 4, 8);     // left of the rectangle
            }
            var rect = new Rectangle(5, 10, 100, 200);

            // Each call gets its own clone, so each result depends only on the drawing and the
            // sensitivity. Sensitivity 2 sees only the first black block. Sensitivity 12 also sees
            // the block after the two blank lines. Sensitivity 22 also sees the faint row.
            Assert.Equal(new[] { 0, 19 }, PageAnalizer.AnalizeImage((Bitmap)image.Clone(), rect, 2));
            Assert.Equal(new[] { 0, 19, 29 }, PageAnalizer.AnalizeImage((Bitmap)image.Clone(), rect, 12));
            Assert.Equal(new[] { 0, 19, 29, 69 }, PageAnalizer.AnalizeImage((Bitmap)image.Clone(), rect, 22));
        }

        [Fact]
        public void EditMode_SnapsToTheTextRowsOfTheCapturedPage()
        {
            // An A4 page with three 40 pt lines whose tops lie near 729, 589 and 449 pt.
            string book = Path.Combine(Paths.NewTempDir(), "book.pdf");
            var doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
            var writer = PdfWriter.GetInstance(doc, new FileStream(book, FileMode.Create));
            doc.Open();
            PdfContentByte cb = writer.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, false), 40);
            foreach (int y in new[] { 700, 560, 420 })
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "EXAMPLE ROW", 100, y, 0);
            cb.EndText();
            doc.NewPage();
            // Marks the empty second page as used, so iTextSharp writes it instead of dropping it.
            writer.PageEmpty = false;   // and a blank second page
            doc.Close();
            // The form sits at the screen origin with a fixed size, so the viewer has a definite
            // area to render the page into.
            var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), Size = new Size(700, 900) };
            var viewer = new LocationViewer { Dock = DockStyle.Fill };
            form.Controls.Add(viewer);
            form.Show();
            viewer.Init();
            viewer.LoadFile(book, Pdf.GetPagesCount(book));
            viewer.SetPanelsVisibility(true);
            viewer.SetCurrentPage(1);
            PointF applied = PointF.Empty;
            // The callback copies viewer.Position each time the viewer reports an updated
            // location. The asserts below read applied, not the viewer.
            viewer.OnUpdateLocation(() => applied = viewer.Position);
            // Pumps window messages for about 400 ms, so the loading and painting queued by the
            // calls above are handled before edit mode starts.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }

            // The test runner runs a shadow copy of the program, without the native library beside it.
            string native = Path.Combine(Path.GetDirectoryName(typeof(LocationViewer).Assembly.Location), "libwin32.so");
            // Copies only when the library is missing. File.Copy without overwrite throws if the
            // target already exists, as it does on a rerun.
            if (!File.Exists(native))
                File.Copy(Path.Combine(Paths.Bin, "libwin32.so"), native);
            viewer.StartEdit(LocationViewer.MoveMode.Vertical);
            // Three text lines give four entries in the private row list, and the blank page below
            // gives one.
            List<int> rows = Field<List<int>>(viewer, "_rowLines");
            Assert.True(viewer.IsEditing());
            Assert.Equal(4, rows.Count);
            // The cursor starts at the bottom of the page; two rows up is the top row.
            Assert.True(viewer.MoveUp());
            Assert.True(viewer.MoveUp());
            viewer.FinishEdit();
            viewer.UpdatePosition();
            // The range brackets the top of the first text line, near 729 pt.
            Assert.InRange(applied.Y, 725f, 745f);

            // In both directions a row key keeps the column the mouse picked.
            viewer.StartEdit(LocationViewer.MoveMode.Both);
            // Calls the private mouse-move handler directly, with control coordinates (300, 500),
            // to pick a column without a real mouse.
            typeof(LocationViewer).GetMethod("_picture_MouseMove", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(viewer, new object[] { null, new MouseEventArgs(MouseButtons.None, 0, 300, 500, 0) });
            Assert.True(viewer.MoveUp());
            viewer.FinishEdit();
            viewer.UpdatePosition();
            // The range is wide because the pixel-to-point mapping depends on the rendered scale.
            // It only shows that the column picked by the mouse survived the row key.
            Assert.InRange(applied.X, 200f, 400f);

            // A blank page has no row to move to.
            viewer.SetCurrentPage(2);
            viewer.StartEdit(LocationViewer.MoveMode.Vertical);
            // Reads the field again, since the assert is about the list the viewer holds for the
            // new page.
            Assert.Single(rows = Field<List<int>>(viewer, "_rowLines"));
            // Both moves still report success on a page with no rows.
            Assert.True(viewer.MoveDown());
            Assert.True(viewer.MoveUp());
            viewer.FinishEdit();
            form.Dispose();
        }

        /// <summary>
        /// Finalizers run on the collector's thread, and one that throws takes the whole process
        /// down. So the check runs in a child process and rests on its exit code.
        /// </summary>
        [Fact]
        public void PositionBarThatWasNeverShownIsFinalizedQuietly()
        {
            // A finalizer that throws ends the process, so the bars are left to the collector in one of its own.
            string exe = Path.Combine(Paths.Bin, "bars-" + Guid.NewGuid().ToString("N") + ".exe");
            // The program references pdb.exe, so it can construct VerticalPosition from it.
            var options = new CompilerParameters(new[] { Path.Combine(Paths.Bin, "pdb.exe"), "System.dll", "System.Windows.Forms.dll" })
                { GenerateExecutable = true, OutputAssembly = exe };
            // Compilation must give no errors before the program is run. Collect followed by
            // WaitForPendingFinalizers makes the finalizers of the 100 bars run before Main
            // returns.
            Assert.Empty(new CSharpCodeProvider().CompileAssemblyFromSource(options, "class P { static void Main() { for (int i = 0; i < 100; i++) " +
                "new PdfDjvuBookmarker.VerticalPosition(); System.GC.Collect(); System.GC.WaitForPendingFinalizers(); } }").Errors);
            // The program runs under Mono from the bin directory.
            Process run = Paths.RunMono(Paths.Bin, exe, "", null);
            run.WaitForExit();
            // The executable is removed before the exit-code assert, so a failure leaves no file
            // behind.
            File.Delete(exe);
            Assert.Equal(0, run.ExitCode);
        }

        [Fact]
        public void ApplyPosition_SetsNextSelectedAndAllNodesAndIsSavedIntoThePdf()
        {
            string dir = Paths.NewTempDir();
            string toc = Path.Combine(dir, "toc.txt"), book = Path.Combine(dir, "book.pdf");
            // Each TXT line is a title, a tab and a page number, so the tree gets the flat nodes A
            // to D on pages 1 to 4.
            File.WriteAllText(toc, "A\t1\nB\t2\nC\t3\nD\t4\n");
            var doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
            PdfWriter.GetInstance(doc, new FileStream(book, FileMode.Create));
            doc.Open();
            for (int i = 1; i <= 4; i++)
            {
                doc.NewPage();
                doc.Add(new iTextSharp.text.Paragraph("Page " + i));
            }
            doc.Close();
            var form = new Form();
            var tree = new Tree { Dock = DockStyle.Fill };
            form.Controls.Add(tree);
            tree.OnUpdatePicture(bookClass => { });
            tree.CreateStructure();
            tree.Structure.StructureChanged += () => { };
            tree.PageNumberChanged += () => { };
            form.Show();
            bool treeMode = false;
            Txt.OpenFile(toc, tree.Model, new RichTextBox(), ref treeMode, Encoding.UTF8);
            TreeNodeAdv[] nodes = tree.TreeView.AllNodes.ToArray();
            // Renders every node as Text:X,Y of its page destination, for a one-string comparison.
            Func<IEnumerable<Node>, string> dump = list => string.Join(" ", list.Cast<MyNode>().Select(n =>
                n.Text + ":" + ((PdfPage)n.Destination).GetLocation().X + "," + ((PdfPage)n.Destination).GetLocation().Y));

            tree.TreeView.SelectedNode = nodes[1];
            tree.Structure.SetSelectedNodeLocation(new PointF(50, 600));
            // With only Y chosen, B's Y of 600 goes to the nodes after it, C and D. Their X stays
            // 0, and A before it is untouched.
            tree.Structure.SetNextLocationsAsCurrent(false, true);
            Assert.Equal("A:0,0 B:50,600 C:0,600 D:0,600", dump(tree.Model.Nodes));

            tree.TreeView.SelectedNode = nodes[2];
            tree.Structure.SetSelectedNodeLocation(new PointF(72, 500));
            nodes[0].IsSelected = true;
            // C is current at (72, 500) and A is added to the selection. Copying X only gives A 72
            // while keeping its Y of 0. B, outside the selection, keeps (50, 600).
            tree.Structure.SetSelectedLocationsAsCurrent(true, false);
            Assert.Equal("A:72,0 B:50,600 C:72,500 D:0,600", dump(tree.Model.Nodes));

            Assert.True(Pdf.SaveTree(book, tree.Model, true, null));
            var reopened = new TreeModel();
            Pdf.LoadTree(book, reopened);
            // A fresh TreeModel loaded from the saved file shows that the locations survive a
            // round trip through the PDF.
            Assert.Equal("A:72,0 B:50,600 C:72,500 D:0,600", dump(reopened.Nodes));

            tree.TreeView.SelectedNode = nodes[3];
            // D is current at (0, 600). Copying Y to all nodes sets every Y to 600 and leaves each
            // X as it was.
            tree.Structure.SetAllLocationsAsCurrent(false, true);
            form.Dispose();
            // The model still holds the values after the form is disposed.
            Assert.Equal("A:72,600 B:50,600 C:72,600 D:0,600", dump(tree.Model.Nodes));
        }
    }
}
