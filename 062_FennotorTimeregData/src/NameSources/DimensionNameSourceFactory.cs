/*
 * Builds a new DimensionNameSource on every call and passes the shared connection factory on to
 * it. Two calls with the same dimType give separate instances with separate caches.
 */
namespace Fennotor.Timereg.Data.NameSources
{
    public class DimensionNameSourceFactory : IDimensionNameSourceFactory
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;

        public DimensionNameSourceFactory(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }


        public IDimensionNameSource CreateDimensionNameSource(int dimType)
        {
            return new DimensionNameSource(connectionFactory, dimType);
        }
    }
}
