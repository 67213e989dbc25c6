/*
 * Maps rows of the PayrollCost table, each holding optional references, a cost, a rate, two
 * optional flags and a last-changed time, plus a database-generated ID. Every setter stores the
 * value in its backing field and then raises PropertyChanged with the property name, without
 * checking whether the value changed. Nothing in the class computes Cost from rate or keeps
 * LastChanged current; both values are only stored.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Fennotor.Timereg.Data.UniT
{
   [Table("PayrollCost")]
   public partial class PayrollCost : System.ComponentModel.INotifyPropertyChanged
   {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    	/// <summary>
    	/// Checks for attached handlers first, because invoking the event with none attached would
    	/// throw NullReferenceException.
    	/// </summary>
    	protected void OnPropertyChanged(string name)
    	{
    		if ((this.PropertyChanged != null))
    		{
    			this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
    		}
    	}
    	#region Genereret kode fra databasen
    
        private Nullable<int> _PayrollRef;
    
    	[Column("PayrollRef")]
        public virtual Nullable<int> PayrollRef
        {
            get
            {
                return this._PayrollRef;
            }
            set
            {
                this._PayrollRef = value;
            	OnPropertyChanged("PayrollRef");
            }
        }
    
        private Nullable<int> _tl_EmployeeRef;
    
    	[Column("tl_EmployeeRef")]
        public virtual Nullable<int> tl_EmployeeRef
        {
            get
            {
                return this._tl_EmployeeRef;
            }
            set
            {
                this._tl_EmployeeRef = value;
            	OnPropertyChanged("tl_EmployeeRef");
            }
        }
    
        private Nullable<decimal> _Cost;
    
    	[Column("Cost")]
        public virtual Nullable<decimal> Cost
        {
            get
            {
                return this._Cost;
            }
            set
            {
                this._Cost = value;
            	OnPropertyChanged("Cost");
            }
        }
    
        private Nullable<decimal> _rate;
    
    	/// <summary>
    	/// Column and property keep the lowercase name rate. The string passed to OnPropertyChanged
    	/// must match the property name exactly for bindings to react.
    	/// </summary>
    	[Column("rate")]
        public virtual Nullable<decimal> rate
        {
            get
            {
                return this._rate;
            }
            set
            {
                this._rate = value;
            	OnPropertyChanged("rate");
            }
        }
    
        /// <summary>
        /// dontUpdate and dontPayroll are nullable, so each has three states. Readers must decide
        /// how null is treated, since this class gives it no meaning.
        /// </summary>
        private Nullable<bool> _dontUpdate;
    
    	[Column("dontUpdate")]
        public virtual Nullable<bool> dontUpdate
        {
            get
            {
                return this._dontUpdate;
            }
            set
            {
                this._dontUpdate = value;
            	OnPropertyChanged("dontUpdate");
            }
        }
    
        /// <summary>
        /// LastChanged is not set by this class when other properties change, so callers must
        /// assign it.
        /// </summary>
        private Nullable<System.DateTime> _LastChanged;
    
    	[Column("LastChanged")]
        public virtual Nullable<System.DateTime> LastChanged
        {
            get
            {
                return this._LastChanged;
            }
            set
            {
                this._LastChanged = value;
            	OnPropertyChanged("LastChanged");
            }
        }
    
        private Nullable<bool> _dontPayroll;
    
    	[Column("dontPayroll")]
        public virtual Nullable<bool> dontPayroll
        {
            get
            {
                return this._dontPayroll;
            }
            set
            {
                this._dontPayroll = value;
            	OnPropertyChanged("dontPayroll");
            }
        }
    
        private int _ID;
    
    	/// <summary>
    	/// ID is assigned by the database on insert, so values set before saving are not stored.
    	/// </summary>
    	[Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("ID")]
        public virtual int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            	OnPropertyChanged("ID");
            }
        }
    	#endregion Genereret kode fra databasen
   }
}
