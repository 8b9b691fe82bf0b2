/*
 * Reads and writes a table of contents as HTML: nested lists of links, one link per node, whose
 * href is the node's destination as IDestination.ToHtmlString gives it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Aga.Controls.Tree;
using PdfDjvuBookmarker.TreeControl;

namespace PdfDjvuBookmarker
{
  internal static class Html
  {
    public static void SaveTree(string fileName, TreeModel model)
    {
      // UTF-8 without a byte order mark; the meta line below names the same charset.
      StreamWriter sw = new StreamWriter(fileName, false, new UTF8Encoding(false));
      sw.WriteLine("<html>");
      sw.WriteLine("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head>");
      sw.WriteLine("<body>");
      WriteList(model.Nodes, sw, "");
      sw.WriteLine("</body>");
      sw.WriteLine("</html>");
      sw.Close();
    }

    private static void WriteList(IEnumerable<Node> nodes, StreamWriter sw, string prefix)
    {
      sw.WriteLine(prefix + "<ul>");
      // Every node must be a MyNode, or the cast in the loop throws.
      foreach (MyNode node in nodes)
      {
        // A leaf comes out on one line, as '  <li><a href="...">Title</a></li>'; a parent's </li>
        // waits until its nested list, four spaces deeper, is written.
        sw.Write(prefix + "  <li><a href=\"" + Escape(node.Destination.ToHtmlString()) + "\">" + Escape(node.Text) + "</a>");
        if (node.Nodes.Count > 0)
        {
          sw.WriteLine();
          WriteList(node.Nodes, sw, prefix + "    ");
          sw.Write(prefix + "  ");
        }
        sw.WriteLine("</li>");
      }
      sw.WriteLine(prefix + "</ul>");
    }

    private static string Escape(string s)
    {
      // Ampersands go first, so the entities added after them are not escaped twice: 'a<b & c'
      // becomes 'a&lt;b &amp; c'.
      return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
    }

    /// <summary>
    /// Each link inside a list becomes a node, a child of the last link one list level up; ids are
    /// given in document order, that is in pre-order.
    /// </summary>
    public static void OpenTree(string fileName, TreeModel model)
    {
      string html = File.ReadAllText(fileName);
      // Group 1 is the slash of a closing tag, group 2 the tag name, group 3 the attributes.
      Regex tagRegex = new Regex(@"<(/?)([a-zA-Z0-9]+)([^>]*)>");
      // Groups 2, 3 and 4 hold a double-quoted, single-quoted or bare value.
      Regex hrefRegex = new Regex(@"href\s*=\s*(""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
      // Index k holds the last node met on list level k + 1, or null if that level has none yet.
      List<MyNode> lastOnLevel = new List<MyNode>();
      int level = 0;
      int id = 0;
      MyNode node = null;
      StringBuilder title = null;
      int position = 0;
      foreach (Match tag in tagRegex.Matches(html))
      {
        // Only text between tags is kept, so inline tags inside a link drop out of its title.
        if (title != null)
          title.Append(html, position, tag.Index - position);
        position = tag.Index + tag.Length;

        string name = tag.Groups[2].Value.ToLowerInvariant();
        bool isEnd = tag.Groups[1].Value == "/";
        if (name == "ul" || name == "ol")
        {
          level += isEnd ? -1 : 1;
          // A stray closing list tag must not drive the level below zero.
          if (level < 0)
            level = 0;
        }
        else if (name == "a" && !isEnd && level > 0)
        {
          Match href = hrefRegex.Match(tag.Groups[3].Value);
          if (href.Success)
          {
            string destination = href.Groups[2].Success ? href.Groups[2].Value :
              href.Groups[3].Success ? href.Groups[3].Value : href.Groups[4].Value;
            node = new MyNode("");
            node.Id = id++;
            node.Destination = DestinationCreator.CreateDestination(WebUtility.HtmlDecode(destination).Trim());
            title = new StringBuilder();

            // Cut or pad the stack to the current depth. For '<ul><li><a>A</a><ul><li><a>B', B is
            // at level 2 and lastOnLevel[0] is A, so B becomes A's child; a list opened with no
            // link above it gives a null parent, and its node goes to the top.
            while (lastOnLevel.Count > level)
              lastOnLevel.RemoveAt(lastOnLevel.Count - 1);
            while (lastOnLevel.Count < level)
              lastOnLevel.Add(null);
            MyNode parent = level > 1 ? lastOnLevel[level - 2] : null;
            if (parent == null)
              model.Nodes.Add(node);
            else
              parent.Nodes.Add(node);
            lastOnLevel[level - 1] = node;
          }
        }
        else if (name == "a" && isEnd && title != null)
        {
          // Runs of whitespace, line breaks included, become one space.
          node.Text = Regex.Replace(WebUtility.HtmlDecode(title.ToString()), @"\s+", " ").Trim();
          title = null;
        }
      }

      // A file whose lists hold no link with an href yields no outline.
      if (id == 0)
        throw new Exception(LocRMSingleton.Instance.GetString("HasNotOutline") + " " + fileName);
    }
  }
}
