/*
 * Builds a Field LIKE @parameter filter from one value, with % in the value acting as the SQL
 * wildcard. Generate returns null only when Field is empty; otherwise it wraps the clause in
 * parentheses and applies the optional format.
 */
using System;
using System.Data.SqlClient;
using Fennotor.Common.Utils.ObjectExtensions;

namespace Fennotor.Common.Utils.Filters
{
    public class SqlFilterLike : SqlFilter
    {
        // ### FIELDS ###############################################
        private readonly string Field;
        private readonly string Value;
        private readonly bool Negate;
        private readonly string Format;

        // ### CONSTRUCTOR ##########################################
        public SqlFilterLike(string name, string description, string field, string value, bool negate = false, string format = "")
        {
            Name = name;
            Description = description;
            Field = field;
            Value = value;
            Negate = negate;
            Format = format;
        }

        // ### INTERFACE IMPLEMENTATION #############################
        public override ISqlGeneratedFilter Generate()
        {
            // The check is on Field, not Value, so a null or empty value still produces a filter.
            if (Field == null || Field.Length < 1)
            {
                return null;
            }

            // With Name "Title" the parameter is @Title_Value.
            string parValue = "@" + Name + "_Value";

            SqlGeneratedFilter filter = new SqlGeneratedFilter();
            filter.Source = this;

            // Negation is built into the operator, giving (Field NOT LIKE @Title_Value) instead of
            // an outer NOT.
            filter.Filter = Field + (Negate ? " NOT LIKE " : " LIKE ") + parValue;

            // A null Value is passed as DBNull, which the collection's ToString and
            // AddWithValue later read.
            filter.Parameters = new[] { new SqlParameter(parValue, (object)Value ?? DBNull.Value) };


            filter.Filter = "(" + filter.Filter + ")";
            if (Format.Length > 0)
            {
                filter.Filter = Format.Replace("{?}", filter.Filter);
            }

            return filter;
        }
    }
}
