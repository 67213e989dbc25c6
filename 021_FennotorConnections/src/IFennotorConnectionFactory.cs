/*
 * Supplies commands, connections and an alias set for rewriting database names in SQL.
 */
using System.Data.Common;
using Fennotor.Connections.DbAlias;

namespace Fennotor.Connections
{
    public interface IFennotorConnectionFactory
    {
        IDbAliasCollection DbAliases { get; }
        DbCommand CreateCommand();
        DbConnection CreateConnection();
    }
}
