/*
 * Maps rows of the Import_TransPayroll table to objects that report every property assignment
 * through PropertyChanged. Each mapped property is backed by a private field. Its setter stores
 * the value first and then raises the event with the property's name, so a handler that reads the
 * property sees the new value. Setters do not compare old and new values, so assigning an
 * unchanged value still raises the event. Import_TransMainRef carries the foreign key value, and
 * Import_TransMain is the related object joined to it through the ForeignKey attribute.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fennotor.Timereg.Data.UniT
{
    [Table("Import_TransPayroll")]
    public partial class Import_TransPayroll : System.ComponentModel.INotifyPropertyChanged
    {
        
    	public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    	/// <summary>
    	/// Raises PropertyChanged only when at least one handler is attached. With none, the event
    	/// field is null and invoking it directly would throw NullReferenceException.
    	/// </summary>
    	protected void OnPropertyChanged(string name)
    	{
    		if ((this.PropertyChanged != null))
    		{
    			this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
    		}
    	}
    	#region Genereret kode fra databasen
    
        private Nullable<int> _TransPayrollRef;
    
    	[Column("TransPayrollRef")]
        public virtual Nullable<int> TransPayrollRef
        {
            get
            {
                return this._TransPayrollRef;
            }
            set
            {
                this._TransPayrollRef = value;
            	OnPropertyChanged("TransPayrollRef");
            }
        }
    
        private Nullable<int> _GridColRef;
    
    	[Column("GridColRef")]
        public virtual Nullable<int> GridColRef
        {
            get
            {
                return this._GridColRef;
            }
            set
            {
                this._GridColRef = value;
            	OnPropertyChanged("GridColRef");
            }
        }
    
        /// <summary>
        /// Amount is stored as double, while Rate and Cost use decimal, so Amount is subject to
        /// binary floating-point rounding and converting between them needs an explicit cast.
        /// </summary>
        private Nullable<double> _Amount;
    
    	[Column("Amount")]
        public virtual Nullable<double> Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                this._Amount = value;
            	OnPropertyChanged("Amount");
            }
        }
    
        private Nullable<decimal> _Rate;
    
    	[Column("Rate")]
        public virtual Nullable<decimal> Rate
        {
            get
            {
                return this._Rate;
            }
            set
            {
                this._Rate = value;
            	OnPropertyChanged("Rate");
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
    
        private Nullable<int> _Import_TransMainRef;
    
    	[Column("Import_TransMainRef")]
        public virtual Nullable<int> Import_TransMainRef
        {
            get
            {
                return this._Import_TransMainRef;
            }
            set
            {
                this._Import_TransMainRef = value;
            	OnPropertyChanged("Import_TransMainRef");
            }
        }
    
        /// <summary>
        /// The Identity option makes the database assign ID on insert, so a value set before saving
        /// is not what gets stored.
        /// </summary>
        private int _ID;
    
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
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
    
    	/// <summary>
    	/// A null Import_TransMainRef means the row has no related Import_TransMain. Setting one of
    	/// the pair does not update the other within this class.
    	/// </summary>
    	[ForeignKey("Import_TransMainRef")]
        public virtual Import_TransMain Import_TransMain
        {
            get
            {
                return this._Import_TransMain;
            }
            set
            {
                this._Import_TransMain = value;
            	OnPropertyChanged("Import_TransMain");
            }
        }
        private Import_TransMain _Import_TransMain;
    	#endregion Genereret kode fra databasen
    
    
    
    }
}
