using System;
using System.Collections.Generic;
using System.Data;
using Fennotor.Common.Utils.ObjectExtensions;

namespace Fennotor.Interop.UniV3.Layouts
{
    public static class LayoutParsers
    {
        public static Dictionary<TKey, TValue> AsDictionary<TKey, TValue>(UniLayout layout,
            string keycolumnname = "Key", string valuecolumnname = "Value")
        {
            // Såfremt der er kolonne(r) som ikke skal med i values
            //  anbefales det at der oprettes en klasse med alle propties
            //  som ønskes afkoblet i values

            Dictionary<TKey, TValue> tmp = new Dictionary<TKey, TValue>();
            
            DataTable ld = layout.ToDataTable();

            foreach (DataRow item in ld.Rows)
            {
                try
                {
                    TKey key = item[keycolumnname].To<TKey>();
                    TValue value = item[valuecolumnname].To<TValue>();
                    
                    tmp.Add(key, value);
                }
                catch (Exception ex)
                {
                    // An ArgumentException comes from Add on an empty or repeated key; the row is
                    // skipped and the first value for a key wins.
                    if (ex is ArgumentException)
                    {
                        // Key is empty or duplicate row in layout
                        continue;
                    }
                    // Any other failure, such as a missing key or value column or a failed
                    // conversion, is passed on to the caller.
                    throw;
                }
            }
            
            return tmp;
        }
        /// <summary>
        /// The string overload defaults the key column to "Name", not "Key" as in the generic
        /// version.
        /// </summary>
        public static Dictionary<string, string> AsDictionary(this UniLayout layout, string keycolumnname = "Name", string valuecolumnname = "Value")
        {
            return AsDictionary<string, string>(layout, keycolumnname, valuecolumnname);
        }
    }
}
