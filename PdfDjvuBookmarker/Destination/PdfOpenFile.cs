/*
 * Represents a bookmark destination that launches an external file. It holds only the file path
 * and adds a Launch action to a bookmark dictionary, passing the path through
 * FileNameConverter.ConvertTo1252. It has no page or coordinates, so location updates and page
 * shifts do nothing. TryCreateByCandidate turns a string into this destination only when the
 * string looks like an absolute path.
 */
using Aga.Controls.Tree;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace PdfDjvuBookmarker.Destination
{
    public class PdfOpenFile : IDestination, ICloneable
    {
        private string _externalFile;
        string IDestination.GetClassAndTarget()
        {
            return LocRMSingleton.Instance.GetString("DestinationPdfOpenFile")
                + " " + _externalFile;
        }

        public string ExternalFile
        {
            get
            {
                return _externalFile;
            }
        }

        /// <summary>
        /// The copy gets the same path string and no other state.
        /// </summary>
        object ICloneable.Clone()
        {
            return new PdfOpenFile(_externalFile);
        }

        public PdfOpenFile(string externalFile)
        {
            _externalFile = externalFile;
        }

        bool IDestination.UpdateDictionary(Dictionary<string, object> dictionary)
        {
            // Dictionary.Add throws if "Action" or "File" is already present, so the dictionary
            // must not have been filled by another destination beforehand.
            dictionary.Add("Action", "Launch");
            dictionary.Add("File", FileNameConverter.ConvertTo1252(_externalFile));
            return true;
        }

        void IDestination.UpdateLocation(bool applyToX, bool applyToY, PointF point)
        {
        }

        void IDestination.TryShift(int shift)
        {
        }

        public override string ToString()
        {
            return _externalFile;
        }

        string IDestination.ToHtmlString()
        {
            return ToString();
        }

        public static IDestination TryCreateByCandidate(string path)
        {
            // Accepts a drive path such as "C:\a.pdf" (length over 3, colon at index 1, backslash
            // at index 2), or any rooted path when '/' is the separator. "C:\" alone has length 3
            // and is rejected. Returning null lets callers try another destination type.
            if((path.Length>3 && path[1] ==':' && path[2] == '\\') || (Path.DirectorySeparatorChar == '/' && Path.IsPathRooted(path)))
            {
                return new PdfOpenFile(path);
            }
            return null;
        }
    }
}
