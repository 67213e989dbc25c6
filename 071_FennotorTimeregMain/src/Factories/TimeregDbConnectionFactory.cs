/*
 * Derives two client-specific connection strings from a connection produced by a factory built on
 * the connection info, swapping only the catalog. CreateConnection still returns a connection with
 * the factory's original catalog. CreateUniTDbContext uses the unit_ catalog instead.
 */
using Fennotor.Connections.Uni;
using Fennotor.Connections.Uni.Extensions;
using Fennotor.Timereg.Data;
using Fennotor.Timereg.Data.Extensions;
using Fennotor.Timereg.Data.UniT;
using System.Data.Common;
using System.Data.SqlClient;

namespace Fennotor.Timereg.Main.Factories
{
    public class TimeregDbConnectionFactory : ITimeregDbConnectionFactory
    {
        private readonly string uniCConnectionString;
        private readonly IFennotorUniConnectionFactory uniConnectionFactory;
        private readonly IUniConnectionInfo uniConnectionInfo;
        private readonly string uniTConnectionString;

        public TimeregDbConnectionFactory(IUniConnectionInfo uniConnectionInfo, IUniLoginInfo uniLoginInfo)
        {
            this.uniConnectionInfo = uniConnectionInfo;
            this.uniConnectionFactory = uniConnectionInfo.CreateUniConnectionFactory();

            // The connection is opened only to read its connection string and is disposed at once.
            // With ClientNo 5, the catalogs become "unit_5" and "uni_5".
            using (var connection = uniConnectionFactory.CreateConnection())
            {
                SqlConnectionStringBuilder cs = new(connection.ConnectionString);
                cs.InitialCatalog = string.Format("unit_{0}", uniLoginInfo.ClientNo);
                this.uniTConnectionString = cs.ToString();
                cs.InitialCatalog = string.Format("uni_{0}", uniLoginInfo.ClientNo);
                this.uniCConnectionString = cs.ToString();
            }
        }

        public DbConnection CreateConnection()
        {
            return uniConnectionFactory.CreateConnection();
        }

        public UniTDbContext CreateUniTDbContext()
        {
            // Each call returns a new context, which the caller must dispose.
            return new UniTDbContext(this.uniTConnectionString);
        }
    }
}
