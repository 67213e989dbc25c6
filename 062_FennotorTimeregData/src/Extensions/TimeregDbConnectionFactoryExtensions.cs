/*
 * Opens the connection right after the factory creates it, so callers get a ready DbConnection
 * that they must dispose themselves.
 */
using System.Data.Common;
using System.Data.Entity;

namespace Fennotor.Timereg.Data.Extensions
{
    public static class TimeregDbConnectionFactoryExtensions
    {
        public static DbConnection OpenConnection(this ITimeregDbConnectionFactory factory)
        {
            DbConnection connection = factory.CreateConnection();
            connection.Open();
            return connection;
        }

    }
}
