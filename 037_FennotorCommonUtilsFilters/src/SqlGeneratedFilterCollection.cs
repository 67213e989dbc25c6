/*
 * Holds generated filters keyed by their source filter's name and turns them into output.
 * GetFilterString joins the SQL texts with AND, optionally inlining parameter values as literals.
 * GetDescriptionString joins the descriptions with commas, and SetupParameters adds the parameters
 * to a SqlCommand. Passing the same matcher to GetFilterString and SetupParameters keeps the text
 * and the command's parameters in step.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Globalization;

namespace Fennotor.Common.Utils.Filters
{
    public class SqlGeneratedFilterCollection : KeyedCollection<string, ISqlGeneratedFilter>
    {
        // ### METHODS ###############################################
        protected override string GetKeyForItem(ISqlGeneratedFilter item)
        {
            // Source must be set, and two generated filters whose sources share a name cannot both
            // be held.
            return item.Source.Name;
        }

        /// <summary>
        /// Matching filters are joined in collection order with " AND " and no outer parentheses;
        /// an empty collection or no match gives "". Range, In and Like texts arrive already
        /// parenthesized, while custom SQL arrives as written.
        /// </summary>
        public string GetFilterString(Func<ISqlGeneratedFilter, bool> filterMatcher = null, bool replaceParameters = false)
        {
            string filter = "";
            bool firstFilter = true;
            string singleFilter;
            string value;

            foreach (var item in this)
            {
                if ((filterMatcher == null) || filterMatcher(item))
                {
                    singleFilter = "";
                    if (firstFilter)
                    {
                        singleFilter = item.Filter;
                        firstFilter = false;
                    }
                    else
                    {
                        singleFilter = " AND " + item.Filter;
                    }

                    // Inlining replaces each parameter name as plain text wherever it appears in
                    // this filter's text, in the order the parameters are stored.
                    if (replaceParameters)
                    {
                        foreach (var par in item.Parameters)
                        {
                            value = "";
                            if (par.Value is String)
                            {
                                // Strings and dates are quoted, with inner quotes doubled; other values
                                // use ToString of the invariant culture.
                                value = "'" + par.Value.ToString().Replace("'", "''") + "'";
                            }
                            else if (par.Value is DateTime)
                            {
                                // Dates use a fixed ISO 8601 form with milliseconds, independent
                                // of culture.
                                value = "'" + ((DateTime)par.Value).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
                            }
                            else if (par.Value is IFormattable)
                            {
                                // Numbers such as 2.5m become 2.5 whatever the current culture.
                                value = ((IFormattable)par.Value).ToString(null, CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                value = par.Value.ToString();
                            }

                            singleFilter = singleFilter.Replace(par.ParameterName, value);
                        }
                    }

                    filter += singleFilter;
                }
            }
            return filter;
        }

        /// <summary>
        /// Filters with empty SQL text are skipped before the matcher is asked; the remaining
        /// descriptions are joined with ", " in collection order.
        /// </summary>
        public string GetDescriptionString(Func<ISqlGeneratedFilter, bool> filterMatcher = null)
        {
            string description = "";
            bool firstFilter = true;
            foreach (var item in this)
            {
                if (item.Filter.Length >= 1)
                {
                    if ((filterMatcher == null) || filterMatcher(item))
                    {
                        if (firstFilter)
                        {
                            description += item.Description;
                            firstFilter = false;
                        }
                        else
                        {
                            description += ", " + item.Description;
                        }
                    }
                }
            }
            return description;
        }

        public void SetupParameters(SqlCommand command, Func<ISqlGeneratedFilter, bool> filterMatcher = null)
        {
            foreach (var item in this)
            {
                if ((filterMatcher == null) || filterMatcher(item))
                {
                    foreach (var par in item.Parameters)
                    {
                        // AddWithValue creates a new command parameter from each stored name and
                        // value, so the stored SqlParameter objects themselves are not attached to
                        // the command.
                        command.Parameters.AddWithValue(par.ParameterName, par.Value);
                    }
                }
            }
        }
    }
}
