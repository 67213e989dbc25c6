/*
 * Maps one row of the Payroll table onto an object whose properties each sit over a private
 * backing field. Each setter stores the new value and then calls OnPropertyChanged with the
 * property's own name, so subscribers are told about every assignment, even one that writes the
 * same value again. Entity Framework data annotations on the properties fix the table, the column
 * names, the SQL types and the key, and the virtual members can be overridden by
 * framework-generated proxy types. The class does no checking or calculation, so any rule about
 * these values lives in the code that reads or writes them.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    /// <summary>
    /// There are no comments for UniT.Payroll in the schema.
    /// </summary>
    [Table("Payroll")]	
    public class Payroll : INotifyPropertyChanged
    {
    	/// <summary>
    	/// Raised after each property assignment, with this instance as sender and the property
    	/// name as a plain string.
    	/// </summary>
    	public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Nullable types mirror columns that may be NULL, and _ID is the only non-nullable value
        /// type, so a new instance starts with ID 0 and every other field null.
        /// </summary>
        private int _ID;
        private string _SalaryType;
        private decimal? _Cost;
        private short? _Summer;
        private string _Type;
        private int? _ID2;
        private decimal? _StandardPrice;
        private string _Vareref;
        private int? _ActivitiesRef;
        private int? _sortNumber;
        private decimal? _MaxAmount;
        private int? _ActivityTypeRef;
        private DateTime? _FromTime;
        private DateTime? _ToTime;
        private int? _Monday;
        private int? _Tuesday;
        private int? _Wednesday;
        private int? _Thursday;
        private int? _Friday;
        private int? _Saturday;
        private int? _Sunday;
        private int? _Holiday50;
        private int? _Holiday100;
        private int? _Addition;
        private short? _LockTimeInterval;
        private short? _Container;
        private short? _Manual;
        private DateTime? _LastEdit;
        private decimal? _factor;

        /// <summary>
        /// Creates a new Payroll instance.
        /// </summary>
        public Payroll()
        {
        }
    
    	/// <summary>
    	/// Binding code compares the name string with property names, so a misspelt or wrongly
    	/// cased name would silently stop updates for that property.
    	/// </summary>
    	protected void OnPropertyChanged(string name)
    	{
    		// With no handler attached the event field is null, so this check skips the call
    		// instead of throwing NullReferenceException.
    		if (PropertyChanged != null)
    		{
    			PropertyChanged(this, new PropertyChangedEventArgs(name));
    		}
    	}
    
        /// <summary>
        /// The key is not generated by the database, so the caller must give each new row a unique
        /// ID before insert; two new entities left at the default 0 would collide on the same key.
        /// </summary>
        [Column("ID", TypeName="int")]        
    	[Key]
    	[DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int ID
        {
            get { return _ID; }
            set 
    		{ 
    			// The field is written before the notification in every setter, so a handler that
    			// reads the property already sees the new value.
    			_ID = value;
    			OnPropertyChanged("ID");		
    		}
    	}
    
        /// <summary>
        /// The 10-character limit and the varchar type describe the column to the model only; the
        /// setter does not shorten a longer string, which is kept in full until something validates
        /// or saves it.
        /// </summary>
        [MaxLength(10)]
        [Column("SalaryType", TypeName="varchar")]        
        public virtual string SalaryType
        {
            get { return _SalaryType; }
            set 
    		{ 
    			_SalaryType = value;
    			OnPropertyChanged("SalaryType");		
    		}
    	}
    
        /// <summary>
        /// The money type keeps four decimal places, so a value such as 12.34567 comes back as
        /// 12.3457 after a save and reload.
        /// </summary>
        [Column("Cost", TypeName="money")]        
        public virtual decimal? Cost
        {
            get { return _Cost; }
            set 
    		{ 
    			_Cost = value;
    			OnPropertyChanged("Cost");		
    		}
    	}
    
        /// <summary>
        /// smallint maps to short, which limits values to -32768 through 32767; a null writes NULL
        /// to the column.
        /// </summary>
        [Column("Summer", TypeName="smallint")]        
        public virtual short? Summer
        {
            get { return _Summer; }
            set 
    		{ 
    			_Summer = value;
    			OnPropertyChanged("Summer");		
    		}
    	}
    
        /// <summary>
        /// varchar is a non-Unicode column type, so characters outside the database code page may
        /// not survive a round trip, and the 255 limit is not enforced by the setter.
        /// </summary>
        [MaxLength(255)]
        [Column("Type", TypeName="varchar")]        
        public virtual string Type
        {
            get { return _Type; }
            set 
    		{ 
    			_Type = value;
    			OnPropertyChanged("Type");		
    		}
    	}
    
        [Column("ID2", TypeName="int")]        
        public virtual int? ID2
        {
            get { return _ID2; }
            set 
    		{ 
    			_ID2 = value;
    			OnPropertyChanged("ID2");		
    		}
    	}
    
        /// <summary>
        /// Same money mapping as Cost, with four decimal places stored.
        /// </summary>
        [Column("StandardPrice", TypeName="money")]        
        public virtual decimal? StandardPrice
        {
            get { return _StandardPrice; }
            set 
    		{ 
    			_StandardPrice = value;
    			OnPropertyChanged("StandardPrice");		
    		}
    	}
    
        [MaxLength(50)]
        [Column("Vareref", TypeName="varchar")]        
        public virtual string Vareref
        {
            get { return _Vareref; }
            set 
    		{ 
    			_Vareref = value;
    			OnPropertyChanged("Vareref");		
    		}
    	}
    
        [Column("ActivitiesRef", TypeName="int")]        
        public virtual int? ActivitiesRef
        {
            get { return _ActivitiesRef; }
            set 
    		{ 
    			_ActivitiesRef = value;
    			OnPropertyChanged("ActivitiesRef");		
    		}
    	}
    
        /// <summary>
        /// The property keeps the column's lowercase spelling, and the notification string uses the
        /// same casing so that it matches the property name.
        /// </summary>
        [Column("sortNumber", TypeName="int")]        
        public virtual int? sortNumber
        {
            get { return _sortNumber; }
            set 
    		{ 
    			_sortNumber = value;
    			OnPropertyChanged("sortNumber");		
    		}
    	}
    
        /// <summary>
        /// Another money column; nothing here compares it with Cost or StandardPrice.
        /// </summary>
        [Column("MaxAmount", TypeName="money")]        
        public virtual decimal? MaxAmount
        {
            get { return _MaxAmount; }
            set 
    		{ 
    			_MaxAmount = value;
    			OnPropertyChanged("MaxAmount");		
    		}
    	}
    
        [Column("ActivityTypeRef", TypeName="int")]        
        public virtual int? ActivityTypeRef
        {
            get { return _ActivityTypeRef; }
            set 
    		{ 
    			_ActivityTypeRef = value;
    			OnPropertyChanged("ActivityTypeRef");		
    		}
    	}
    
        /// <summary>
        /// smalldatetime stores whole minutes, so 10:15:29 is saved as 10:15 and 10:15:30 as 10:16;
        /// its range is much narrower than DateTime's, so DateTime.MinValue cannot be stored.
        /// </summary>
        [Column("FromTime", TypeName="smalldatetime")]        
        public virtual DateTime? FromTime
        {
            get { return _FromTime; }
            set 
    		{ 
    			_FromTime = value;
    			OnPropertyChanged("FromTime");		
    		}
    	}
    
        /// <summary>
        /// Same minute rounding as FromTime; the setter does not compare ToTime with FromTime, so
        /// any order is accepted.
        /// </summary>
        [Column("ToTime", TypeName="smalldatetime")]        
        public virtual DateTime? ToTime
        {
            get { return _ToTime; }
            set 
    		{ 
    			_ToTime = value;
    			OnPropertyChanged("ToTime");		
    		}
    	}
    
        /// <summary>
        /// The seven weekday properties are separate nullable int columns with no range check, and
        /// setting all seven raises seven separate notifications.
        /// </summary>
        [Column("Monday", TypeName="int")]        
        public virtual int? Monday
        {
            get { return _Monday; }
            set 
    		{ 
    			_Monday = value;
    			OnPropertyChanged("Monday");		
    		}
    	}
    
        [Column("Tuesday", TypeName="int")]        
        public virtual int? Tuesday
        {
            get { return _Tuesday; }
            set 
    		{ 
    			_Tuesday = value;
    			OnPropertyChanged("Tuesday");		
    		}
    	}
    
        [Column("Wednesday", TypeName="int")]        
        public virtual int? Wednesday
        {
            get { return _Wednesday; }
            set 
    		{ 
    			_Wednesday = value;
    			OnPropertyChanged("Wednesday");		
    		}
    	}
    
        [Column("Thursday", TypeName="int")]        
        public virtual int? Thursday
        {
            get { return _Thursday; }
            set 
    		{ 
    			_Thursday = value;
    			OnPropertyChanged("Thursday");		
    		}
    	}
    
        [Column("Friday", TypeName="int")]        
        public virtual int? Friday
        {
            get { return _Friday; }
            set 
    		{ 
    			_Friday = value;
    			OnPropertyChanged("Friday");		
    		}
    	}
    
        [Column("Saturday", TypeName="int")]        
        public virtual int? Saturday
        {
            get { return _Saturday; }
            set 
    		{ 
    			_Saturday = value;
    			OnPropertyChanged("Saturday");		
    		}
    	}
    
        [Column("Sunday", TypeName="int")]        
        public virtual int? Sunday
        {
            get { return _Sunday; }
            set 
    		{ 
    			_Sunday = value;
    			OnPropertyChanged("Sunday");		
    		}
    	}
    
        /// <summary>
        /// Holiday50 and Holiday100 are independent nullable ints; the class does not link one to
        /// the other.
        /// </summary>
        [Column("Holiday50", TypeName="int")]        
        public virtual int? Holiday50
        {
            get { return _Holiday50; }
            set 
    		{ 
    			_Holiday50 = value;
    			OnPropertyChanged("Holiday50");		
    		}
    	}
    
        [Column("Holiday100", TypeName="int")]        
        public virtual int? Holiday100
        {
            get { return _Holiday100; }
            set 
    		{ 
    			_Holiday100 = value;
    			OnPropertyChanged("Holiday100");		
    		}
    	}
    
        [Column("Addition", TypeName="int")]        
        public virtual int? Addition
        {
            get { return _Addition; }
            set 
    		{ 
    			_Addition = value;
    			OnPropertyChanged("Addition");		
    		}
    	}
    
        /// <summary>
        /// LockTimeInterval, Container and Manual share the smallint-to-short mapping, with the
        /// same -32768 to 32767 range.
        /// </summary>
        [Column("LockTimeInterval", TypeName="smallint")]        
        public virtual short? LockTimeInterval
        {
            get { return _LockTimeInterval; }
            set 
    		{ 
    			_LockTimeInterval = value;
    			OnPropertyChanged("LockTimeInterval");		
    		}
    	}
    
        [Column("Container", TypeName="smallint")]        
        public virtual short? Container
        {
            get { return _Container; }
            set 
    		{ 
    			_Container = value;
    			OnPropertyChanged("Container");		
    		}
    	}
    
        [Column("Manual", TypeName="smallint")]        
        public virtual short? Manual
        {
            get { return _Manual; }
            set 
    		{ 
    			_Manual = value;
    			OnPropertyChanged("Manual");		
    		}
    	}
    
        /// <summary>
        /// datetime keeps seconds, unlike the smalldatetime columns, but rounds fractions to steps
        /// of .000, .003 or .007 seconds; the class never sets this value itself, so it changes
        /// only when a caller assigns it.
        /// </summary>
        [Column("LastEdit", TypeName="datetime")]        
        public virtual DateTime? LastEdit
        {
            get { return _LastEdit; }
            set 
    		{ 
    			_LastEdit = value;
    			OnPropertyChanged("LastEdit");		
    		}
    	}
    
        /// <summary>
        /// The lowercase name is kept as both column and property name; the money type means a
        /// value such as 1.23456 is stored as 1.2346.
        /// </summary>
        [Column("factor", TypeName="money")]        
        public virtual decimal? factor
        {
            get { return _factor; }
            set 
    		{ 
    			_factor = value;
    			OnPropertyChanged("factor");		
    		}
    	}

    }
}
