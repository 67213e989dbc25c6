/*
 * Builds SQL Server connections for one Uni client. The constructor composes the connection string
 * once, resolves the client year (querying the server when it is zero) and registers database
 * aliases. CreateConnection then wraps each new connection with its own alias collection built
 * from those aliases. Connections are returned unopened.
 */
using Fennotor.Connections.ConnectionWrapper;
using Fennotor.Connections.DbAlias;
using System;
using System.Data.Common;
using System.Data.SqlClient;

namespace Fennotor.Connections.Uni
{
    public class FennotorUniConnectionFactory : IFennotorUniConnectionFactory
    {
        private readonly IUniConnectionInfo connectionInfo;
        private IDbAliasReplacerFactory aliasReplacerFactory;
        private string connectionString;
        private DbProviderFactory factory;

        public FennotorUniConnectionFactory(IUniConnectionInfo connectionInfo)
        {
            this.connectionInfo = connectionInfo;
            factory = SqlClientFactory.Instance;
            var connectionStringBuilder = factory.CreateConnectionStringBuilder() as SqlConnectionStringBuilder;
            connectionStringBuilder.DataSource = connectionInfo.DataSource;
            // Credentials are used only when both values exceed one character; empty or
            // one-character values fall back to Windows integrated security.
            if (connectionInfo.UserId.Length > 1 && connectionInfo.Password.Length > 1)
            {
                connectionStringBuilder.UserID = connectionInfo.UserId;
                connectionStringBuilder.Password = connectionInfo.Password;
            }
            else
            {
                connectionStringBuilder.IntegratedSecurity = true;
            }
            connectionString = connectionStringBuilder.ToString();

            aliasReplacerFactory = new SqlAliasReplacerFactory();
            var c = connectionInfo.ClientNo;
            var y = connectionInfo.ClientYear;
            // Year zero means the latest year: the server's maximum Year for this client number is
            // fetched over a short-lived connection before aliases are built.
            if (y == 0)
            {
                using (var con = factory.CreateConnection())
                {
                    con.ConnectionString = connectionString;
                    con.Open();
                    using (var cmd = con.CreateCommand())
                    {
                        cmd.CommandText = "SELECT MAX(Year) FROM uniadmin..adm_Client WHERE Number = @No;";
                        var param = cmd.CreateParameter();
                        param.ParameterName = "@No";
                        param.Value = connectionInfo.ClientNo;
                        cmd.Parameters.Add(param);
                        var result = cmd.ExecuteScalar();
                        if (result == null || result is DBNull)
                            throw new Exception($"Error determining latest client year for client {c}.");
                        // The unboxing cast succeeds only if the scalar comes back as a 16-bit
                        // value.
                        y = (short)result;
                    }
                }
            }
            // Short alias names map to per-client database names; for client 7 and year 3, y
            // becomes uni_7_3 and ty becomes unit_7_3.
            DbAliases = new DbAliasCollection(aliasReplacerFactory);
            DbAliases.Add("m", "utool");
            DbAliases.Add("c", $"uni_{c}");
            DbAliases.Add("y", $"uni_{c}_{y}");
            DbAliases.Add("t", $"unit_{c}");
            DbAliases.Add("ty", $"unit_{c}_{y}");
            DbAliases.Add("e", $"unie_{c}");
        }
        public IDbAliasCollection DbAliases { get; protected set; }
        public DbProviderFactory DbProviderFactory => factory;

        public DbCommand CreateCommand()
            => new DbCommandWrapper(factory.CreateCommand());

        public DbConnection CreateConnection()
        {
            var conn = factory.CreateConnection();
            conn.ConnectionString = connectionString;
            // Each connection gets a new alias collection seeded from DbAliases, and the
            // connection is not opened here.
            return new DbConnectionWrapper(conn, new DbAliasCollection(aliasReplacerFactory, DbAliases));
        }
    }
}
