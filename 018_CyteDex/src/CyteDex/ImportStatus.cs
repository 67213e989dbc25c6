/*
 * Pairs a status code with its description, and sorts with higher codes first.
 */
using System;

namespace CyteDex
{
    public class ImportStatus : IComparable<ImportStatus>, IComparable
    {
        public short Status { get; set; }
        public string Description { get; set; }

        public int CompareTo(ImportStatus other)
        {
            // The subtraction is reversed to give descending order: comparing 2 with 5 gives 3, so
            // 2 sorts after 5. The shorts widen to int, so the subtraction cannot overflow.
            return other.Status - this.Status;
        }

        public int CompareTo(object obj)
        {
            if (obj is ImportStatus)
                return this.CompareTo(obj as ImportStatus);

            // A null argument also ends up here, because the is test fails for null.
            throw new ArgumentException("Object is not an ImportStatus!");
        }
    }
}
