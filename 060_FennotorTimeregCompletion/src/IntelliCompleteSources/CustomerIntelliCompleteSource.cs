/*
 * Finds active customers for autocompletion by exact account number, by account number as text, or
 * by name. Rows are copied into a list before the reader and the connection are disposed.
 */
using Fennotor.Connections.Extensions;
using Fennotor.Timereg.Controls;
using Fennotor.Timereg.Data;
using Fennotor.Timereg.Data.Extensions;
using System.Collections.Generic;
using System.Text;

namespace Fennotor.Timereg.Completion.IntelliCompleteSources
{
    public class CustomerIntelliCompleteSource : CachingIntelliCompleteSource
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;

        public CustomerIntelliCompleteSource(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }

        protected override IEnumerable<IntelliCompleteItem> DoQuery(string key, int maxResults)
        {
            using(var connection = this.connectionFactory.OpenConnection())
            {
                var intKey = -1;
                // TryParse overwrites intKey with 0 when the key is not a number, so the exact
                // comparison then tests account 0.
                int.TryParse(key, out intKey);

                // Key "12" becomes "%12%", matching accounts like 112 or 1203 and any name
                // containing 12.
                var pattern = $"%{key}%";
                // LEFT JOIN keeps customers without a name row; a null name is then read as
                // empty.
                var sql = @"SELECT deb.Kontonr, cn.Name
FROM c..DEBITOR AS deb
LEFT JOIN c..c_Name AS cn ON cn.ID = deb.NameID
WHERE (deb.Kontonr = @0 OR CAST(deb.Kontonr AS VARCHAR(MAX)) LIKE @1 OR cn.Name LIKE @1)
    AND ISNULL(deb.Ikke_Aktiv, 0) = 0;";
                using(var reader = connection.ExecuteReader(sql, intKey, pattern))
                {
                    var count = 0;
                    var result = new List<IntelliCompleteItem>();
                    // Count is checked before Read, so at most maxResults rows are read; with 2,
                    // count 3 ends the loop, and 0 returns an empty list.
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
