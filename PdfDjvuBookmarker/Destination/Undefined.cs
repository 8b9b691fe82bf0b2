/*
 * Bookmark destination with no target: it adds nothing to the outline dictionary, so the saved
 * bookmark carries only its title, style and colour, and it ignores location changes and page
 * shifts. Its text is empty, and TryCreateByCandidate maps only an empty candidate to it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Resources;
using System.Drawing;

namespace PdfDjvuBookmarker.Destination
{
  /// <summary>
  /// No destrictions at all for PdfViewer: goes to currently opened page.
  /// 
  /// 
  /// </summary>
  public class Undefined : IDestination, ICloneable
  {
    #region IDestination Members
    string IDestination.GetClassAndTarget()
    {
      return LocRMSingleton.Instance.GetString("DestinationUndefined");
    }

    bool IDestination.UpdateDictionary(Dictionary<string, object> dictionary)
    {
      // Reports success without adding any key.
      return true;
    }

    #endregion

    public Undefined() { }

    #region ICloneable Members
    object ICloneable.Clone()
    {
      return new Undefined();
    }
    #endregion

    #region IDestination Members

    void IDestination.UpdateLocation(bool applyToX, bool applyToY, PointF point) { }

    #endregion
    #region IDestination Members


    void IDestination.TryShift(int shift) {}

    #endregion

    public override string ToString()
    {
      return String.Empty;
    }
    #region IDestination Members

    string IDestination.ToHtmlString()
    {
      return ToString();
    }

    #endregion

    public static IDestination TryCreateByCandidate(string candidate, ResourceManager locRM)
    {
      if (candidate == String.Empty)
      {
        return new Undefined();
      }
      // Any non-empty candidate, null included, gives null.
      return null;
    }
  };
};
