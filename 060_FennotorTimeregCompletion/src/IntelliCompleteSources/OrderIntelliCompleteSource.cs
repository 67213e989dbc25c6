/*
 * Finds open orders for autocompletion, matching the key against the order number exactly, as
 * text, or within the order comments, which serve as the description. A null ms_avsluttet counts
 * as open, and a null comment becomes an empty description.
 */
using Fennotor.Connections.Extensions;
using Fennotor.Timereg.Controls;
using Fennotor.Timereg.Data;
using Fennotor.Timereg.Data.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Fennotor.Timereg.Completion.IntelliCompleteSources
{
    public class OrderIntelliCompleteSource : CachingIntelliCompleteSource
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;

        public OrderIntelliCompleteSource(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }

        protected override IEnumerable<IntelliCompleteItem> DoQuery(string key, int maxResults)
        {
            using(var connection = this.connectionFactory.OpenConnection())
            {
                var intKey = -1;
                // A non-numeric key makes TryParse set intKey to 0, so the exact test compares
                // with order 0.
                int.TryParse(key, out intKey);

                // Key "45" becomes "%45%", matching order 1450 or a comment containing 45.
                var pattern = $"%{key}%";
                var whereClause = new List<string>();

                var sql = $@"SELECT o.Ordrenr, o.Kommentarer
FROM c..ORDRE AS o
WHERE (o.Ordrenr = @0 OR CAST(o.Ordrenr AS VARCHAR(MAX)) LIKE @1 OR o.Kommentarer LIKE @1)
    AND ISNULL(o.ms_avsluttet, 0) = 0 {(whereClause.Count == 0 ? string.Empty : $" AND {string.Join(" AND ", whereClause)}" )};";
                using(var reader = connection.ExecuteReader(sql, intKey, pattern))
                {
                    var count = 0;
                    var result = new List<IntelliCompleteItem>();
                    // Count is checked before Read, which caps the list at maxResults rows; the
                    // list is complete before the reader and the connection are disposed.
                    while(++count <= maxResults && reader.Read())
                    {
                        var item = new IntelliCompleteItem
                        {
                            Key = reader.GetInt32(0).ToString(),
                            Description = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                        };

                        result.Add(item);
                    }

                    return result;
                }
            }
        }
    }
}
