/*
 * Creates SQL client commands and connections wrapped for alias rewriting, with an alias set that
 * callers fill through DbAliases.
 */
using System.Data.Common;
using System.Data.SqlClient;
using Fennotor.Connections.ConnectionWrapper;
using Fennotor.Connections.DbAlias;

namespace Fennotor.Connections
{
    public class FennotorConnectionFactory : IFennotorConnectionFactory
    {
        private string connectionString;
        private DbProviderFactory factory;

        public FennotorConnectionFactory(string connectionString)
        {
            this.connectionString = connectionString;

            DbAliases = new DbAliasCollection(new SqlAliasReplacerFactory());
            factory = SqlClientFactory.Instance;
        }

        public IDbAliasCollection DbAliases { get; protected set; }

        public DbCommand CreateCommand()
        {
            // The command has no connection yet, so its text is not rewritten until one is
            // assigned.
            return new DbCommandWrapper(factory.CreateCommand());
        }

        public DbConnection CreateConnection()
        {
            var connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            // Each connection gets its own copy of the current aliases, so later changes here do
            // not reach existing connections.
            return new DbConnectionWrapper(connection, new DbAliasCollection(new SqlAliasReplacerFactory(), DbAliases));
        }
    }
}
