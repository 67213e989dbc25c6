/*
 * Entity Framework context that exposes each mapped entity class as a DbSet, so queries and
 * SaveChanges share one unit of work. It opens from a configured name or connection string, or
 * over an existing connection.
 */
using System.Data.Common;
using System.Data.Entity;

namespace Fennotor.Timereg.Data.UniC
{
    public class UniCDbContext : System.Data.Entity.DbContext
    {
        public UniCDbContext(string nameOrConnectionString) : base(nameOrConnectionString) { }
        /// <summary>
        /// Passing false means the context will not dispose dbConnection, so the caller keeps
        /// ownership of it and must close it.
        /// </summary>
        public UniCDbContext(DbConnection dbConnection) : base(dbConnection, false) { }

        public DbSet<tl_Employee> tl_Employee { get; set; }

        public DbSet<tl_SalaryType> tl_SalaryType { get; set; }
        public DbSet<LN_Employment> LN_Employment { get; set; }
        public DbSet<Activity> Activity { get; set; }
        public DbSet<Activity_Link> Activity_Link { get; set; }
        public DbSet<Activity_Type> Activity_Types { get; set; }
        public DbSet<VARER> VARER { get; set; }
        public DbSet<ORDRE> ORDRE { get; set; }
        public DbSet<VARELNORDRE> VARELNORDRE { get; set; }
        public DbSet<OrderContract> OrderContract { get; set; }
        public DbSet<EAN_NR> EAN_NR { get; set; }
    }
}
