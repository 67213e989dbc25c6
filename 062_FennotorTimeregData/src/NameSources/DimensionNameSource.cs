/*
 * Resolves dimension numbers to names for one dimension type, which is fixed at construction.
 * DimensionNameSourceFactory creates these instances.
 */
using System.Collections.Concurrent;
using Fennotor.Timereg.Data.Extensions;
using Fennotor.Timereg.Injection;

namespace Fennotor.Timereg.Data.NameSources
{
    [NoAutoRegistration]
    public class DimensionNameSource : IDimensionNameSource
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;
        private readonly NameCache<int, string> nameCache;


        public DimensionNameSource(ITimeregDbConnectionFactory connectionFactory, int dimType)
        {
            this.connectionFactory = connectionFactory;

            DimType = dimType;
            // DimType is written into the query text itself, so each instance's cache holds names
            // for that type only, and the key fills @0 as DimTall.
            nameCache = new NameCache<int, string>(this.connectionFactory, $"SELECT Navn FROM y..Dimensjon WHERE DimType = {DimType} AND DimTall = @0;");
        }


        public int DimType { get; }

        public string GetName(int key)
        {
            return nameCache[key];
        }
    }
}
