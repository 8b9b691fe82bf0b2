/*
 * Moves bookmark outlines through the system clipboard: copies a tree as tab-indented lines and
 * pastes multi-line text into an editor after collapsing repeated spaces.
 */
using System;
using System.Text;
using Aga.Controls.Tree;
using System.Windows.Forms;
using PdfDjvuBookmarker.TreeControl;

namespace PdfDjvuBookmarker.Sources
{
    static class Clipboard
    {
        public static void GetFromTree(TreeModel model)
        {
            // A hidden RichTextBox is used so its Copy command places the text on the clipboard.
            RichTextBox rtb = new RichTextBox();
            StringBuilder sb = new StringBuilder();
            foreach (MyNode node in model.Nodes)
                WriteNode(node, sb, "");

            rtb.Text = sb.ToString();
            rtb.SelectAll();
            rtb.Copy();
            rtb.Dispose();
        }

        static void WriteNode(MyNode node, StringBuilder sb, string prefix)
        {
            // One line per node: tabs for depth, the title, a tab, then the destination text; a
            // root node titled "Intro" with a child gives "Intro\t..." then "\tChild\t...".
            sb.AppendLine(prefix + node.Text + "\t" + node.Destination.ToString());
            if (node.Nodes.Count > 0)
            {
                foreach (MyNode child in node.Nodes)
                    WriteNode(child, sb, prefix + "\t");
            }
        }

        public static bool PasteIntoEditor(RichTextBox editor)
        {
            // Fully qualified because this class is itself named Clipboard.
            string paste = System.Windows.Forms.Clipboard.GetText();
            // remove double spaces
            while (paste.Contains("  "))
                paste = paste.Replace("  ", " ");

            // теперь проверяем, что выше вставка
            if (paste.Contains(Environment.NewLine))
            {
                editor.Text = paste;
                return true;
            }
            else
                return false;
        }
    }
}
