using System.Data;
using System.Data.Common;
using Fennotor.Connections.DbAlias;

namespace Fennotor.Connections.ConnectionWrapper
{
    /// <summary>
    /// Wraps a provider connection; the commands it creates carry their text with this
    /// connection's aliases rewritten.
    /// </summary>
    public class DbConnectionWrapper : DbConnection
    {
        private DbConnection connection;

        public DbConnectionWrapper(DbConnection connection, IDbAliasCollection dbAliases)
        {
            this.connection = connection;
            DbAliases = dbAliases;
        }

        public IDbAliasCollection DbAliases { get; private set; }

        public DbConnection InnerConnection
        {
            get { return connection; }
        }

        public override string ConnectionString
        {
            get { return connection.ConnectionString; }
            set { connection.ConnectionString = value; }
        }

        public override string Database
        {
            get { return connection.Database; }
        }

        public override string DataSource
        {
            get { return connection.DataSource; }
        }

        public override string ServerVersion
        {
            get { return connection.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return connection.State; }
        }

        public override void ChangeDatabase(string databaseName)
        {
            connection.ChangeDatabase(DbAliases.Replace(databaseName));
        }

        public override void Close()
        {
            connection.Close();
        }

        public override void Open()
        {
            connection.Open();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new DbTransactionWrapper(this, connection.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new DbCommandWrapper(this, connection.CreateCommand());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                connection.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
