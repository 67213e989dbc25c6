/*
 * Maps one row of the PayrollCost table onto an object whose setters each store the value and then
 * raise PropertyChanged with the property's name. The Column attributes give names only, so Entity
 * Framework picks each SQL type by its conventions for the CLR type. The key is generated by the
 * database, so new rows are inserted without an ID chosen by the caller.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    /// <summary>
    /// There are no comments for PayrollCost in the schema.
    /// </summary>
    [Table("PayrollCost")]	
    public class PayrollCost : INotifyPropertyChanged
    {
    	/// <summary>
    	/// Raised after every setter runs, even when the new value equals the old one.
    	/// </summary>
    	public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// _ID is the only non-nullable field here; every other field starts as null on a new
        /// instance.
        /// </summary>
        private int? _PayrollRef;
        private int? _tl_EmployeeRef;
        private decimal? _Cost;
        private decimal? _rate;
        /// <summary>
        /// These nullable bools have three states, so a NULL column reads back as null rather than
        /// false.
        /// </summary>
        private bool? _dontUpdate;
        private DateTime? _LastChanged;
        private bool? _dontPayroll;
        private int _ID;

        /// <summary>
        /// Creates a new PayrollCost instance.
        /// </summary>
        public PayrollCost()
        {
        }
    
    	/// <summary>
    	/// Skips the call when no handler is attached, which would otherwise throw.
    	/// </summary>
    	protected void OnPropertyChanged(string name)
    	{
    		if (PropertyChanged != null)
    		{
    			PropertyChanged(this, new PropertyChangedEventArgs(name));
    		}
    	}
    
        [Column("PayrollRef")]        
        public virtual int? PayrollRef
        {
            get { return _PayrollRef; }
            set 
    		{ 
    			_PayrollRef = value;
    			OnPropertyChanged("PayrollRef");		
    		}
    	}
    
        [Column("tl_EmployeeRef")]        
        public virtual int? tl_EmployeeRef
        {
            get { return _tl_EmployeeRef; }
            set 
    		{ 
    			_tl_EmployeeRef = value;
    			OnPropertyChanged("tl_EmployeeRef");		
    		}
    	}
    
        [Column("Cost")]        
        public virtual decimal? Cost
        {
            get { return _Cost; }
            set 
    		{ 
    			_Cost = value;
    			OnPropertyChanged("Cost");		
    		}
    	}
    
        [Column("rate")]        
        public virtual decimal? rate
        {
            get { return _rate; }
            set 
    		{ 
    			_rate = value;
    			OnPropertyChanged("rate");		
    		}
    	}
    
        [Column("dontUpdate")]        
        public virtual bool? dontUpdate
        {
            get { return _dontUpdate; }
            set 
    		{ 
    			_dontUpdate = value;
    			OnPropertyChanged("dontUpdate");		
    		}
    	}
    
        [Column("LastChanged")]        
        public virtual DateTime? LastChanged
        {
            get { return _LastChanged; }
            set 
    		{ 
    			_LastChanged = value;
    			OnPropertyChanged("LastChanged");		
    		}
    	}
    
        [Column("dontPayroll")]        
        public virtual bool? dontPayroll
        {
            get { return _dontPayroll; }
            set 
    		{ 
    			_dontPayroll = value;
    			OnPropertyChanged("dontPayroll");		
    		}
    	}
    
        /// <summary>
        /// With Identity generation the database assigns the key on insert and Entity Framework
        /// writes it back after the save, so a value set here before insert is not used as the key.
        /// </summary>
        [Column("ID")]        
    	[Key]
    	[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int ID
        {
            get { return _ID; }
            set 
    		{ 
    			_ID = value;
    			OnPropertyChanged("ID");		
    		}
    	}

    }
}
