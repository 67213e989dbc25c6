/*
 * Finds open entries of one dimension type for autocompletion, matching the key against the
 * dimension number exactly, as text, or against the name. The attribute keeps
 * SharedCompletionSources from registering it automatically; that class builds one instance for
 * each dimension type from 1 to 10 instead.
 */
using Fennotor.Connections.Extensions;
using Fennotor.Timereg.Controls;
using Fennotor.Timereg.Data;
using Fennotor.Timereg.Data.Extensions;
using System.Collections.Generic;
using System.Text;

namespace Fennotor.Timereg.Completion.IntelliCompleteSources
{
    [Injection.NoAutoRegistrationAttribute]
    public class DimensionIntelliCompleteSource : CachingIntelliCompleteSource
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;
        private readonly int dimType;

        public DimensionIntelliCompleteSource(ITimeregDbConnectionFactory connectionFactory, int dimType)
        {
            this.connectionFactory = connectionFactory;
            this.dimType = dimType;
        }

        protected override IEnumerable<IntelliCompleteItem> DoQuery(string key, int maxResults)
        {
            using(var connection = this.connectionFactory.OpenConnection())
            {
                var intKey = -1;
                // A non-numeric key leaves intKey at 0 after TryParse.
                int.TryParse(key, out intKey);

                var pattern = $"%{key}%";
                var sql = @"SELECT DimTall, Navn
FROM y..Dimensjon
WHERE DimType = @0
    AND (DimTall = @1 OR CAST(DimTall AS VARCHAR(MAX)) LIKE @2 OR Navn LIKE @2)
    AND ISNULL(Ended,0) = 0;";
                // Arguments bind in order: dimType to @0, intKey to @1 and pattern to @2.
                using(var reader = connection.ExecuteReader(sql, dimType, intKey, pattern))
                {
                    var count = 0;
                    var result = new List<IntelliCompleteItem>();
                    // At most maxResults rows are read, because count is tested before Read.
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
