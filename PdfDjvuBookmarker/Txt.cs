/*
 * Reads and writes outlines as plain text in which leading tabs give the nesting depth. A saved
 * tree has one node per line: depth tabs, the title, a tab, then the destination. OpenFile reads a
 * file as a tree only when every line has a tab; otherwise it loads the text into the editor.
 * FillTree builds a tree from already parsed table-of-contents entries, nested by tabs or flat.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Aga.Controls.Tree;
using PdfDjvuBookmarker.TreeControl;

namespace PdfDjvuBookmarker
{
  internal static class Txt
  {
    public static void SaveEditor(string fileName, RichTextBox textBox)
    {
      StreamWriter sw = new StreamWriter(fileName);
      foreach (string s in textBox.Lines)
        sw.WriteLine(s);
      sw.Close();

    }

    /// <summary>
    /// Writes nodes in preorder in the shape the tree-mode Fill reads back.
    /// </summary>
    public static void SaveTree(string fileName, TreeModel model)
    {
      StreamWriter sw = new StreamWriter(fileName);
      foreach (MyNode node in model.Nodes)
        WriteNode(node, sw, "");

      sw.Close();
    }

    private static void WriteNode(MyNode node, StreamWriter sw, string prefix)
    {
      sw.WriteLine(prefix + node.Text + "\t" + node.Destination.ToString());
      if (node.Nodes.Count > 0)
      {
        foreach (MyNode n in node.Nodes)
          WriteNode(n, sw, prefix + "\t");
      }
    }

    /// <summary>
    /// A deeper line makes the previous node its parent, and a jump from level 0 to 3 still nests
    /// only one step. A shallower line pops one parent per level; if the stack empties first, the
    /// node goes to the top level. Trailing whitespace and the noise characters are trimmed, but
    /// leading tabs are kept.
    /// </summary>
    public static void FillTree(List<NodeContent> nodesContent, TreeModel model, bool useTab, List<char> charNoiseList)
    {
      Stack<MyNode> stack = new Stack<MyNode>();

      int index = 0;
      int level = 0;
      int oldLevel = 0;
      // Never pushed, because the first line is forced to level 0, which matches oldLevel.
      MyNode node = new MyNode("");
      for (int i = 0; i < nodesContent.Count; i++)
      {
        bool isBlank = false;
        string s = nodesContent[i].TocLine.TrimEnd().TrimEnd(charNoiseList.ToArray());        
        //если количество табуляций = 0 - значит элементы абсолютно не упорядочены
        if (useTab)
        {                    
          // The first line is top level whatever its indentation.
          if (i == 0)          
            level = 0;          
          else 
            level = GetLevel(s);
          
          if (level > oldLevel)
            stack.Push(node);
          else
            if (level < oldLevel)                        
              for (int j = 0; j < oldLevel - level; j++) 
                if (stack.Count > 0) stack.Pop();
              else
                {
                  isBlank = true;
                  break;
                }
          
            // Runs for every line, after the stack has been adjusted.
            node = CreateNode(nodesContent[i], ref index, s);            

          if (stack.Count == 0 || isBlank)            
            model.Nodes.Add(node);
          else            
            stack.Peek().Nodes.Add(node);
          
          oldLevel = level;          
        }
        else
        {
          node = CreateNode(nodesContent[i], ref index, s);
          model.Nodes.Add(node);
        }
      }
    }

    /// <summary>
    /// Tabs inside the title become spaces, and a blank title falls back to the destination's text.
    /// index is shared across calls, so ids keep rising.
    /// </summary>
    private static MyNode CreateNode(NodeContent nodeContent, ref int index, string s)
    {

      string r = s.Replace("\t", " ").Trim();
      MyNode node;
      if (r == string.Empty)
      {
        node = new MyNode(nodeContent.Destination.ToString());        
      }
      else
      {
        node = new MyNode(r);
      }
      node.Id = index++;
      node.Destination = nodeContent.Destination;      
      return node;
    }

    /// <summary>
    /// Returns the last non-empty field, or "" if every field is empty.
    /// </summary>
    private static string FindText(string[] ns)
    {
      string r = "";
      for (int i = ns.Length - 1; i >= 0; i--)
        if (ns[i] != "")
        {
          r = ns[i];
          break;
        }
      return r;
    }

    /// <summary>
    /// Counts leading tabs: "\t\tX" gives 2, while an empty line or one made only of tabs gives 0.
    /// </summary>
    private static int GetLevel(string s)
    {
      int level = 0;
      for (int i = 0; i < s.Length; i++)
        if (s[i] != '\t')
        {
          level = i;
          break;
        }
      return level;
    }    

    /// <summary>
    /// Counts the same thing on tab-split fields: "\t\tX" splits into "", "", "X", giving 2.
    /// </summary>
    private static int GetTabLevel(string[] ns)
    {
      int gLevel = 0;
      for (int i = 0; i < ns.Length; i++)
        if (ns[i] != "")
        {
          gLevel = i;
          break;
        }
      return gLevel;
    }

    /// <summary>
    /// Every line has a tab here, since OpenFile picks tree mode only then. The last field is the
    /// destination and the one before it is the title. Nesting follows FillTree's push and pop
    /// rule, but without the top-level fallback.
    /// </summary>
    private static void Fill(List<string> text, TreeModel model)
    {
      Stack<MyNode> stack = new Stack<MyNode>();
      string[] ns;
      int id = 0;
      int level = 0;
      int oldLevel = 0;
      MyNode node = new MyNode("");
      foreach (string s in text)
      {        
        ns = s.Split('\t');
        level = GetTabLevel(ns);
        //если группа глубже
        if (level > oldLevel)
          stack.Push(node);
        //если каталог уровнем выше                  
        else
          if (level < oldLevel)
            for (int i = 0; i < oldLevel - level; i++)
              if (stack.Count > 0) stack.Pop();

        string pageName = ns[ns.Length - 1];
        node = new MyNode(ns[ns.Length - 2]);

        node.Id = id++;        
        node.Destination = DestinationCreator.CreateDestination(pageName);
        if (stack.Count == 0)
          model.Nodes.Add(node);
        else
          stack.Peek().Nodes.Add(node);

        oldLevel = level;
      }
    }

    private static void Fill(List<string> text, RichTextBox editor)
    {
      StringBuilder sb = new StringBuilder();
      foreach (string s in text)
        sb.AppendLine(s);

      editor.Text = sb.ToString();
      

    }

    /// <summary>
    /// treeMode is set while reading and reported back to the caller.
    /// </summary>
    public static void OpenFile(string fileName, TreeModel model, RichTextBox editor, ref bool treeMode, Encoding encoding)
    {
      List<string> content = GetFileContent(fileName, ref treeMode, encoding);
      if (treeMode)
      {
        Fill(content, model);        
      }
      else
      {
        Fill(content, editor);        
      }
    }

    private static List<string> GetFileContent(string fileName, ref bool treeMode, Encoding encoding)
    {
      StreamReader sr = new StreamReader(fileName, encoding);
      List<string> list = new List<string>();
      // Any line without a tab clears the flag; an empty file leaves it true and yields no lines.
      treeMode = true;
      while (!sr.EndOfStream)
      {
        string line = sr.ReadLine();
        if (!line.Contains("\t")) treeMode = false;
        list.Add(line);
      }

      sr.Close();
      return list;
    }
  }
}
