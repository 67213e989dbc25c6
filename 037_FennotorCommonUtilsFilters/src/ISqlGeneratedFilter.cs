/*
 * Describes one generated filter: its SQL text, readable description, the parameters the text
 * names, and the filter it came from.
 */
using System.Data.SqlClient;

namespace Fennotor.Common.Utils.Filters
{
    public interface ISqlGeneratedFilter
    {
        ISqlFilter Source { get; set; }
        string Filter { get; set; }
        string Description { get; set; }
        SqlParameter[] Parameters { get; set; }
    }
}
