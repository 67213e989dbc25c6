using System;
using System.Linq;

namespace Fennotor.Interop.UniV3
{
    /// <summary>
    /// Represents a range, with a start and end part.
    /// </summary>
    public struct Range
    {
        public int Start;
        public int End;

        /// <summary>
        /// Creates a new Range using the 
        /// specified values.
        /// </summary>
        /// <param name="start">The start of the range.</param>
        /// <param name="end">The end of the range.</param>
        public Range(int start, int end)
        {
            this.Start = start;
            this.End = end;
        }

        /// <summary>
        /// Creates a range that spans only a single value.
        /// </summary>
        /// <param name="value">The value of the range.</param>
        public Range(int value)
            : this(value, value)
        {
        }

        /// <summary>
        /// Returns true if the specified value is contained with the current
        /// range-instance.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>Returns true if the specified value is contained in the current range-instance, otherwise false.</returns>
        public bool Contains(int value)
        {
            // With these defaults any negative bound becomes -1, so Range(-3, 10).Contains(-1) is
            // true, and a negative End leaves -1 as the only value that can match.
            return this.Contains(value, new Range(-1, -1));
        }

        /// <summary>
        /// Return true if the specified value is contained with the current
        /// range-instance.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <param name="defaults">Defines an optional default value. If either start or end is negative
        /// the corresponding attribute of the default value is used.</param>
        public bool Contains(int value, Range defaults)
        {
            int start = this.Start;
            int end = this.End;

            // A bound taken from defaults is used as is, even when it is negative too.
            if (start < 0)
            {
                start = defaults.Start;
            }

            if (end < 0)
            {
                end = defaults.End;
            }

            // Both bounds are inclusive; if start exceeds end after substitution, no value
            // matches, e.g. Range(5, 2).Contains(3) is false.
            if (value >= start && value <= end)
            {
                return true;
            }

            return false;
        }
    }
}
