/*
 * Finds users for autocompletion by exact ID, by ID as text, or by name, with no active-status
 * filter, so every matching user row can be listed.
 */
using Fennotor.Connections.Extensions;
using Fennotor.Timereg.Controls;
using Fennotor.Timereg.Data;
using Fennotor.Timereg.Data.Extensions;
using System.Collections.Generic;
using System.Text;

namespace Fennotor.Timereg.Completion.IntelliCompleteSources
{
    public class UserIntelliCompleteSource : CachingIntelliCompleteSource
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;

        public UserIntelliCompleteSource(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }

        protected override IEnumerable<IntelliCompleteItem> DoQuery(string key, int maxResults)
        {
            using(var connection = this.connectionFactory.OpenConnection())
            {
                var intKey = -1;
                // When the key is not a number, TryParse leaves intKey at 0, and the exact test
                // then compares with ID 0.
                int.TryParse(key, out intKey);

                // Substring pattern: key "an" matches any user name containing an.
                var pattern = $"%{key}%";
                var sql = @"SELECT ID, Name
FROM uniadmin..adm_User
WHERE (ID = @0 OR CAST(ID AS VARCHAR(MAX)) LIKE @1 OR Name LIKE @1);";
                using(var reader = connection.ExecuteReader(sql, intKey, pattern))
                {
                    var count = 0;
                    var result = new List<IntelliCompleteItem>();
                    // Count is tested before Read, so maxResults 5 reads at most five rows, and
                    // the list is filled before the reader and the connection are disposed.
                    while(++count <= maxResults && reader.Read())
                    {
                        var item = new IntelliCompleteItem
                        {
                            Key = reader.GetInt32(0).ToString(),
                            Description = reader.GetString(1),
                        };

                        result.Add(item);
                    }

                    return result;
                }
            }
        }
    }
}
