/*
 * Plain holder for one generated filter's text, description, parameters and source, filled in by
 * each filter's Generate.
 */
using System.Data.SqlClient;

namespace Fennotor.Common.Utils.Filters
{
    public class SqlGeneratedFilter : ISqlGeneratedFilter
    {

        // ### INTERFACE IMPLEMENTATIONS ############################
        public ISqlFilter Source { get; set; }
        public string Filter { get; set; }
        public string Description { get; set; }
        public SqlParameter[] Parameters { get; set; }
    }
}
