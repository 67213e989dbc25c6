/*
 * Entity Framework context exposing the ORDRE and VARELNORDRE tables as queryable sets, connecting
 * through whatever connection string the caller passes in.
 */
using System.Data.Entity;
using Fennotor.Interop.UniV3.Orders.Internal.Models;

namespace Fennotor.Interop.UniV3.Orders.Internal
{
    public class UniCDbContext : DbContext
    {
        public UniCDbContext(string connectionString) : base(connectionString)
        {
        }

        public DbSet<ORDRE> ORDRE { get; set; }
        public DbSet<VARELNORDRE> VARELNORDRE { get; set; }
    }
}
