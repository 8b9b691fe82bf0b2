/*
 * Models a bookmark target that is a named DjVu page: it stores the name, shows it as-is, and
 * clones by name. It adds nothing to a bookmark dictionary and ignores location updates and page
 * shifts. ExternalFile reads and writes the same stored name.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PdfDjvuBookmarker.Destination
{
    public class DjvuNamedPage : IDestination
    {
        string _djvuPageName;

        public string ExternalFile
        {
            get { return _djvuPageName; }
            set { _djvuPageName = value; }
        }

        #region IDestination Members

        string IDestination.GetClassAndTarget()
        {
            // The localized class label followed by a space and the page name.
            return LocRMSingleton.Instance.GetString("DestinationDjvuNamedPage") + 
                " " + _djvuPageName;
        }

        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return new DjvuNamedPage(_djvuPageName); 
        }

        #endregion

        public DjvuNamedPage(string externalFile)
        {
            _djvuPageName = externalFile;
        }

        #region IDestination Members

        /// <summary>
        /// Returns false and leaves the dictionary untouched, so callers get no entries for this
        /// target.
        /// </summary>
        bool IDestination.UpdateDictionary(Dictionary<string, object> dictionary)
        {
            // irrelevant
            return false;
        }

        void IDestination.UpdateLocation(bool applyToX, bool applyToY, System.Drawing.PointF point)
        {
            // irrelevant
        }

        #endregion

        void IDestination.TryShift(int shift)
        {
            // do nothing
        }

        public override string ToString()
        {
            return _djvuPageName;
        }

        string IDestination.ToHtmlString()
        {
            return ToString();
        }


        /// <summary>
        /// Text starting with "#" becomes a named page, keeping the "#" in the stored name;
        /// anything else returns null.
        /// </summary>
        public static IDestination TryCreateByCandidate(string candidate)
        {
            if (candidate.StartsWith("#"))
                return new DjvuNamedPage(candidate);

            return null;
        }
    }
}
