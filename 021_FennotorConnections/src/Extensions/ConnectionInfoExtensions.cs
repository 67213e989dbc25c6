/*
 * Turns connection details into a SQL Server connection factory, connection or opened connection,
 * each call building a new factory whose alias set starts empty.
 */
using System.Data.Common;
using System.Data.SqlClient;

namespace Fennotor.Connections.Extensions
{
    public static class ConnectionInfoExtensions
    {
        public static IFennotorConnectionFactory CreateConnectionFactory(this IConnectionInfo connectionInfo)
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = connectionInfo.DataSource,
            };

            // Both user id and password must be non-empty for SQL login; with either one empty the
            // connection uses integrated security.
            if (connectionInfo.UserId.Length > 0 && connectionInfo.Password.Length > 0)
            {
                builder.UserID = connectionInfo.UserId;
                builder.Password = connectionInfo.Password;
            }
            else
            {
                builder.IntegratedSecurity = true;
            }

            return new FennotorConnectionFactory(builder.ToString());
        }

        public static DbConnection CreateConnection(this IConnectionInfo connectionInfo)
        {
            return connectionInfo.CreateConnectionFactory().CreateConnection();
        }

        public static DbConnection OpenConnection(this IConnectionInfo connectionInfo)
        {
            // The connection is opened before it is returned; the caller owns closing it.
            var connection = connectionInfo.CreateConnection();
            connection.Open();

            return connection;
        }
    }
}
