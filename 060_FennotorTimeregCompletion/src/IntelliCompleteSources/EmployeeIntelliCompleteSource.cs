/*
 * Finds employees for autocompletion by exact employee number, by number as text, or by name,
 * excluding any employee who has a details row with a status other than 0. Results are copied into
 * a list before the connection closes.
 */
using Fennotor.Connections.Extensions;
using Fennotor.Timereg.Controls;
using Fennotor.Timereg.Data;
using Fennotor.Timereg.Data.Extensions;
using System.Collections.Generic;
using System.Text;

namespace Fennotor.Timereg.Completion.IntelliCompleteSources
{
    public class EmployeeIntelliCompleteSource : CachingIntelliCompleteSource
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;

        public EmployeeIntelliCompleteSource(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }

        protected override IEnumerable<IntelliCompleteItem> DoQuery(string key, int maxResults)
        {
            using(var connection = this.connectionFactory.OpenConnection())
            {
                var intKey = -1;
                // On a non-numeric key TryParse sets intKey to 0, so the exact test compares
                // against employee number 0.
                int.TryParse(key, out intKey);

                var pattern = $"%{key}%";
                // An employee with no row in the details table passes NOT EXISTS and is listed.
                var sql = @"SELECT tle.EmployeeNumber, cn.Name
FROM c..tl_Employee AS tle
LEFT JOIN c..c_Name AS cn ON cn.ID = tle.NameID
WHERE (tle.EmployeeNumber = @0 OR CAST(tle.EmployeeNumber AS VARCHAR(MAX)) LIKE @1 OR cn.Name LIKE @1)
    AND NOT EXISTS (SELECT * FROM y..LN_EmployeeDetails WHERE EmpNo = tle.EmployeeNumber AND EmpStatus <> 0);";
                using(var reader = connection.ExecuteReader(sql, intKey, pattern))
                {
                    var count = 0;
                    var result = new List<IntelliCompleteItem>();
                    // Count is checked before Read: maxResults 3 reads at most three rows, and 0
                    // reads none.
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
