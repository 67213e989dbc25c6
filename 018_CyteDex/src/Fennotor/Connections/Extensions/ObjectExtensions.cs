/*
 * Converts loosely typed values and supplies defaults, treating DBNull the same as null.
 */
using System;

namespace Fennotor.Connections.Extensions
{
    public static class ObjectExtensions
    {
        public static T ConvertTo<T>(this object obj)
        {
            try
            {
                // A boxed int cast to long throws InvalidCastException, so the code falls back to
                // Convert.ChangeType, which turns 5 into 5L.
                return (T)obj;
            }
            catch (InvalidCastException)
            {
                return (T)Convert.ChangeType(obj, typeof(T));
            }
        }
        public static object IfNullReturn(this object obj, Func<object> defaultFactory)
        {
            // The factory runs only for null or DBNull, so the default value is built only when it
            // is needed.
            if (obj == null || obj == DBNull.Value)
                return defaultFactory();
            return obj;
        }
    }
}
