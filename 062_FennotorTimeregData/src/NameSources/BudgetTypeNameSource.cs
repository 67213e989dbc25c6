/*
 * Resolves a budget type ID to its name through a NameCache built on a TimeBudgetTypes query.
 * GetName only reads that cache, which reaches the database through its FetchNewValue override.
 */
using System.Collections.Concurrent;
using Fennotor.Timereg.Data.Extensions;

namespace Fennotor.Timereg.Data.NameSources
{
    public class BudgetTypeNameSource : IBudgetTypeNameSource
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;
        private readonly NameCache<int, string> nameCache;


        public BudgetTypeNameSource(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
            nameCache = new NameCache<int, string>(this.connectionFactory, "SELECT [Name] FROM t.[dbo].[TimeBudgetTypes] WHERE [ID] = @0;");
        }


        public string GetName(int key)
        {
            return nameCache[key];
        }
    }
}
