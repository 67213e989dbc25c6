/*
 * Caches setting values by name. A missing name is substituted into the query's {Key} placeholder,
 * and the query returns a single scalar.
 */
using System;
using Fennotor.Common.Utils;

namespace Fennotor.Interop.UniV3.UserConnections
{
    public class SqlSettingsCache : Cache<string, object>
    {
        public SqlSettingsCache(IInstanceConnection connection, string query, TimeSpan ttl) : base(ttl)
        {
            Connection = connection;
            Query = query;
        }

        public T Get<T>(string key)
        {
            return (T)base[key];
        }

        protected IInstanceConnection Connection;
        protected string Query;

        protected override object FetchNewValue(string key)
        {
            // Doubling single quotes keeps a key such as it's inside a quoted SQL literal, as
            // it''s.
            string safeKey = key == null ? null : key.Replace("'", "''");
            return Connection.GetSQL(Query.Replace("{Key}", safeKey));
        }
    }
}
