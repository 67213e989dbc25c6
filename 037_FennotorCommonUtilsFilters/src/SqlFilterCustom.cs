/*
 * Filter that wraps SQL text given as is, together with its parameters. Generate returns that text
 * unchanged, the plain description and copies of the parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Fennotor.Common.Utils.Filters
{
    public class SqlFilterCustom : SqlFilter
    {
        // ### FIELDS ###############################################
        private readonly string SQL;
        private readonly List<SqlParameter> SqlParameters;

        // ### CONSTRUCTOR ##########################################
        public SqlFilterCustom(string name, string description, string sql, IEnumerable<SqlParameter> sqlParameters = null, string descriptionFormat = "")
        {
            Name = name;
            Description = description;
            DescriptionFormat = descriptionFormat;
            SQL = sql;
            // A null parameter sequence leaves an empty list, so Generate emits a filter with no
            // parameters.
            SqlParameters = new List<SqlParameter>();
            if (sqlParameters != null)
            {
                SqlParameters.AddRange(sqlParameters);
            }
        }

        // ### INTERFACE IMPLEMENTATIONS ############################
        public override ISqlGeneratedFilter Generate()
        {
            SqlGeneratedFilter filter = new SqlGeneratedFilter();
            filter.Source = this;
            // Unlike the other filters, the text is not wrapped in parentheses or a format, and
            // DescriptionFormat is stored but not applied here.
            filter.Filter = SQL;
            filter.Description = Description;
            List<SqlParameter> pars = new List<SqlParameter>();
            foreach (SqlParameter par in SqlParameters)
            {
                // Each call clones the stored parameters, so every generated filter gets its own
                // SqlParameter objects rather than the stored ones.
                pars.Add((SqlParameter)((ICloneable)par).Clone());
            }
            filter.Parameters = pars.ToArray();
            return filter;
        }
        
    }
}
