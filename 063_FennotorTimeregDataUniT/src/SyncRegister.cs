/*
 * Maps one row of the SyncRegisters table onto an object with a caller-assigned int key and a
 * name, and each setter raises PropertyChanged after storing its value.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    /// <summary>
    /// There are no comments for SyncRegisters in the schema.
    /// </summary>
    [Table("SyncRegisters")]	
    public class SyncRegister : INotifyPropertyChanged
    {
    	public event PropertyChangedEventHandler PropertyChanged;
    
        private int _ID;
        private string _Name;

        /// <summary>
        /// Creates a new SyncRegister instance.
        /// </summary>
        public SyncRegister()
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
        /// The key is not generated by the database, so each new row needs a unique ID set before
        /// insert.
        /// </summary>
        [Column("ID", TypeName="int")]        
    	[Key]
    	[DatabaseGenerated(DatabaseGeneratedOption.None)]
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
        /// The 255-character varchar limit describes the column only; the setter accepts longer
        /// strings unchanged.
        /// </summary>
        [MaxLength(255)]
        [Column("Name", TypeName="varchar")]        
        public virtual string Name
        {
            get { return _Name; }
            set 
    		{ 
    			_Name = value;
    			OnPropertyChanged("Name");		
    		}
    	}

    }
}
