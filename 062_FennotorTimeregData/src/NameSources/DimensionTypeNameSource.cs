/*
 * Maps a dimension type ID to its Navn value through a NameCache. GetName reads the cache's
 * indexer, and the database is reached only through the cache's FetchNewValue override.
 */
using System.Collections.Concurrent;
using Fennotor.Timereg.Data.Extensions;

namespace Fennotor.Timereg.Data.NameSources
{
    public class DimensionTypeNameSource : IDimensionTypeNameSource
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;
        private readonly NameCache<int, string> nameCache;


        public DimensionTypeNameSource(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
            nameCache = new NameCache<int, string>(this.connectionFactory, "SELECT Navn FROM y..Dimensjonstype WHERE ID = @0;");
        }


        public string GetName(int key)
        {
            return nameCache[key];
        }
    }
}
