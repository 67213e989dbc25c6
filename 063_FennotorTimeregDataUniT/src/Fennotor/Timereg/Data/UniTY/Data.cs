/*
 * Maps rows of the TransPayroll table to an Entity Framework entity and exposes it, with TransMain
 * and TransInvoice sets, through a context built from a connection name or string or from an
 * existing DbConnection. Each property setter stores its value and then calls OnPropertyChanged
 * with the property's name, so bound listeners hear of every assignment. The TransMain navigation
 * is tied to the nullable TransMainRef column by its foreign key attribute. Because the members
 * are virtual, Entity Framework can substitute proxy subclasses.
 */
using Fennotor.Common.Utils.Data;
using System;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Linq.Expressions;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.SqlClient;
using System.Data.Common;

namespace Fennotor.Timereg.Data.UniTY
{
	[Table("TransPayroll")]
	public class TransPayroll : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged for the given property name only when at least one handler is
		/// attached; with none attached it does nothing.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null) {
				PropertyChanged (this, new PropertyChangedEventArgs (name));
			}
		}
		private System.Nullable<double> _Amount;

		[Column ("Amount")]
		public virtual System.Nullable<double> Amount {
			get {
				return _Amount;
			}
			// There is no equality check, so assigning the value Amount already holds still raises
			// PropertyChanged; every setter in this class works the same way.
			set {
				_Amount = value;
				OnPropertyChanged ("Amount");
			}
		}
		private System.Nullable<int> _GridColRef;

		[Column ("GridColRef")]
		public virtual System.Nullable<int> GridColRef {
			get {
				return _GridColRef;
			}
			set {
				_GridColRef = value;
				OnPropertyChanged ("GridColRef");
			}
		}
		private int _ID;

		/// <summary>
		/// With DatabaseGeneratedOption.None, the database supplies no key, so the caller must
		/// assign ID before the entity is inserted.
		/// </summary>
		[Column ("ID")]
		[Key]
		[DatabaseGenerated( DatabaseGeneratedOption.None )]
		public virtual int ID {
			get {
				return _ID;
			}
			set {
				_ID = value;
				OnPropertyChanged ("ID");
			}
		}
		private string _PayrollName;

		/// <summary>
		/// Entity Framework validation rejects a PayrollName longer than 50 characters when changes
		/// are saved.
		/// </summary>
		[Column ("PayrollName")]
		[MaxLength(50)]
		public virtual string PayrollName {
			get {
				return _PayrollName;
			}
			set {
				_PayrollName = value;
				OnPropertyChanged ("PayrollName");
			}
		}
		private System.Nullable<decimal> _PayrollPrice;

		[Column ("PayrollPrice")]
		public virtual System.Nullable<decimal> PayrollPrice {
			get {
				return _PayrollPrice;
			}
			set {
				_PayrollPrice = value;
				OnPropertyChanged ("PayrollPrice");
			}
		}
		private string _PayrollRef;

		[Column ("PayrollRef")]
		[MaxLength(20)]
		public virtual string PayrollRef {
			get {
				return _PayrollRef;
			}
			set {
				_PayrollRef = value;
				OnPropertyChanged ("PayrollRef");
			}
		}
		private System.Nullable<int> _TransMainRef;

		/// <summary>
		/// A null here leaves the row without a linked TransMain.
		/// </summary>
		[Column ("TransMainRef")]
		public virtual System.Nullable<int> TransMainRef {
			get {
				return _TransMainRef;
			}
			set {
				_TransMainRef = value;
				OnPropertyChanged ("TransMainRef");
			}
		}
		private string _Remarks;

		[Column ("Remarks")]
		[MaxLength(255)]
		public virtual string Remarks {
			get {
				return _Remarks;
			}
			set {
				_Remarks = value;
				OnPropertyChanged ("Remarks");
			}
		}
		private System.Nullable<decimal> _Cost;

		[Column ("Cost")]
		public virtual System.Nullable<decimal> Cost {
			get {
				return _Cost;
			}
			set {
				_Cost = value;
				OnPropertyChanged ("Cost");
			}
		}
		private System.Nullable<int> _GroupPayrollRef;

		[Column ("GroupPayrollRef")]
		public virtual System.Nullable<int> GroupPayrollRef {
			get {
				return _GroupPayrollRef;
			}
			set {
				_GroupPayrollRef = value;
				OnPropertyChanged ("GroupPayrollRef");
			}
		}
		private System.Nullable<decimal> _Sats;

		[Column ("Sats")]
		public virtual System.Nullable<decimal> Sats {
			get {
				return _Sats;
			}
			set {
				_Sats = value;
				OnPropertyChanged ("Sats");
			}
		}
		private System.Nullable<int> _LN_LineID;

		[Column ("LN_LineID")]
		public virtual System.Nullable<int> LN_LineID {
			get {
				return _LN_LineID;
			}
			set {
				_LN_LineID = value;
				OnPropertyChanged ("LN_LineID");
			}
		}
		private TransMain _TransMain;

		/// <summary>
		/// The attribute names TransMainRef as the key column, so this navigation and that property
		/// describe the same link.
		/// </summary>
		[ForeignKey ("TransMainRef")]
		public virtual TransMain TransMain {
			get {
				return _TransMain;
			}
			set {
				_TransMain = value;
				OnPropertyChanged ("TransMain");
			}
		}
	}

	public class UniTYDbContext : SmartDbContext
	{
		public DbSet<TransMain> TransMain { get; set; }

		public DbSet<TransInvoice> TransInvoice { get; set; }

		public DbSet<TransPayroll> TransPayroll { get; set; }

		/// <summary>
		/// Both constructors pass their argument unchanged to the base context.
		/// </summary>
		public UniTYDbContext( string nameOrConnectionString ) : base( nameOrConnectionString ) { }
		public UniTYDbContext( DbConnection dbConnection ) : base( dbConnection ) { }
	}
}
