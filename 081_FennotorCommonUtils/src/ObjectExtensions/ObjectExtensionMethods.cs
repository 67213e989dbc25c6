using System;

namespace Fennotor.Common.Utils.ObjectExtensions
{
    /// <summary>
    /// Conversions: the value itself when it already has the type, an enum from its name or
    /// number, Nullable&lt;T&gt; through T, bool also from "0" and "1", else Convert.ChangeType,
    /// which throws for types it cannot convert.
    /// </summary>
    public static class ObjectExtensionMethods
    {
        public static T To<T>(this object obj)
        {
            return (T)obj.To(typeof(T));
        }

        public static object To(this object obj, Type type)
        {
            if (type.IsInstanceOfType(obj))
            {
                return obj;
            }
            var underlyingType = Nullable.GetUnderlyingType(type);
            if (underlyingType != null)
            {
                return obj.IsNull() ? null : obj.To(underlyingType);
            }
            if (type.IsEnum)
            {
                return obj is string name ? Enum.Parse(type, name, true) : Enum.ToObject(type, obj);
            }
            if (type == typeof(bool) && obj is string text && (text == "0" || text == "1"))
            {
                return text == "1";
            }
            return Convert.ChangeType(obj, type);
        }

        /// <summary>
        /// Like To, but a value that does not convert gives default(T).
        /// </summary>
        public static T TryTo<T>(this object obj)
        {
            return obj.TryTo(default(T));
        }

        public static T TryTo<T>(this object obj, T defaultValue)
        {
            try
            {
                return obj.To<T>();
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static object TryTo(this object obj, Type type, object defaultValue)
        {
            try
            {
                return obj.To(type);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static bool In(this string value, params string[] values)
        {
            return Array.IndexOf(values, value) >= 0;
        }

        /// <summary>
        /// True for null and for DBNull.
        /// </summary>
        public static bool IsNull(this object obj)
        {
            return obj == null || obj is DBNull;
        }
    }
}
