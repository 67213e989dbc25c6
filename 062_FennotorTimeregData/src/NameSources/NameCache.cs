/*
 * Runs a single-parameter scalar query for each key on behalf of the Cache base class, which is
 * given a one-minute TimeSpan.
 */
using System;
using System.Collections.Concurrent;
using System.Data.Common;
using Fennotor.Common.Utils;
using Fennotor.Connections.Extensions;
using Fennotor.Timereg.Data.Extensions;

namespace Fennotor.Timereg.Data.NameSources
{
    public class NameCache<TKey, TValue> : Cache<TKey, TValue>
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;
        private readonly string query;


        public NameCache(ITimeregDbConnectionFactory connectionFactory, string query) : base(TimeSpan.FromMinutes(1))
        {
            this.connectionFactory = connectionFactory;
            this.query = query;
            
        }

        protected override TValue FetchNewValue(TKey key)
        {
            // A new connection is opened for every fetch and disposed as soon as the value has
            // been read.
            using (DbConnection conn = connectionFactory.OpenConnection())
            {
                var result = conn.ExecuteScalar(query, key);
                // When no row comes back the result is null, which becomes default(TValue), for
                // example null for string.
                return (TValue)(result ?? default(TValue));
            }
        }
    }
}
