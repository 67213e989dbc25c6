using System.Collections.Generic;

namespace Fennotor.Common.Utils
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Adds the source's entries to the target; a key the target already has keeps its value
        /// unless overwrite is true.
        /// </summary>
        public static void MergeFrom<TKey, TValue>(this IDictionary<TKey, TValue> target, IDictionary<TKey, TValue> source, bool overwrite)
        {
            foreach (KeyValuePair<TKey, TValue> item in source)
            {
                if (!target.ContainsKey(item.Key))
                {
                    target.Add(item.Key, item.Value);
                }
                else if (overwrite)
                {
                    target[item.Key] = item.Value;
                }
            }
        }
    }
}
