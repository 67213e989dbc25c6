/*
 * Fills a generic cache by running one SQL query per requested key, with the key bound as the @Key
 * parameter; the time span is passed to the base cache. A SqlException is retried up to MaxRetries
 * times, and the last failure is rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Fennotor.Common.Utils;

namespace Fennotor.Interop.UniV3.UserConnections
{
    public class SqlCache<TKey, TValue> : Cache<TKey, TValue>
    {
        protected IInstanceConnection Connection;
        protected string Query;

        const int MaxRetries = 10;

        public SqlCache(IInstanceConnection connection, string query, TimeSpan ttl) : base(ttl)
        {
            Connection = connection;
            Query = query;
        }

        protected override TValue FetchNewValue(TKey key)
        {
            for (int retry = 0; retry < MaxRetries; retry++)
            {
                try
                {
                    using (var cmd = Connection.GetCommand(Query, CommandType.Text))
                    {
                        cmd.Parameters.AddWithValue("@Key", key);
                        // ExecuteScalar yields the first column of the first row.
                        var result = cmd.ExecuteScalar();
                        try
                        {
                            // Any type mismatch lands in the catch below. For example, a boxed int
                            // read into a cache of long yields 0 rather than a converted value.
                            return (TValue)result;
                        }
                        catch(InvalidCastException)
                        {
                        	// Return default(TValue) on DBNull.Value
                        	return default(TValue);
                        }
                    }
                }
                catch (SqlException)
                {
                    if (retry >= MaxRetries - 1)
                    {
                        throw;
                    }
                    // The connection is reopened only when it is not open. Other SQL errors, such
                    // as a bad query, are retried on the same connection.
                    if (!Connection.IsConnected)
                    {
                        Connection.Connect();
                    }
                }
            }
            // Not reached in practice, since the last failed attempt rethrows its SqlException
            // inside the loop.
            throw new Exception("SqlCache.FetchNewValue: Was unable to fetch a value. This should never happen.");
        }
    }
}
