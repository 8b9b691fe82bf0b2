/*
 * Extends the tree library's node with an id, a destination, an open flag, a colour and a font
 * style. Colour and style are parsed from outline dictionary strings and written back to them;
 * black and regular count as defaults and are not written. TryUpdateDraw applies both when the
 * node is painted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using PdfDjvuBookmarker.Destination;

namespace PdfDjvuBookmarker.TreeControl
{
  public class MyNode : Node
  {
    private Color _color = Color.Black;
    /// <summary>
    /// Starts as FontStyle.Regular, the enum's zero value, which is the unwritten default.
    /// </summary>
    private FontStyle _fontStyle;
    private IDestination _destination;



    public int Id { get; set; }

    public Color Color
    {
      get
      {
        return _color;
      }

      set
      {
        _color = value;
      }
    }

    public FontStyle FontStyle
    {
      get
      {
        return _fontStyle;
      }

      set
      {
        _fontStyle = value;
      }
    }

    public string DestinationClass
    {
      // Reads through the destination, so Destination must be assigned first.
      get { return _destination.GetClassAndTarget(); }
    }

    public bool IsOpened { get; set; }

    public IDestination Destination
    {
      get
      {
        return _destination;
      }

      set
      {
        _destination = value;
      }
    }

    public MyNode(string text)
      : base(text)
    {
    }

    /// <summary>
    /// The node is open unless "Open" reads "false" in any letter case; a missing or null entry
    /// keeps it open.
    /// </summary>
    internal void TrySetIsOpen(Dictionary<string, object> bookmark)
    {
      IsOpened = true;
      if (bookmark.ContainsKey("Open") && bookmark["Open"] != null && string.Compare(bookmark["Open"].ToString(), "false", true) == 0)      
        IsOpened = false;            
    }

    /// <summary>
    /// Two tokens give bold italic whatever the words. A single token changes the style only if it
    /// is exactly "bold" or "italic"; this includes the empty string, which splits into one empty
    /// token. Three or more tokens reset the style to regular.
    /// </summary>
    internal void SetStyle(string styleString)
    {
      string[] ss = styleString.Split(' ');
      if (ss.Length == 2)
        _fontStyle = FontStyle.Bold | FontStyle.Italic;        
      else
        if (ss.Length == 1)
        {
          if (ss[0] == "bold")
            _fontStyle = FontStyle.Bold;
          else if (ss[0] == "italic")
            _fontStyle = FontStyle.Italic;
        }
        else
          _fontStyle = FontStyle.Regular;
    }

    /// <summary>
    /// Expects three fractions from 0 to 1 with "." as decimal separator in any culture, each
    /// scaled by 255 and rounded: "1 0.5 0" gives 255, 128, 0, since 127.5 rounds to the even 128.
    /// Any other token count leaves the colour unchanged. A fraction above 1 gives a component over
    /// 255, which Color.FromArgb rejects.
    /// </summary>
    internal void SetColor(string colorString)
    {
      string[] ss = colorString.Split(' ');
      if (ss.Length == 3)
      {
        var ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
        ci.NumberFormat.NumberDecimalSeparator = ".";
        ci.NumberFormat.NumberGroupSeparator = "";
        
        _color = Color.FromArgb((int)Math.Round(255 * float.Parse(ss[0], ci)),
          (int)Math.Round(255 * float.Parse(ss[1], ci)),
          (int)Math.Round(255 * float.Parse(ss[2], ci)));
      }
    }

    /// <summary>
    /// Only non-default values are added, and Dictionary.Add throws if a key is already present.
    /// </summary>
    internal void TryUpdateDictionaryColorAndStyle(Dictionary<string, object> dictionary)
    {
      if (_color != Color.Black)
        dictionary.Add("Color", CreateColorString());
      if (_fontStyle != FontStyle.Regular)
        dictionary.Add("Style", CreateStyleString());
    }

    private string CreateStyleString()
    {
      if (_fontStyle == (FontStyle.Bold | FontStyle.Italic))
        return "bold italic";
      else if (_fontStyle == FontStyle.Italic)
        return "italic";
      else if (_fontStyle == FontStyle.Bold)
        return "bold";
      // Other styles, such as underline alone, yield an empty string.
      return string.Empty;
    }

    /// <summary>
    /// Reverses SetColor with five decimals: a red of 128 gives 0.50196.
    /// </summary>
    private string CreateColorString()
    {
      var ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
      ci.NumberFormat.NumberDecimalSeparator = ".";
      ci.NumberFormat.NumberGroupSeparator = "";

      return string.Format(ci, "{0:F5}", _color.R / 255d) + " " +
        string.Format(ci, "{0:F5}", _color.G / 255d) + " " +
        string.Format(ci, "{0:F5}", _color.B / 255d);
    }

    internal void TryUpdateDraw(DrawEventArgs e)
    {      
      // Selected nodes are painted white instead of their own colour; the font is rebuilt with the
      // node style on every draw.
      if (e.Node.IsSelected)      
        e.TextColor = Color.White;      
      else
        e.TextColor = _color;
      e.Font = new Font(e.Font, _fontStyle);
    }
  }
}
