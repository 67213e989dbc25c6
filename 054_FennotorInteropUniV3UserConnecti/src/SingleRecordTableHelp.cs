/*
 * Reads single field values from a table through a client connection. Dispose does nothing.
 */
using System;

namespace Fennotor.Interop.UniV3.UserConnections
{
    public class SingleRecordTableHelp : IDisposable
    {
        public IClientConnection Connection { get; protected set; }
        public string TableName { get; protected set; }

        public SingleRecordTableHelp(IClientConnection connection, string tableName)
        {
            Connection = connection;
            TableName = tableName;
        }

        public T Get<T>(string fieldname)
        {
            // There is no ORDER BY, so when the table has several rows, the server decides which
            // row answers.
            return Connection.GetSQL<T>(string.Format("SELECT TOP 1 {0} FROM {1};", fieldname, TableName));
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
