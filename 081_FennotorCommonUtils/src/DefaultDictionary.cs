/*
 * Lookups with a fallback. Defaults stays the same instance for the object's life and is filled
 * through its own methods, while Dictionary can be replaced whole.
 */
using System.Collections.Generic;

namespace Fennotor.Common.Utils
{
    /// <summary>
    /// Reads a key from Dictionary, then from Defaults; a key in neither gives default(TValue).
    /// </summary>
    public class DefaultDictionary<TKey, TValue>
    {
        public IDictionary<TKey, TValue> Dictionary { get; set; }

        public IDictionary<TKey, TValue> Defaults { get; private set; }

        public DefaultDictionary()
        {
            Dictionary = new Dictionary<TKey, TValue>();
            Defaults = new Dictionary<TKey, TValue>();
        }

        public TValue this[TKey key]
        {
            get
            {
                TValue value;
                // Dictionary wins even when it stores a default value: 0 kept there hides 5 in
                // Defaults.
                if (Dictionary.TryGetValue(key, out value))
                {
                    return value;
                }
                if (Defaults.TryGetValue(key, out value))
                {
                    return value;
                }
                // A missing key gives null or 0, just as a stored default does.
                return default(TValue);
            }
        }
    }
}
