/*
 * The contract every bookmark target implements: shifting, display text, location update,
 * dictionary output and a localized class label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace PdfDjvuBookmarker.Destination
{
    public interface IDestination : ICloneable
    {
        void TryShift(int Delta);
        string ToHtmlString();
        void UpdateLocation(bool applyToX, bool applyToY, PointF point);
        /// <summary>
        /// Returns whether the target added entries to the dictionary.
        /// </summary>
        bool UpdateDictionary(Dictionary<string, object> dictionary);
        string GetClassAndTarget();
    }
}
