/*
 * Holds an exclusive SQL Server table lock from construction until Dispose, which completes and
 * ends the new transaction that owns it.
 */
using System;
using System.Data.Entity;
using System.Transactions;
using Fennotor.Common.Utils.Data;

namespace Fennotor.Common.Utils.Data
{
    public class TableLock : IDisposable
    {
        private TransactionScope scope;
        
        public TableLock(DbContext dbContext, string tableName)
        {
            // RequiresNew starts an independent transaction, so the lock's lifetime is tied to
            // this object rather than any ambient transaction.
            scope =
                new TransactionScope(TransactionScopeOption.RequiresNew);
            try
            {
                // Serialize operation by locking all targets entities
                // until end of current transaction scope.
                var sql = "SELECT 1 FROM [" + (tableName ?? "").Replace("]", "]]") +
                    "] WITH (TABLOCKX,HOLDLOCK) WHERE 1 = 0";
                // WHERE 1 = 0 returns no rows; only the TABLOCKX and HOLDLOCK hints matter,
                // holding the lock until the scope ends.
                dbContext.Database.ExecuteSqlCommand(sql);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            scope.Complete();
            scope.Dispose();
        }

        #endregion
    }
}
