/*
 * Maps one row of the SyncRegisterSettings table onto an object whose setters each store the value
 * and then raise PropertyChanged with the property's name. The key is generated by the database on
 * insert. SyncSettingsRef and RegisterRef are plain nullable ints; no navigation property or
 * foreign-key attribute here ties them to other rows. Enabled is a nullable smallint rather than a
 * bool, so more than two states can be stored.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    /// <summary>
    /// There are no comments for SyncRegisterSettings in the schema.
    /// </summary>
    [Table("SyncRegisterSettings")]	
    public class SyncRegisterSetting : INotifyPropertyChanged
    {
    	/// <summary>
    	/// Raised after each assignment, even when the value does not change.
    	/// </summary>
    	public event PropertyChangedEventHandler PropertyChanged;
    
        private int _ID;
        private int? _SyncSettingsRef;
        private int? _RegisterRef;
        private short? _Enabled;
        private DateTime? _RegDate;
        private DateTime? _LastEdit;

        /// <summary>
        /// Creates a new SyncRegisterSetting instance.
        /// </summary>
        public SyncRegisterSetting()
        {
        }
    
    	/// <summary>
    	/// The null check avoids invoking the event when no handler is attached.
    	/// </summary>
    	protected void OnPropertyChanged(string name)
    	{
    		if (PropertyChanged != null)
    		{
    			PropertyChanged(this, new PropertyChangedEventArgs(name));
    		}
    	}
    
        /// <summary>
        /// The database assigns this key on insert and Entity Framework writes it back after
        /// saving, so a value set before insert is not used as the key.
        /// </summary>
        [Column("ID", TypeName="int")]        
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
    
        [Column("SyncSettingsRef", TypeName="int")]        
        public virtual int? SyncSettingsRef
        {
            get { return _SyncSettingsRef; }
            set 
    		{ 
    			_SyncSettingsRef = value;
    			OnPropertyChanged("SyncSettingsRef");		
    		}
    	}
    
        [Column("RegisterRef", TypeName="int")]        
        public virtual int? RegisterRef
        {
            get { return _RegisterRef; }
            set 
    		{ 
    			_RegisterRef = value;
    			OnPropertyChanged("RegisterRef");		
    		}
    	}
    
        /// <summary>
        /// Any short value or null is accepted; the class does not reduce it to on or off.
        /// </summary>
        [Column("Enabled", TypeName="smallint")]        
        public virtual short? Enabled
        {
            get { return _Enabled; }
            set 
    		{ 
    			_Enabled = value;
    			OnPropertyChanged("Enabled");		
    		}
    	}
    
        /// <summary>
        /// datetime keeps seconds, with fractions rounded to steps of .000, .003 or .007 seconds.
        /// </summary>
        [Column("RegDate", TypeName="datetime")]        
        public virtual DateTime? RegDate
        {
            get { return _RegDate; }
            set 
    		{ 
    			_RegDate = value;
    			OnPropertyChanged("RegDate");		
    		}
    	}
    
        /// <summary>
        /// The class never sets this timestamp itself, so it changes only when a caller assigns it.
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

    }
}
