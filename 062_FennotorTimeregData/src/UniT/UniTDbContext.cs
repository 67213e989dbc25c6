/*
 * Defines the Entity Framework context for this schema. Each DbSet property exposes one entity
 * type, and the base DbContext discovers those types and fills the properties in when the context
 * is created. It opens from a name or connection string, or on an existing connection that the
 * caller keeps owning.
 */
using System.Data.Common;
using System.Data.Entity;

namespace Fennotor.Timereg.Data.UniT
{
    public class UniTDbContext : DbContext
	{
		/// <summary>
		/// DbContext treats the string either as the name of a configured connection string or as a
		/// connection string itself.
		/// </summary>
		public UniTDbContext(string nameOrConnectionString) : base(nameOrConnectionString) {
		}


		/// <summary>
		/// Passing false means disposing the context does not dispose the connection, so the caller
		/// must dispose it.
		/// </summary>
		public UniTDbContext(DbConnection dbConnection) : base(dbConnection, false) {
		}


		// Add a DbSet for each entity type that you want to include in your model. For more information 
		// on configuring and using a Code First model, see http://go.microsoft.com/fwlink/?LinkId=390109.

		 public DbSet<MessageType> MessageTypes { get; set; }
		 public DbSet<Import_TransMain> Import_TransMain { get; set; }
		 public DbSet<Import_TransInvoice> Import_TransInvoice { get; set; }
		 public DbSet<Import_TransPayroll> Import_TransPayroll { get; set; }
		 public DbSet<Import_Duty> Import_Duty { get; set; }
		 public DbSet<Import_Message> Import_Messages { get; set; }
		 /// <summary>
		 /// Table names come from the entities' Table attributes, not these property names:
		 /// SyncTypes maps to SyncTypes and SyncStatus to SyncStatus.
		 /// </summary>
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
	}

}
