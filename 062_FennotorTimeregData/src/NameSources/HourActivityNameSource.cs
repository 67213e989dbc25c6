/*
 * Maps an activity ID to its ActivityName through a NameCache whose query is fixed in the
 * constructor. GetName only indexes that cache, and each instance keeps its own cache.
 */
using System.Collections.Concurrent;
using Fennotor.Timereg.Data.Extensions;

namespace Fennotor.Timereg.Data.NameSources {
    public class HourActivityNameSource : IHourActivityNameSource {
        private readonly ITimeregDbConnectionFactory connectionFactory;
        private readonly NameCache<int, string> nameCache;


        public HourActivityNameSource(ITimeregDbConnectionFactory connectionFactory) {
            this.connectionFactory = connectionFactory;
            nameCache = new NameCache<int, string>(this.connectionFactory, "SELECT ActivityName FROM t..Activities WHERE ActivityID = @0;");
        }


        public string GetName(int key) {
            return nameCache[key];
        }
    }
}
