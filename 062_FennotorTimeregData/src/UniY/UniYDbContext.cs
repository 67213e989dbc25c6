/*
 * Entity Framework context over the Dimensjon and LN_TransType tables, built either from a name or
 * connection string or from an existing connection.
 */
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Common;

namespace Fennotor.Timereg.Data.UniY
{
    public class UniYDbContext : DbContext
    {
        public UniYDbContext(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }

        /// <summary>
        /// Passing false means disposing the context does not dispose dbConnection; the caller
        /// keeps ownership.
        /// </summary>
        public UniYDbContext(DbConnection dbConnection)
            : base(dbConnection, false)
        {
        }

        public DbSet<Dimensjon> Dimensjon { get; set; }
        public DbSet<LN_TransType> LN_TransType { get; set; }
    }

}
