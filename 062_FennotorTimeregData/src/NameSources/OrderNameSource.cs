/*
 * Resolves an order number to text taken from the order's Kommentarer column, cached per key
 * through a NameCache.
 */
using System.Collections.Concurrent;
using Fennotor.Timereg.Data.Extensions;

namespace Fennotor.Timereg.Data.NameSources
{
    public class OrderNameSource : IOrderNameSource
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;
        private readonly NameCache<int, string> nameCache;

        public OrderNameSource(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
            // The key is matched against Ordrenr, and the Kommentarer text is what GetName returns
            // as the name.
            nameCache = new NameCache<int, string>(this.connectionFactory, "SELECT Kommentarer FROM c..ORDRE WHERE Ordrenr = @0;");
        }

        public string GetName(int key)
        {
            return nameCache[key];
        }
    }
}
