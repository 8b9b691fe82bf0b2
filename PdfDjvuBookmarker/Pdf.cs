/*
 * Reads page geometry and bookmark outlines from PDF files with iTextSharp and writes an edited
 * outline back. GetPagesMargins falls back on the rectangles from GetPagesRect for pages without a
 * crop box. LoadTree turns outline dictionaries into MyNode objects, and SaveTree walks the tree
 * back into dictionaries, writes them to a side file and swaps it in place of the original. Every
 * method opens and closes its own PdfReader.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.util;

using Aga.Controls.Tree;
using PdfDjvuBookmarker.TreeControl;
using PdfDjvuBookmarker.Destination;

using RectangleF = System.Drawing.RectangleF;

namespace PdfDjvuBookmarker
{
  class Pdf
  {
    public static int GetPagesCount(string fileName)
    {
      PdfReader pdfReader = new PdfReader(fileName);
      int pagesCount = pdfReader.NumberOfPages;
      pdfReader.Close();

      return pagesCount;
    }

    /// <summary>
    /// Returns one rectangle per page as x, y, width, height in PDF units, with y at the bottom
    /// edge; pageRect must hold at least pagesCount entries, as GetPagesRect gives.
    /// </summary>
    public static List<RectangleF> GetPagesMargins(string fileName, int pagesCount, List<RectangleF> pageRect)
    {
      PdfReader pdfReader = new PdfReader(fileName);
      List<RectangleF> margins = new List<RectangleF>();
      for (int pageNumber = 1; pageNumber <= pagesCount; pageNumber++)
      {
        PdfDictionary pageDictionary = pdfReader.GetPageN(pageNumber);
        PdfArray cropBox = null;

        if (pageDictionary.Contains(PdfName.Cropbox))
        {
          cropBox = pageDictionary.GetAsArray(PdfName.Cropbox);
          // The crop box array is lower-left x, lower-left y, upper-right x, upper-right y, so a
          // box of 10 20 500 700 becomes x 10, y 20, width 490, height 680.
          margins.Add(
            new RectangleF(
              cropBox.GetAsNumber(0).FloatValue,
              cropBox.GetAsNumber(1).FloatValue,
              cropBox.GetAsNumber(2).FloatValue - cropBox.GetAsNumber(0).FloatValue,
              cropBox.GetAsNumber(3).FloatValue - cropBox.GetAsNumber(1).FloatValue)
          );
        }
        else
        {
          margins.Add(pageRect[pageNumber - 1]);
        }
      }

      pdfReader.Close();

      return margins;
    }

    public static List<RectangleF> GetPagesRect(string fileName, int pagesCount)
    {
      PdfReader pdfReader = new PdfReader(fileName);
      List<RectangleF> pageSize = new List<RectangleF>();
      for (int pageNumber = 1; pageNumber <= pagesCount; pageNumber++)
      {
        Rectangle rect = pdfReader.GetPageSize(pageNumber);
        // Left and Bottom give the lower-left corner, so Y here is the bottom edge, not the top as
        // in screen coordinates.
        RectangleF rectF = new RectangleF(rect.Left, rect.Bottom, rect.Width, rect.Height);

        pageSize.Add(rectF);
      }

      pdfReader.Close();

      return pageSize;
    }

    public static bool SaveTree(string fileName, TreeModel model, bool saveWithTreeStructure, List<DjvuPageName> djvuPageNames)
    {
      // The new file is written beside the source as name_TOC with the same extension; CreateNew
      // makes the save fail, with a message box and a false result, if such a file already exists.
      string resultFileName = Path.GetDirectoryName(fileName) + @"\" + Path.GetFileNameWithoutExtension(fileName) + "_TOC" +
        Path.GetExtension(fileName);
      PdfReader pdfReader = null;
      try
      {
        IList<INullValueDictionary<string, object>> outline = new List<INullValueDictionary<string, object>>();
        AddTreeNodeToOutlineNode(outline, model.Nodes, saveWithTreeStructure);

        pdfReader = new PdfReader(fileName);
        if (pdfReader.IsEncrypted())
        {
          pdfReader.Close();
          throw new Exception(LocRMSingleton.Instance.GetString("IsEncryptedBook"));
        }

        PdfStamper stamper = new PdfStamper(pdfReader, new FileStream(resultFileName, FileMode.CreateNew));
        stamper.Outlines = outline;

        // The stamper is closed first so the output is complete, and the reader is closed before
        // the original file is deleted and replaced by the new one.
        stamper.Close();
        pdfReader.Close();

        if (File.Exists(resultFileName))
        {
          File.Delete(fileName);
          File.Move(resultFileName, fileName);
        }

        return true;
      }
      catch (Exception e)
      {
        if (pdfReader != null)
          pdfReader.Close();
        MessageBox.Show(e.Message);
        return false;
      }
    }

    /// <summary>
    /// Builds each tree level as the list of dictionaries iTextSharp uses for outlines, recursing
    /// into children as a nested "Kids" list so order and nesting are kept; every node must be a
    /// MyNode.
    /// </summary>
    static private void AddTreeNodeToOutlineNode(IList<INullValueDictionary<string, object>> outline, IList<Node> nodes, bool saveWithTreeStructure)
    {
      foreach (Aga.Controls.Tree.Node child in nodes)
      {
        MyNode node = child as MyNode;

        NullValueDictionary<string, object> tempDictionary = new NullValueDictionary<string, object>();
        tempDictionary.Add("Title", node.Text);

        node.TryUpdateDictionaryColorAndStyle(tempDictionary);
        node.Destination.UpdateDictionary(tempDictionary);

        // A closed flag is written only when tree state is saved and the node is collapsed;
        // otherwise the entry has no "Open" key.
        if (saveWithTreeStructure && (!node.IsOpened))
        {
          tempDictionary.Add("Open", "false");
        }

        if (node.Nodes.Count > 0)
        {
          IList<INullValueDictionary<string, object>> childDictionary = new List<INullValueDictionary<string, object>>();
          AddTreeNodeToOutlineNode(childDictionary, node.Nodes, saveWithTreeStructure);
          tempDictionary.Add("Kids", childDictionary);
        }

        outline.Add(tempDictionary);
      }
    }

    public static void LoadTree(string fileName, TreeModel model)
    {
      int index = 0;
      PdfReader pdfReader = new PdfReader(fileName);
      if (pdfReader.IsEncrypted())
      {
        MessageBox.Show(LocRMSingleton.Instance.GetString("IsEncryptedBook"));
      }
      IList<INullValueDictionary<string, object>> bookmark = SimpleBookmark.GetBookmark(pdfReader); // return a bookmark
      INullValueDictionary<string, string> namedDestinations = SimpleNamedDestination.GetNamedDestination(pdfReader, false);

      if (bookmark != null && bookmark.Count > 0)
      {
        // Any error while building nodes, such as an unknown action or a missing key, is reported
        // as unsupported tags; nodes added before the failure stay in the model.
        try
        {
          // When the root is not a MyNode this is null, and top-level entries are added to
          // model.Nodes directly.
          MyNode parentNode = model.Root as MyNode;
          AddOutlineNodesToTreeNode(model, bookmark, namedDestinations, parentNode, ref index);
        }
        catch (Exception)
        {
          pdfReader.Close();
          throw new Exception(LocRMSingleton.Instance.GetString("NotSupportedTags"));
        }
        pdfReader.Close();
      }
      else
      {
        pdfReader.Close();
        throw new Exception(LocRMSingleton.Instance.GetString("HasNotOutline"));
      }
    }

    private static void AddOutlineNodesToTreeNode(TreeModel model, IList<INullValueDictionary<string, object>> bookmark, INullValueDictionary<string, string> namedDestinations, MyNode parentNode, ref int index)
    {
      char[] charsToTrim = { '\0', '\n' };
      foreach (Dictionary<string, object> child in bookmark)
      {
        // Entries without a "Title" are skipped together with their children.
        if (child.ContainsKey("Title"))
        {
          MyNode newNode = new MyNode((child["Title"] as string).TrimEnd(charsToTrim));

          if (child.ContainsKey("Style"))
          {
            newNode.SetStyle(child["Style"].ToString());
          }

          if (child.ContainsKey("Color"))
          {
            newNode.SetColor(child["Color"].ToString());
          }

          if (child.ContainsKey("Action"))
          {
            string action = child["Action"].ToString();
            switch (action)
            {
              case "GoTo":
                if (child.ContainsKey("Page"))
                {
                  string page = child["Page"].ToString();
                  newNode.Destination = new Page(page);
                }
                else if (child.ContainsKey("Named"))
                {
                  string named = child["Named"].ToString();
                  // A named destination missing from the document's table sets no destination
                  // here.
                  if (namedDestinations.ContainsKey(named))
                  {
                    newNode.Destination = new Page(namedDestinations[named]);
                  }
                }
                break;
              case "GoToR":
                string file = child["File"].ToString();
                string remotePage = child["Page"].ToString();
                Page remote = new Page(ConvertFrom1252(file), remotePage);
                // The page of a remote destination is counted from 0; the tree shows it from 1.
                remote.PageNumber++;
                newNode.Destination = remote;

                break;
              case "URI":
                string uri = child["URI"].ToString();
                newNode.Destination = new Hyperlink(uri);
                break;
              case "Launch":
                string dest = child["File"].ToString();
                newNode.Destination = new PdfOpenFile(ConvertFrom1252(dest));
                break;
              default:
                // Any other action type stops loading; LoadTree turns this into the unsupported
                // tags error.
                throw new Exception();
            }
          }
          else
          {
            newNode.Destination = new Undefined();
          }

          // Ids come from one counter shared by all levels, in pre-order, parent before children:
          // an outline A with kids B and C, followed by D, numbers them 0, 1, 2, 3.
          newNode.Id = index++;

          newNode.TrySetIsOpen(child);

          if (parentNode == null)
            model.Nodes.Add(newNode);
          else
            parentNode.Nodes.Add(newNode);

          if (child.ContainsKey("Kids"))
            AddOutlineNodesToTreeNode(model, child["Kids"] as IList<INullValueDictionary<string, object>>, namedDestinations, newNode, ref index);
        }
      }
    }

    /// <summary>
    /// Encodes the text as windows-1252 bytes and decodes them with the system's default ANSI code
    /// page; where that code page is windows-1252 the text comes back unchanged.
    /// </summary>
    private static string ConvertFrom1252(string fileDestination)
    {
      Encoding win1252 = Encoding.GetEncoding("windows-1252");
      byte[] win1252Bytes = win1252.GetBytes(fileDestination);
      return Encoding.Default.GetString(win1252Bytes);
    }
  }
};
