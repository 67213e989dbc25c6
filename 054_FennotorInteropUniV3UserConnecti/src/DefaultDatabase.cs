/*
 * Temporarily switches an instance connection to another database. The constructor records the
 * connection's current database before changing it, and Dispose changes back to the recorded
 * database.
 */
using System;

namespace Fennotor.Interop.UniV3.UserConnections
{
    public class DefaultDatabase : IDisposable
    {
        IInstanceConnection Connection;
        string OriginalDefaultDatabase;

        public DefaultDatabase(IInstanceConnection connection, string databaseName)
        {
            Connection = connection;
            OriginalDefaultDatabase = Connection.Connection.Database;
            Connection.SetDB(databaseName);
        }
        #region IDisposable Members

        public void Dispose()
        {
            Connection.SetDB(OriginalDefaultDatabase);
        }

        #endregion
    }
}
