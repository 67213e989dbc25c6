/*
 * Maps one row of the SyncRegisterStatus table onto an object with a database-generated key, a
 * nullable reference number and a nullable timestamp. Each setter stores its value and then raises
 * PropertyChanged with the property's name.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    /// <summary>
    /// There are no comments for SyncRegisterStatus in the schema.
    /// </summary>
    [Table("SyncRegisterStatus")]	
    public class SyncRegisterStatus : INotifyPropertyChanged
    {
    	public event PropertyChangedEventHandler PropertyChanged;
    
        private int _ID;
        private int? _SyncRegisterSettingsRef;
        private DateTime? _LastCompleted;

        /// <summary>
        /// Creates a new SyncRegisterStatus instance.
        /// </summary>
        public SyncRegisterStatus()
        {
        }
    
    	/// <summary>
    	/// Skips the call when no handler is attached.
    	/// </summary>
    	protected void OnPropertyChanged(string name)
    	{
    		if (PropertyChanged != null)
    		{
    			PropertyChanged(this, new PropertyChangedEventArgs(name));
    		}
    	}
    
        /// <summary>
        /// Identity generation means the database assigns the key on insert, so a new instance
        /// keeps ID 0 until it is saved.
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
    
        /// <summary>
        /// A plain nullable int; no navigation property or foreign-key attribute links it to a
        /// SyncRegisterSetting.
        /// </summary>
        [Column("SyncRegisterSettingsRef", TypeName="int")]        
        public virtual int? SyncRegisterSettingsRef
        {
            get { return _SyncRegisterSettingsRef; }
            set 
    		{ 
    			_SyncRegisterSettingsRef = value;
    			OnPropertyChanged("SyncRegisterSettingsRef");		
    		}
    	}
    
        /// <summary>
        /// datetime keeps seconds with fractions rounded to steps of .000, .003 or .007 seconds; it
        /// stays null until a caller assigns it.
        /// </summary>
        [Column("LastCompleted", TypeName="datetime")]        
        public virtual DateTime? LastCompleted
        {
            get { return _LastCompleted; }
            set 
    		{ 
    			_LastCompleted = value;
    			OnPropertyChanged("LastCompleted");		
    		}
    	}

    }
}
