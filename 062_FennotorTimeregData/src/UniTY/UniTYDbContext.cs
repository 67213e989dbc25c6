/*
 * Exposes three Entity Framework entity sets through a context built on SmartDbContext, created
 * either from a connection string or name, or from an existing DbConnection.
 */
using Fennotor.Timereg.Data.UniTY;

namespace Fennotor.Timereg.Data.UniTY {
    public class UniTYDbContext : Fennotor.Common.Utils.Data.SmartDbContext {
        public UniTYDbContext( string nameOrConnectionString )
            : base( nameOrConnectionString ) {
        }

        /// <summary>
        /// Takes an already created connection and hands it to the base context.
        /// </summary>
        public UniTYDbContext( System.Data.Common.DbConnection dbConnection )
            : base( dbConnection ) {
        }

        /// <summary>
        /// Each DbSet property lets the context query and track one entity type.
        /// </summary>
        public System.Data.Entity.DbSet<Fennotor.Timereg.Data.UniTY.TransMain> TransMain { get; set; }

        public System.Data.Entity.DbSet<Fennotor.Timereg.Data.UniTY.TransInvoice> TransInvoice { get; set; }

        public System.Data.Entity.DbSet<Fennotor.Timereg.Data.UniTY.TransPayroll> TransPayroll { get; set; }
    }
}
