/*
 * Supplies new database connections and UniT contexts to the data layer.
 */
using System.Data.Common;
using Fennotor.Timereg.Data.UniT;

namespace Fennotor.Timereg.Data {
    public interface ITimeregDbConnectionFactory {
        DbConnection CreateConnection();

        UniTDbContext CreateUniTDbContext();
    }
}
