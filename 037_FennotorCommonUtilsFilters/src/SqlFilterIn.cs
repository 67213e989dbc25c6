/*
 * Builds a Field IN (...) filter from a comma-separated text of values. ParseValues splits the
 * text, honoring single-quoted strings, and AddValue turns unquoted items into long, decimal or
 * string values. Generate then gives each item its own parameter named after the filter and wraps
 * the clause in parentheses, an optional NOT and an optional format. It returns null when no
 * values remain.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using Fennotor.Common.Utils.ObjectExtensions;

namespace Fennotor.Common.Utils.Filters
{
    public class SqlFilterIn : SqlFilter
    {

        // ### FIELDS ###############################################
        private readonly string Field;
        private readonly string Values;
        private readonly bool Negate;
        private readonly string Format;
        
        // ### CONSTRUCTOR ##########################################
        public SqlFilterIn(string name, string description, string field, string values, bool negate = false, string format = "")
        {
            Name = name;
            Description = description;
            Field = field;
            Values = values;
            Negate = negate;
            Format = format;
        }

        // ### INTERFACE IMPLEMENTATION #############################
        public override ISqlGeneratedFilter Generate()
        {
            // Null or empty text yields no filter, so the manager leaves it out.
            if (Values == null || Values.Length < 1)
            {
                return null;
            }

            string parValues = "@" + Name + "_Values";

            List<object> items = ParseValues(Values);
            // Text that parses to nothing, such as " , ", also yields no filter, because both
            // blank unquoted items are dropped.
            if (items.Count == 0)
            {
                return null;
            }

            SqlGeneratedFilter filter = new SqlGeneratedFilter();
            filter.Source = this;

            string[] parNames = new string[items.Count];
            SqlParameter[] pars = new SqlParameter[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                // With Name "Ids" and values "3, 7", value 3 gets @Ids_Values_0 and value 7 gets
                // @Ids_Values_1, and the text becomes (Field IN (@Ids_Values_0, @Ids_Values_1)).
                parNames[i] = parValues + "_" + i;
                // Highest index first, so a name is never replaced as the prefix of a longer one
                pars[items.Count - 1 - i] = new SqlParameter(parNames[i], items[i]);
            }

            filter.Filter = Field + " IN (" + String.Join(", ", parNames) + ")";

            // NOT goes outside the parentheses, as in NOT (Field IN (...)).
            filter.Filter = (Negate ? "NOT " : "") + "(" + filter.Filter + ")";
            if (Format.Length > 0)
            {
                // Every {?} in Format receives the clause; a Format without {?} is used as it
                // stands.
                filter.Filter = Format.Replace("{?}", filter.Filter);
            }

            filter.Parameters = pars;
            return filter;
        }

        /// <summary>
        /// Splits on commas outside quotes. Inside single quotes, commas are kept and a doubled
        /// quote becomes one quote. Unquoted text before an item's first opening quote is dropped,
        /// text after a closing quote is ignored, and a later quoted section in the same item is
        /// appended. Example: 1, 2.5, 'O''Brien', abc gives 1L, 2.5m, "O'Brien" and "abc"; 'ab'
        /// 'cd' gives "abcd".
        /// </summary>
        private static List<object> ParseValues(string values)
        {
            List<object> result = new List<object>();
            StringBuilder current = new StringBuilder();
            bool quoted = false;
            bool inQuotes = false;
            for (int i = 0; i < values.Length; i++)
            {
                char c = values[i];
                if (inQuotes)
                {
                    if (c != '\'')
                    {
                        current.Append(c);
                    }
                    else if (i + 1 < values.Length && values[i + 1] == '\'')
                    {
                        // A doubled quote inside quotes is one literal quote; the index skips the
                        // second one.
                        current.Append('\'');
                        i++;
                    }
                    else
                    {
                        inQuotes = false;
                    }
                }
                else if (c == '\'')
                {
                    if (!quoted)
                    {
                        // Only the first opening quote of an item clears the unquoted text
                        // collected so far.
                        current.Length = 0;
                    }
                    inQuotes = true;
                    quoted = true;
                }
                else if (c == ',')
                {
                    AddValue(result, current.ToString(), quoted);
                    current.Length = 0;
                    quoted = false;
                }
                else if (!quoted)
                {
                    current.Append(c);
                }
            }
            // The last item has no trailing comma, so it is added after the loop; an unterminated
            // quote still adds what was read.
            AddValue(result, current.ToString(), quoted);
            return result;
        }

        /// <summary>
        /// Quoted items stay strings as written, even when empty or numeric-looking. Unquoted items
        /// are trimmed and dropped when empty. They are then tried as Int64 and then as Decimal in
        /// the invariant culture, falling back to the trimmed string. For example, "42" becomes
        /// long 42 and "1e3" becomes decimal 1000.
        /// </summary>
        private static void AddValue(List<object> result, string text, bool quoted)
        {
            if (quoted)
            {
                result.Add(text);
                return;
            }
            text = text.Trim();
            if (text.Length == 0)
            {
                return;
            }
            long longValue;
            decimal decimalValue;
            if (Int64.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out longValue))
            {
                result.Add(longValue);
            }
            else if (Decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out decimalValue))
            {
                result.Add(decimalValue);
            }
            else
            {
                result.Add(text);
            }
        }
    }
}
