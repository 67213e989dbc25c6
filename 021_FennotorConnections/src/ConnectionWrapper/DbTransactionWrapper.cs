/*
 * Wraps a provider transaction together with the connection wrapper that owns it, so Connection
 * reports the wrapper rather than the inner connection. Commit, rollback, isolation level and
 * disposal go to the inner transaction, which command wrappers fetch through InnerTransaction.
 */
using System.Data;
using System.Data.Common;

namespace Fennotor.Connections.ConnectionWrapper
{
    public class DbTransactionWrapper : DbTransaction
    {
        private DbConnectionWrapper connection;
        private DbTransaction transaction;

        public DbTransactionWrapper(DbConnectionWrapper connection, DbTransaction transaction)
        {
            this.connection = connection;
            this.transaction = transaction;
        }

        public DbTransaction InnerTransaction
        {
            get { return transaction; }
        }

        public override IsolationLevel IsolationLevel
        {
            get { return transaction.IsolationLevel; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
        }

        public override void Commit()
        {
            transaction.Commit();
        }

        public override void Rollback()
        {
            transaction.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the wrapper also disposes the inner transaction.
                transaction.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
