/*
 * Models a bookmark target that is a web address: it keeps the address text, shows it as-is, and
 * writes it into a bookmark dictionary as a URI action. Location updates and page shifts do not
 * apply to it and are ignored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace PdfDjvuBookmarker.Destination
{
    public class Hyperlink : IDestination
    {
        String _url;
        internal String URL
        {
            get { return _url; }
        }

        #region IDestination Members

        string IDestination.GetClassAndTarget()
        {
            // The localized class label followed by a space and the address.
            return LocRMSingleton.Instance.GetString("DestinationHyperlink") + 
                " " + _url;
        }

        #endregion

        public Hyperlink(String hyperlink)
        {
            _url = hyperlink;
        }

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return new Hyperlink(_url);
        }

        #endregion

        #region IDestination Members

        bool IDestination.UpdateDictionary(Dictionary<string, object> dictionary)
        {
            // Dictionary.Add throws if "Action" or "URI" is already present, so the dictionary
            // must not already hold either key.
            dictionary.Add("Action", "URI");
            dictionary.Add("URI", _url);
            return true;
        }

        void IDestination.UpdateLocation(bool applyToX, bool applyToY, PointF point)
        {
            // irrelevant
        }

        #endregion


        void IDestination.TryShift(int shift)
        {
            // do nothing
        }

        public override string  ToString()
        {
 	         return _url;
        }

        string IDestination.ToHtmlString()
        {
            return ToString();
        }


        public static Hyperlink TryCreateByCandidate(string candidate)
        {
            if (candidate.StartsWith("www") || candidate.StartsWith("http"))
                return new Hyperlink(candidate);

            return null;
        }
    }
}
