/*
 * Gathers the unit's entity types into one Entity Framework context built on SmartDbContext, with
 * a DbSet per table that queries and inserts go through. It can be opened by connection-string
 * name or from an existing DbConnection. Its model setup adds one precision rule on top of
 * whatever the base class configures.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Common;
using Fennotor.Common.Utils.Data;

namespace Fennotor.Timereg.Data.UniT
{
    public class UniTDbContext : SmartDbContext
    {

        /// <summary>
        /// Entity Framework fills these settable DbSet properties when the context is created, and
        /// each one brings its entity type into the model; a type left off this list is mapped only
        /// if another mapped type references it.
        /// </summary>
        public DbSet<MessageType> MessageTypes { get; set; }
        public DbSet<Import_TransMain> Import_TransMain { get; set; }
        public DbSet<Import_TransInvoice> Import_TransInvoice { get; set; }
        public DbSet<Import_TransPayroll> Import_TransPayroll { get; set; }
        public DbSet<Import_Duty> Import_Duty { get; set; }
        public DbSet<Import_Message> Import_Messages { get; set; }
        public DbSet<WorkPlan> WorkPlan { get; set; }
        public DbSet<WorkPlanRow> WorkPlanRows { get; set; }

        public DbSet<WorkPlanRecurrence> WorkPlanRecurrence { get; set; }

        public DbSet<WorkPlanSubstituteCandidateLink> WorkPlanSubstituteCandidateLinks { get; set; }

        public DbSet<WorkPlanColor> WorkPlanColors { get; set; }

        public DbSet<SyncType> SyncTypes { get; set; }
        public DbSet<SyncRegister> SyncRegisters { get; set; }
        public DbSet<SyncSetting> SyncSettings { get; set; }
        public DbSet<SyncRegisterSetting> SyncRegisterSettings { get; set; }
        public DbSet<SyncStatus> SyncStatus { get; set; }
        public DbSet<SyncRegisterStatus> SyncRegisterStatus { get; set; }

        public DbSet<Employee_Category> Employee_Category { get; set; }
        public DbSet<Employee_Category_link> Employee_Category_link { get; set; }

        public DbSet<Payroll> Payroll { get; set; }
        public DbSet<PayrollCost> PayrollCost { get; set; }

        public DbSet<HourActivity> HourActivity { get; set; }
        public DbSet<HourActivityType> HourActivityType { get; set; }
        public DbSet<HourActivityCategoryLink> HourActivityCategoryLinks { get; set; }

        public DbSet<Duty> Duty { get; set; }

        public DbSet<PublishedOnWebOrderInfo> PublishedOnWebOrderInfo { get; set; }

        public DbSet<HoursRegTemplate> HoursRegTemplate { get; set; }
        public DbSet<HoursRegTemplateDetail> HoursRegTemplateDetails { get; set; }

        public DbSet<TimUniAct_Link> TimUniAct_Link { get; set; }
        public DbSet<OrderLink> OrderLink { get; set; }
        public DbSet<OrderHourActivityInclusion> OrderHourActivityInclusions { get; set; }


        /// <summary>
        /// Creates context based on connection string name
        /// </summary>
        /// <param name="nameOrConnectionString"></param>
        public UniTDbContext(string nameOrConnectionString)
            : base(nameOrConnectionString)
        { }

        /// <summary>
        /// Constructor that requires externally created database connection
        /// </summary>
        /// <param name="dbConnection"></param>
        public UniTDbContext(DbConnection dbConnection)
            : base(dbConnection)
        { }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Calling the base first lets the line below override any configuration the base
            // applies to the same property, since the later fluent call wins.
            base.OnModelCreating(modelBuilder);

            // Without this, Entity Framework maps decimals to decimal(18,2), so a Duration of
            // 1.2345 would be stored with only two decimal places, as about 1.23; with (18,4) all
            // four digits are kept.
            modelBuilder.Entity<WorkPlanRow>().Property(p => p.Duration).HasPrecision(18, 4);

        }

    }
}
