/*
 * Resolves an employee number to a name by joining tl_Employee to c_Name on NameID. Lookups go
 * through a NameCache.
 */
using System.Collections.Concurrent;
using Fennotor.Timereg.Data.Extensions;

namespace Fennotor.Timereg.Data.NameSources
{
    public class EmployeeNameSource : IEmployeeNameSource
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;
        private readonly NameCache<int, string> nameCache;


        public EmployeeNameSource(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
            // The key is matched against the EmployeeNumber column, not the employee row ID. When
            // no row matches, the result is the type default, which is null.
            nameCache = new NameCache<int, string>(this.connectionFactory, "SELECT Name FROM c..c_Name AS cn JOIN c..tl_Employee AS tle ON tle.NameID = cn.ID WHERE tle.EmployeeNumber = @0;");
        }


        public string GetName(int key)
        {
            return nameCache[key];
        }
    }
}
