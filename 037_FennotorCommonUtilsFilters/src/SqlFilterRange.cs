/*
 * Builds a comparison on one field from optional lower and upper bounds, along with matching
 * description text. Generate treats a null or blank bound as missing. No bounds give no filter,
 * equal bounds give =, a single bound gives >= or <=, and two bounds give BETWEEN. It then wraps
 * the clause in parentheses, an optional NOT and the format, and always attaches both bound
 * parameters.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Fennotor.Common.Utils.ObjectExtensions;

namespace Fennotor.Common.Utils.Filters
{
    public class SqlFilterRange : SqlFilter
    {
        // ### FIELDS ###############################################
        private readonly string Field;
        private readonly object From;
        private readonly object To;
        private readonly bool Negate;
        private readonly string Format;
        
        // ### CONSTRUCTOR ##########################################
        public SqlFilterRange(string name, string description, string field, object from, object to, bool negate = false, string format = "", string descriptionFormat = "")
        {
            Name = name;
            Description = description;
            DescriptionFormat = descriptionFormat;
            Field = field;
            From = from;
            To = to;
            Negate = negate;
            Format = format;
        }
        

        // ### INTERFACE IMPLEMENTATION #############################
        public override ISqlGeneratedFilter Generate()
        {

            // With Name "Date" the parameters are @Date_From and @Date_To.
            string parFrom = "@"+Name+"_From";
            string parTo = "@" + Name + "_To";

            SqlGeneratedFilter filter = new SqlGeneratedFilter();
            filter.Source = this;

            // A bound is missing when IsNull() holds or its text trims to empty, so a string of
            // spaces counts as missing.
            bool fromIsNull = (From.IsNull() || From.ToString().Trim()=="");
            bool toIsNull = (To.IsNull() || To.ToString().Trim() == "");


            if (fromIsNull)
            {
                if (toIsNull)
                {
                    // Both bounds missing means no filter, and the manager leaves it out.
                    return null;
                }
            }


            // Equal bounds, as AddEquals passes them, give (Field = @Date_From) with description
            // "Desc 5"; the To parameter is still attached but unused.
            if ((!fromIsNull) && (!toIsNull) && To.Equals(From))
            {
                filter.Filter = Field + " = " + parFrom;
                filter.Description = Description + " " + From.ToString();
            }
            else
            {
                // DescriptionFormat, such as "{0:d}", shapes only the description text; the SQL
                // still uses parameters.
                string fromString = (From == null ? null : (DescriptionFormat.Length > 0 ? String.Format(DescriptionFormat, From) : From.ToString()));
                string toString = (To == null ? null : (DescriptionFormat.Length > 0 ? String.Format(DescriptionFormat, To) : To.ToString()));

                if (fromIsNull)
                {
                    filter.Filter = Field + " <= " + parTo;
                    filter.Description = Description + " <= " + toString;
                }
                else if (toIsNull)
                {
                    filter.Filter = Field + " >= " + parFrom;
                    filter.Description = Description + " >= " + fromString;
                }
                else
                {
                    // From 1 and To 5 give (Field BETWEEN @Date_From AND @Date_To) and the
                    // description "Desc 1 - 5".
                    filter.Filter = Field + " BETWEEN " + parFrom + " AND " + parTo;
                    filter.Description = Description + " " + fromString + " - " + toString;
                }
            }

            filter.Filter = (Negate ? "NOT " : "") + "(" + filter.Filter + ")";
            if (Format.Length > 0)
            {
                filter.Filter = Format.Replace("{?}", filter.Filter);
            }

            // Both parameters are always present, with a null bound sent as an empty string, so
            // parameter setup does not depend on which branch ran.
            filter.Parameters = new[] { new SqlParameter(parFrom, From ?? ""), new SqlParameter(parTo, To ?? "")};
            return filter;
        }
    }
}
