/*
 * Wraps a provider command so that SQL text is rewritten through the owning connection wrapper's
 * alias set before it reaches the inner command, while callers keep seeing the text they wrote.
 * Connection and transaction are stored as wrapper objects, and their inner objects are handed to
 * the wrapped command. Execution, parameters, preparation and disposal pass straight through.
 * Setting the connection re-applies the stored text, so text set before a connection is attached
 * gets rewritten once one is.
 */
using System.Data;
using System.Data.Common;

namespace Fennotor.Connections.ConnectionWrapper
{
    public class DbCommandWrapper : DbCommand
    {
        private DbCommand command;
        /// <summary>
        /// Text as the caller set it; the inner command holds the alias-rewritten form.
        /// </summary>
        private string commandText;
        private DbConnectionWrapper connection;
        private DbTransactionWrapper transaction;

        public DbCommandWrapper(DbCommand command)
        {
            this.command = command;
        }

        public DbCommandWrapper(DbConnectionWrapper connection, DbCommand command)
            : this(command)
        {
            this.connection = connection;
        }

        public override string CommandText
        {
            get { return commandText; }
            set
            {
                commandText = value;
                // Without a connection there is no alias set, so the text goes through unchanged;
                // for example "SELECT * FROM Sales.dbo.T" stays as is until a connection is
                // attached.
                if (connection != null && commandText != null)
                {
                    command.CommandText = connection.DbAliases.Replace(commandText);
                }
                else
                {
                    command.CommandText = commandText;
                }
            }
        }

        public override int CommandTimeout
        {
            get { return command.CommandTimeout; }
            set { command.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return command.CommandType; }
            set { command.CommandType = value; }
        }

        public override bool DesignTimeVisible
        {
            get { return false; }
            set { }
        }

        public DbCommand InnerCommand
        {
            get { return command; }
        }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return command.UpdatedRowSource; }
            set { command.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set
            {
                if (value == null)
                {
                    connection = null;
                    command.Connection = null;
                }
                else
                {
                    // The inner command gets the unwrapped connection, then the stored text is set
                    // again so it is rewritten with this connection's aliases.
                    connection = value as DbConnectionWrapper;
                    command.Connection = connection.InnerConnection;
                    CommandText = commandText;
                }
            }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return command.Parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set
            {
                // Only a DbTransactionWrapper is kept; any other value, including null, clears
                // both the stored and the inner transaction.
                transaction = value as DbTransactionWrapper;
                if (transaction == null)
                {
                    command.Transaction = null;
                }
                else
                {
                    command.Transaction = transaction.InnerTransaction;
                }
            }
        }

        public override void Cancel()
        {
            command.Cancel();
        }

        public override int ExecuteNonQuery()
        {
            return command.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return command.ExecuteScalar();
        }

        public override void Prepare()
        {
            command.Prepare();
        }

        protected override DbParameter CreateDbParameter()
        {
            // Parameters are created and held by the inner command, so they match its provider.
            return command.CreateParameter();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                command.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The reader comes straight from the inner command and is not wrapped.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return command.ExecuteReader(behavior);
        }
    }
}
