/*
 * Moves a bookmark tree between the tree model and a DjVu file, using a temporary text outline
 * that helper routines extract from the file or embed into it. Saving writes the model as nested
 * parenthesised lists. Titles become ASCII: quotes and backslashes are escaped, and each non-ASCII
 * UTF-8 byte becomes a three-digit octal escape. Loading reverses the escapes, rebuilds the
 * nesting from the closing parentheses, and then reads the page list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Localizer;
using PdfDjvuBookmarker.TreeControl;

namespace PdfDjvuBookmarker
{
  internal class Djvu
  {
    /// <summary>
    /// Writes the outline to a temp file in the application data folder, has it embedded into the
    /// DjVu file, then deletes the temp file.
    /// </summary>
    public static void SaveTree(string fileName, Aga.Controls.Tree.TreeModel model)
    {
      string tempDsedFileName = ConsoleRoutines.GetAppDataDir() + "bookmark.dsed";
      SaveDset(tempDsedFileName, model);
      ConsoleRoutines.EmbedDjvu(fileName, tempDsedFileName);
      ConsoleRoutines.TryDeleteFile(tempDsedFileName);      
    }

    /// <summary>
    /// Returns the path from a top-level node down to the first node, in depth-first order, with
    /// more than 255 children; the array is empty when there is no such node.
    /// </summary>
    public static MyNode[] CheckModel(Aga.Controls.Tree.TreeModel model)
    { 
      Stack<MyNode> nodesStack = new Stack<MyNode>();
      CheckNodes(model.Nodes, nodesStack);
      // The stack lists the node with too many children first; callers want the path from the root.
      MyNode[] path = nodesStack.ToArray();
      Array.Reverse(path);
      return path;
    }

    /// <summary>
    /// On finding such a node the method returns with it still pushed. Its caller then sees a top
    /// that is not its own node and returns too, so the whole path stays on the stack. Otherwise
    /// each node is popped once its subtree is scanned.
    /// </summary>
    private static void CheckNodes(System.Collections.ObjectModel.Collection<Aga.Controls.Tree.Node> nodes, Stack<MyNode> nodesStack)
    {
      foreach (MyNode node in nodes)
      {
        nodesStack.Push(node);        
        if (node.Nodes.Count > 255)
          return;
        CheckNodes(node.Nodes, nodesStack);
        if (nodesStack.Peek() != node)
          return;      
        nodesStack.Pop();          
      }
    }

    /// <summary>
    /// Every top-level node but the last closes only its own list (level 1); the last gets level 2,
    /// so it also closes the outer "(bookmarks" list. The model needs at least one top-level node,
    /// since the last index is read without a check.
    /// </summary>
    private static void SaveDset(string fileName, Aga.Controls.Tree.TreeModel model)
    {
      StreamWriter sw = new StreamWriter(fileName);
      try
      {
        sw.WriteLine("(bookmarks");
        for (int i = 0; i < model.Nodes.Count - 1; i++)
          WriteNode((MyNode)model.Nodes[i], sw, 1, " ");
        WriteNode((MyNode)model.Nodes[model.Nodes.Count - 1], sw, 2, " ");      
      }
      finally
      {
        sw.Close();
      }
    }

    /// <summary>
    /// The header line is skipped, and each FORM:DJVU line contributes its first braced token as a
    /// page name.
    /// </summary>
    public static List<DjvuPageName> LoadPageNames(string fileName)
    {
      string tempTextFileName = ConsoleRoutines.ExtractChunks(fileName);
      List<DjvuPageName> pageNames = new List<DjvuPageName>();
      StreamReader sr = new StreamReader(tempTextFileName);
      sr.ReadLine();

      while (!sr.EndOfStream)
        TryAddPageName(sr.ReadLine(), pageNames);

      sr.Close();
      ConsoleRoutines.TryDeleteFile(tempTextFileName);

      return pageNames;
    }

    private static void TryAddPageName(string line, List<DjvuPageName> pageNames)
    {
      if (line.Trim().StartsWith("FORM:DJVU"))
      {
        string[] arr = line.TrimEnd().Split(' ');
        foreach (string s in arr)
          if (s.StartsWith("{") && s.EndsWith("}"))
          {
            // A token "{p3.djvu}" gives "#p3.djvu"; numbers start at 1 and each name gets one more
            // than the previous.
            string pName = "#" + s.Substring(1, s.Length - 2);
            if (pageNames.Count == 0)
            {
              pageNames.Add(new DjvuPageName(1, pName));
              break;
            }
            pageNames.Add(new DjvuPageName(pageNames[pageNames.Count - 1].Number + 1, pName));
            break;
          }
      }      
    }

    public static List<DjvuPageName> LoadTree(string fileName, Aga.Controls.Tree.TreeModel model)
    {
      string tempDsedFileName = ConsoleRoutines.ExtractBookmarks(fileName);

      // An empty temp name means the file has no outline.
      if (tempDsedFileName == "") throw new Exception(LocRMSingleton.Instance.GetString("HasNotOutline"));

      LoadTreeFromDsed(tempDsedFileName, model);
      ConsoleRoutines.TryDeleteFile(tempDsedFileName);
      return LoadPageNames(fileName);
    }

    /// <summary>
    /// Lines after the header come in pairs: a title line, decoded with its list wrapper cut, and a
    /// raw destination line. The parentheses on the destination line decide where the next node
    /// goes.
    /// </summary>
    private static void LoadTreeFromDsed(string fileName, Aga.Controls.Tree.TreeModel model)
    {
      StreamReader sr = new StreamReader(fileName);
      List<string> lines = new List<string>();
      sr.ReadLine();
      while (!sr.EndOfStream)
      {
        lines.Add(DecodeUtf8(sr.ReadLine(), true));
        lines.Add(sr.ReadLine());
      }

      sr.Close();
      Stack<MyNode> stack = new Stack<MyNode>();
      int i = 1;
      int id = 0;
      while (i < lines.Count)
      {
        string ds = lines[i];
        MyNode node = new MyNode(lines[i - 1]);
        node.Id = id++;
        string[] ss = ds.Split('"');
        // The destination is the text between the first two quotes, e.g. #p5 from  "#p5" ) ).
        node.Destination = DestinationCreator.CreateDestination(ss[1]);
        if (stack.Count == 0)
          model.Nodes.Add(node);
        else
          stack.Peek().Nodes.Add(node);
        // A line without ")" belongs to a node with children, so the node is pushed as parent of
        // the following entries. A line with k closing parentheses closes the node itself and k-1
        // enclosing lists: "#p5" ) ) splits into 3 parts, giving one pop. Pops past the bottom of
        // the stack, such as the outer list's close, are skipped.
        if (ds.Contains(")"))
        {
          string[] arr = ds.Split(')');
          for (int j = 0; j < arr.Length - 2; j++)
            if (stack.Count > 0)
              stack.Pop();
        }
        else
          stack.Push(node);

        i += 2;
      }
    }

    /// <summary>
    /// Builds exactly three octal digits, least significant first, each prepended: 208 gives 0, 2,
    /// 3, so "\320".
    /// </summary>
    private static string GetOctValue(byte b)
    {
      string res = "";
      for (int i = 0; i < 3; i++)
      {
        res = (b % 8).ToString() + res;
        b >>= 3;
      }
      return "\\" + res;
    }

    private static string EncodeUtf8(string s)
    {
      var sb = new StringBuilder();
      byte[] bs = new UTF8Encoding(false).GetBytes(s);
      foreach (byte b in bs)
        if (b < 128)
        {
          if (b == '\"' || b == '\\')
            sb.Append("\\");
          sb.Append((char)b);
        }
        else
          sb.Append(GetOctValue(b));

      return sb.ToString();
    }

    /// <summary>
    /// level is how many lists a leaf's line closes: its own plus each enclosing list whose last
    /// child it is. For a sole top-level X (level 2) with leaves A and B: A ends " )", and B ends "
    /// ) ) )", closing B, X and the outer list. A node with children leaves its list open.
    /// </summary>
    private static void WriteNode(MyNode node, StreamWriter sw, int level, string prefix)
    {
      // The space before the closing quote is removed again by the trim in DecodeUtf8.
      sw.WriteLine(prefix + "(\"" + EncodeUtf8(node.Text) + " \"");
      if (node.Nodes.Count > 0)
      {
        sw.WriteLine(prefix + " \"" + node.Destination.ToHtmlString() + "\"");
        for (int i = 0; i < node.Nodes.Count - 1; i++)
          WriteNode((MyNode)node.Nodes[i], sw, 1, prefix + " ");
        WriteNode((MyNode)node.Nodes[node.Nodes.Count - 1], sw, level + 1, prefix + " ");
      }
      else
      {
        string bs = "";
        for (int i = 0; i < level; i++)
          bs += " )";
        sw.WriteLine(prefix + " \"" + node.Destination.ToHtmlString() + "\"" + bs);
      }
    }

    /// <summary>
    /// Rebuilds the UTF-8 bytes from the escapes, treating each other character as one byte; an
    /// empty input is returned unchanged.
    /// </summary>
    public static string DecodeUtf8(string s, bool withCut)
    {      
      if (s != string.Empty)
      {
        var enc = new UTF8Encoding(false);
        string result;
        var bytes = new List<byte>();
        int i = 0;
        while (i < s.Length)
        {
          if (s[i] == '\\')
          {
            // A backslash and a digit start an octal code: \320 = 3*64 + 2*8 + 0 = 208. A
            // backslash before anything else is dropped, and the next character is kept as is.
            if (char.IsDigit(s[i + 1]))
            {
              byte ones = byte.Parse(s[i + 3].ToString());
              byte eights = byte.Parse(s[i + 2].ToString());
              byte sixtyFours = byte.Parse(s[i + 1].ToString());
              byte b = (byte)(ones + (eights * 8) + (sixtyFours * 64));
              bytes.Add(b);
              i += 4;
              continue;
            }
            i++;
            continue;
          }
          bytes.Add((byte)s[i++]);          
        }

        string t = enc.GetString(bytes.ToArray()).Trim(' ');
        
        if (withCut)
        {
          // Cuts the wrapper WriteNode adds: ("Intro " has length 9, Substring(2, 6) gives "Intro
          // ", and the trim leaves Intro.
          result = t.Substring(2, t.Length - 3).Trim(' ');                    
        }
        else
        {
          result = t.Trim();          
        }
        return result;
      }
      return s;     
    }
  }
}
