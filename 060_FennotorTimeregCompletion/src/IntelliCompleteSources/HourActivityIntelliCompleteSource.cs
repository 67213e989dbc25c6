/*
 * Finds active hour activities for autocompletion, matching the key against the activity ID
 * exactly, as text, or against the activity name. A NotActive value of null counts as active.
 */
using Fennotor.Connections.Extensions;
using Fennotor.Timereg.Controls;
using Fennotor.Timereg.Data;
using Fennotor.Timereg.Data.Extensions;
using System.Collections.Generic;
using System.Text;

namespace Fennotor.Timereg.Completion.IntelliCompleteSources
{
    public class HourActivityIntelliCompleteSource : CachingIntelliCompleteSource
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;

        public HourActivityIntelliCompleteSource(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }

        protected override IEnumerable<IntelliCompleteItem> DoQuery(string key, int maxResults)
        {
            using(var connection = this.connectionFactory.OpenConnection())
            {
                var intKey = -1;
                // TryParse sets intKey to 0 when the key is not numeric, so the exact test then
                // looks for activity 0.
                int.TryParse(key, out intKey);

                // Wrapping the key in % makes a substring search: key "rep" matches any activity
                // name containing rep.
                var pattern = $"%{key}%";
                var sql = @"SELECT a.ActivityID, a.ActivityName
FROM t..Activities AS a
WHERE (a.ActivityID = @0 OR CAST(a.ActivityID AS VARCHAR(MAX)) LIKE @1 OR a.ActivityName LIKE @1)
    AND ISNULL(a.NotActive, 0) = 0;";
                using(var reader = connection.ExecuteReader(sql, intKey, pattern))
                {
                    var count = 0;
                    var result = new List<IntelliCompleteItem>();
                    // Count is tested before Read, so no more than maxResults rows are read and
                    // the rest of the result set is left unread.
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
