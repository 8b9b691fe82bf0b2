/*
 * Tests the tree control wired with the same callbacks MainForm uses, most of them no-ops.
 * StructureChanged is counted and key-ups are recorded. Each test starts from Toc, where the tab
 * count before a title gives its level. Key, Type and WhenDialog stand in for the keyboard, the
 * in-place editor and answers to modal dialogs. Dump renders the tree in pre-order as
 * level:title:page, so each edit is checked as one string. The tests cover insert and rename,
 * delete, level shifts, template and mask restructuring, the expanded state, letter case, styles,
 * page shifts and IsDigital.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using PdfDjvuBookmarker;
using PdfDjvuBookmarker.Destination;
using PdfDjvuBookmarker.TreeControl;
using Xunit;

namespace Tests
{
    /// <summary>Jobs 11 and 12: the tree control wired the way MainForm wires it, filled from a tabbed TXT file.</summary>
    public class TreeTests : IDisposable
    {
        /// <summary>
        /// Two top-level parts. The first holds two chapters, and the first chapter holds two
        /// sections.
        /// </summary>
        const string Toc = "Часть I\t1\n\tГлава 1\t2\n\t\t1.1 Начало\t3\n\t\t1.2 Продолжение\t5\n\tГлава 2\t8\nЧасть II\t10\n";
        readonly Form _form = new Form();
        readonly Tree _tree = new Tree();
        readonly List<Keys> _keyUps = new List<Keys>();
        /// <summary>
        /// Counts StructureChanged events, so a test can see that an edit reported a change.
        /// </summary>
        int _changes;

        public TreeTests()
        {
            _tree.Dock = DockStyle.Fill;
            _form.Controls.Add(_tree);
            _tree.OnUpdatePicture(bookClass => { });
            _tree.OnExternalKeyUpAction(e => _keyUps.Add(e.KeyData));
            _tree.OnExternalKeyDownAction(e => e.Handled);
            _tree.CreateStructure();
            _tree.Structure.StructureChanged += () => _changes++;
            _tree.Structure.PageNumberChanged += () => { };
            _tree.PageNumberChanged += () => { };
            _tree.OnEditDestination(() => { });
            _form.Show();
            Open(Toc);
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        void Open(string text)
        {
            string file = Path.Combine(Paths.NewTempDir(), "toc.txt");
            File.WriteAllText(file, text);
            bool treeMode = false;
            // Clears the tree, so Open can replace the nodes loaded by the constructor. Tabs in
            // the text make the reader switch to tree mode, which the assert requires.
            _tree.ClearModelNodes();
            Txt.OpenFile(file, _tree.Model, new RichTextBox(), ref treeMode, Encoding.UTF8);
            Assert.True(treeMode);
            _tree.SelectFirstNode();
        }

        /// <summary>The tree in pre-order as "level:title:page", checking that Ids run 0..n-1.</summary>
        string Dump()
        {
            var lines = new List<string>();
            foreach (TreeNodeAdv node in _tree.TreeView.AllNodes)
            {
                var my = (MyNode)node.Tag;
                // Each node's Id must equal its pre-order position, counted from 0.
                Assert.Equal(lines.Count, my.Id);
                // Top-level tree nodes have Level 1 under the hidden root, hence the minus one. A
                // destination that is not a Page prints "-".
                lines.Add(node.Level - 1 + ":" + my.Text + ":" + (my.Destination is Page ? ((Page)my.Destination).PageNumber.ToString() : "-"));
            }
            return string.Join(" ", lines);
        }

        /// <summary>Selects as a click on the first title and Ctrl+clicks on the others do.</summary>
        void Select(params string[] titles)
        {
            // The nodes come back in tree order, not argument order, so the first title in the
            // tree becomes the SelectedNode.
            var nodes = _tree.TreeView.AllNodes.Where(n => titles.Contains(((MyNode)n.Tag).Text)).ToList();
            _tree.TreeView.SelectedNode = nodes[0];
            foreach (TreeNodeAdv node in nodes.Skip(1))
                node.IsSelected = true;
        }

        void Key(Keys keys)
        {
            var e = new KeyEventArgs(keys);
            // OnKeyDown and OnKeyUp are protected and virtual. Invoking Control's method still
            // runs the tree's override. A ShiftKey key-up follows the key itself.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_tree.TreeView, new object[] { e });
            var keyUp = typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance);
            keyUp.Invoke(_tree.TreeView, new object[] { new KeyEventArgs(keys) });
            keyUp.Invoke(_tree.TreeView, new object[] { new KeyEventArgs(Keys.ShiftKey) });   // the modifiers released
        }

        /// <summary>Types a title into the in-place editor and presses Enter.</summary>
        void Type(string text)
        {
            // Exactly one in-place TextBox must be open, or Single throws.
            TextBox editor = _tree.TreeView.Controls.OfType<TextBox>().Single();
            editor.Text = text;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        T Item<T>(string name)
        {
            return (T)typeof(Tree).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_tree);
        }

        /// <summary>Answers the next modal dialog (the delete question, the level template) from inside its loop.</summary>
        void WhenDialog(Action<Form> answer)
        {
            // Any visible form other than the test's own counts as the dialog. The timer stops on
            // the first one, so answer runs once, inside the dialog's loop.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != _form && f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Yields each control, then its descendants, depth first.
        /// </summary>
        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
                foreach (Control d in new[] { c }.Concat(All(c)))
                    yield return d;
        }

        [Fact]
        public void InsertsAfterBeforeAndIntoAndRenamesInPlace()
        {
            Select("Глава 1");
            Key(Keys.Insert);
            Type("Вставка");                                    // the new node is edited in place
            Select("Глава 1");
            Key(Keys.Insert | Keys.Shift);
            Select("Глава 2");
            Key(Keys.Insert | Keys.Control);
            Select("Часть II");
            Item<ToolStripButton>("btnInsertInto").PerformClick();
            Type("Итоги");
            Select("Глава 2");
            Key(Keys.F2);
            Type("Глава 2 и 3");

            // Insert after "Глава 1" places a node behind its subtree, on the last page 5.
            // Shift+Insert puts one before it on its page 2. Ctrl+Insert under "Глава 2" takes
            // page 8. Insert-into under "Часть II" takes page 10. F2 renames "Глава 2".
            string n = LocRMSingleton.Instance.GetString("NewTocElement");
            Assert.Equal("0:Часть I:1 1:" + n + ":2 1:Глава 1:2 2:1.1 Начало:3 2:1.2 Продолжение:5 1:Вставка:5 1:Глава 2 и 3:8 2:"
                + n + ":8 0:Часть II:10 1:Итоги:10", Dump());
            Assert.True(_changes > 0);

            // Resets the flag, then opens the editor as a click would, to show that a rename alone
            // sets Changed again.
            _tree.Structure.Changed = false;
            ((NodeTextBox)_tree.TreeView.NodeControls[0]).BeginEdit();   // as a click on the selected row does
            Type("Глава 2 и 4");
            Assert.True(_tree.Structure.Changed);
        }

        [Fact]
        public void DeletesTheSelectedNodeWithItsChildrenAfterTheQuestion()
        {
            Select("Глава 1");
            // Registered before the key, since Delete shows a modal question. Yes removes "Глава
            // 1" with both sections, and the selection moves to "Глава 2".
            WhenDialog(box => box.DialogResult = DialogResult.Yes);
            Key(Keys.Delete);

            Assert.Equal("0:Часть I:1 1:Глава 2:8 0:Часть II:10", Dump());
            Assert.Equal("Глава 2", _tree.Structure.GetSelectedNode().Text);
        }

        [Fact]
        public void ShiftsLevelsByKeysMenusAndMouseChords()
        {
            Select("1.1 Начало");
            // Both sections move from level 2 to level 1.
            Key(Keys.Left | Keys.Alt | Keys.Control);          // this and the following ones up
            Assert.Equal("0:Часть I:1 1:Глава 1:2 1:1.1 Начало:3 1:1.2 Продолжение:5 1:Глава 2:8 0:Часть II:10", Dump());

            Select("1.2 Продолжение");
            Item<ToolStripMenuItem>("miShiftRightAndTop").PerformClick();   // this and the previous ones down
            Assert.Equal("0:Часть I:1 1:Глава 1:2 2:1.1 Начало:3 2:1.2 Продолжение:5 1:Глава 2:8 0:Часть II:10", Dump());

            Select("1.2 Продолжение");
            // "1.2 Продолжение" becomes a child of "1.1 Начало" at level 3.
            Key(Keys.Right | Keys.Alt | Keys.Shift);              // the second child into the first
            Assert.Equal("0:Часть I:1 1:Глава 1:2 2:1.1 Начало:3 3:1.2 Продолжение:5 1:Глава 2:8 0:Часть II:10", Dump());

            Select("Часть II");                                     // left, then right button, as Mono reports them
            var mouseDown = typeof(Tree).GetMethod("_tree_MouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
            var mouseUp = typeof(Tree).GetMethod("_tree_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
            // A left press, then left plus right pressed together, then release. The chord moves
            // "Часть II" one level down, under "Часть I".
            mouseDown.Invoke(_tree, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            mouseDown.Invoke(_tree, new object[] { null, new MouseEventArgs(MouseButtons.Left | MouseButtons.Right, 1, 0, 0, 0) });
            mouseUp.Invoke(_tree, new object[] { null, new MouseEventArgs(MouseButtons.Left | MouseButtons.Right, 1, 0, 0, 0) });
            Assert.Equal("0:Часть I:1 1:Глава 1:2 2:1.1 Начало:3 3:1.2 Продолжение:5 1:Глава 2:8 1:Часть II:10", Dump());

            Select("Глава 2");
            // Every node on the level of "Глава 2" moves up one, and the sections follow their
            // chapter.
            Item<ToolStripMenuItem>("miShiftLeftAndBoth").PerformClick();  // all on this level up
            Assert.Equal("0:Часть I:1 0:Глава 1:2 1:1.1 Начало:3 2:1.2 Продолжение:5 0:Глава 2:8 0:Часть II:10", Dump());
            Assert.Contains(Keys.Left | Keys.Alt | Keys.Control, _keyUps);   // key release reaches MainForm's action
        }

        [Fact]
        public void RestructuresByTheLevelTemplateChosenInTheDialog()
        {
            // Under the template "Часть; глава; §", which matches "Глава" as well, parts go to
            // level 0, chapters to 1 and § to 2. Titles that match nothing take one level below
            // the title before them, so "Задачи" lands at 3. "ВВЕДЕНИЕ" comes first and stays at
            // 0.
            Open("ВВЕДЕНИЕ\t1\nЧасть I\t2\nГлава 1\t3\n§ 1\t4\nЗадачи\t5\n§ 2\t6\nГлава 2\t7\nЧасть II\t8\n\tГлава 3\t9\n");
            WhenDialog(dialog =>
            {
                // The dialog must hold exactly one combo box and one OK button.
                All(dialog).OfType<ComboBox>().Single().Text = "Часть; глава; §";
                All(dialog).OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
            });
            Item<ToolStripButton>("bntShiftTemplate").PerformClick();

            Assert.Equal("0:ВВЕДЕНИЕ:1 0:Часть I:2 1:Глава 1:3 2:§ 1:4 3:Задачи:5 2:§ 2:6 1:Глава 2:7 0:Часть II:8 1:Глава 3:9", Dump());
            Assert.Equal("Глава 3", _tree.Structure.GetSelectedNode().Text);
        }

        [Theory]
        [InlineData("1.; 1.1.; 1.1.1.", "1. Введение|1.1 Цели|1.1.1. Первая|1.2. Задачи|2 Методы|Выводы|10.3.1 Конец", "0 1 2 1 0 1 2")]
        [InlineData("I.; 1.", "I. Основы|1. Числа|II.Алгебра|Introduction|2. Группы", "0 1 0 1 1")]
        public void ReadsNumberingMasks(string template, string titles, string levels)
        {
            var model = new TreeModel();
            foreach (string title in titles.Split('|'))
                model.Nodes.Add(new MyNode(title));
            // The constructor restructures the model in place, and the object itself is not used.
            new Templates(template, model);

            var found = new List<string>();
            Action<IEnumerable<Node>, int> walk = null;
            // Walks the model recursively and records each node's depth in pre-order.
            walk = (nodes, level) => { foreach (Node node in nodes) { found.Add(level.ToString()); walk(node.Nodes, level + 1); } };
            walk(model.Nodes, 0);
            Assert.Equal(levels, string.Join(" ", found));
        }

        [Fact]
        public void SavesTheExpandedStateOnlyWhenAskedTo()
        {
            // opened reads the saved IsOpened flags. expanded reads the view's state of nodes that
            // have children.
            Func<string> opened = () => string.Join(",", _tree.TreeView.AllNodes.Where(n => ((MyNode)n.Tag).IsOpened).Select(n => ((MyNode)n.Tag).Text));
            Func<string> expanded = () => string.Join(",", _tree.TreeView.AllNodes.Where(n => n.IsExpanded && n.Children.Count > 0).Select(n => ((MyNode)n.Tag).Text));
            Item<ToolStripButton>("btnCollapseAll").PerformClick();
            Key(Keys.Right);                                        // expands "Часть I"
            // Saving the structure is still off, so no expansion is recorded.
            _tree.UpdateIsOpen();                                   // as before saving a book
            Assert.Equal("", opened());

            // Turns saving the structure on. From here on, expanding a node counts as a change.
            Item<ToolStripButton>("chSaveStructure").PerformClick();
            int changes = _changes;
            Select("Глава 1");
            Key(Keys.Right);
            Assert.True(_changes > changes);
            _tree.UpdateIsOpen();
            Assert.Equal("Часть I,Глава 1", opened());

            Item<ToolStripButton>("btnCollapseAll").PerformClick();
            Assert.Equal("", expanded());
            // Collapsing everything leaves the selection on the visible top-level ancestor.
            Assert.Equal("Часть I", ((MyNode)_tree.TreeView.SelectedNode.Tag).Text);
            // Restores expansion from the saved IsOpened flags.
            _tree.ExtractOpened();                                  // as after opening a book
            Assert.Equal("Часть I,Глава 1", expanded());

            _tree.ClearModelNodes();
            // On an empty tree the button does nothing and leaves no node selected.
            Item<ToolStripButton>("btnExpandAsSelected").PerformClick();   // an empty tree has no node selected
            Assert.Null(_tree.TreeView.SelectedNode);
        }

        [Fact]
        public void WritesSelectedTitlesInSentenceCase()
        {
            Open("ЧАСТЬ II. ОСНОВЫ ТЕОРИИ\t1\nГЛАВА 3. ВВЕДЕНИЕ В ТЕОРИЮ ЧИСЕЛ\t2\nОСТАЁТСЯ\t3\n");
            Select("ЧАСТЬ II. ОСНОВЫ ТЕОРИИ", "ГЛАВА 3. ВВЕДЕНИЕ В ТЕОРИЮ ЧИСЕЛ");
            // Only the two selected titles change. The Roman "II" stays in capitals, and the
            // unselected title keeps its capitals.
            Key(Keys.O | Keys.Control | Keys.Alt);
            Assert.Equal("0:Часть II. Основы теории:1 0:Глава 3. Введение в теорию чисел:2 0:ОСТАЁТСЯ:3", Dump());
        }

        [Fact]
        public void SetsBoldItalicAndColourOfTheSelectedNodes()
        {
            Select("Глава 1", "Глава 2");
            Item<ToolStripButton>("_bold").PerformClick();
            Item<ToolStripButton>("_italic").PerformClick();
            // A second Italic click turns italic off again, so only Bold remains.
            Item<ToolStripButton>("_italic").PerformClick();
            // the picker's Click, then the colour the user picks in its dialog
            var picker = Item<OfficePickers.ColorPicker.ToolStripColorPicker>("_colorPicker");
            typeof(Tree).GetMethod("_colorPicker_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_tree, new object[] { picker, EventArgs.Empty });
            picker.Color = Color.Red;
            // The picker handlers are called directly, with the picker as sender, after its colour
            // is set to red.
            typeof(Tree).GetMethod("_colorPicker_SelectedColorChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_tree, new object[] { picker, EventArgs.Empty });

            var styled = _tree.TreeView.AllNodes.Select(n => (MyNode)n.Tag).Where(n => n.FontStyle != FontStyle.Regular || n.Color != Color.Black);
            Assert.Equal(new[] { "Глава 1 Bold Red", "Глава 2 Bold Red" }, styled.Select(n => n.Text + " " + n.FontStyle + " " + n.Color.Name));
        }

        [Fact]
        public void ShiftsPagesOfThisNodeOrThisAndTheFollowingOnes()
        {
            Select("1.2 Продолжение");
            // Page 5 → 4 for the selected node alone.
            _tree.Structure.ShiftDelta(-1, false);                  // MainForm.ShiftUp, group numbering off
            Assert.Equal("0:Часть I:1 1:Глава 1:2 2:1.1 Начало:3 2:1.2 Продолжение:4 1:Глава 2:8 0:Часть II:10", Dump());
            // Plus one for the selected node and every node after it: 4 → 5, 8 → 9, 10 → 11.
            _tree.Structure.ShiftDelta(1, true);                    // MainForm.ShiftDown, this and the following ones
            Assert.Equal("0:Часть I:1 1:Глава 1:2 2:1.1 Начало:3 2:1.2 Продолжение:5 1:Глава 2:9 0:Часть II:11", Dump());

            Select("Глава 2");                                      // a typed page number, as TrySetNewPageNumberShift
            Assert.True(Templates.IsDigital("20"));
            // The selected node goes from 9 to 20, and the nodes after it shift by the same 11: 11
            // → 22.
            _tree.Structure.ShiftTo(Convert.ToInt32("20"), true);
            Assert.Equal("0:Часть I:1 1:Глава 1:2 2:1.1 Начало:3 2:1.2 Продолжение:5 1:Глава 2:20 0:Часть II:22", Dump());
        }

        [Theory]
        [InlineData("0", true)]
        [InlineData("2147483647", true)]
        [InlineData("2147483648", false)]
        [InlineData("", false)]
        [InlineData(null, false)]
        [InlineData("-1", false)]
        [InlineData(" 1", false)]
        [InlineData("1a", false)]
        [InlineData("١", false)]
        public void IsDigitalTellsAnInt32PageNumber(string s, bool expected)
        {
            Assert.Equal(expected, Templates.IsDigital(s));
        }
    }
}
