/*
 * Tracks the smallest and largest of a series of integers.
 */
using System;

namespace PdfDjvuBookmarker.TreeControl
{
    /// <summary>
    /// Represents minimal and maximal values. For analyzing of node levels.
    /// </summary>
    public class MinMax
    {
        public Int32 Min, Max;

        public MinMax()
        {
            // Starting at the opposite extremes makes the first Check set both Min and Max to that
            // value.
            Min = Int32.MaxValue;
            Max = Int32.MinValue;
        }

        public void Check(Int32 value)
        {
            if (value > Max)
                Max = value;
            if (value < Min)
                Min = value;
        }

        /// <summary>
        /// False before any Check; Check(2), Check(2) gives true, then Check(3) leaves Min 2, Max 3
        /// and gives false.
        /// </summary>
        public bool AreEqual()
        {
            return (Min == Max);
        }
    }
}
