/*
 * Maps one row of the PublishedOnWebOrderInfo table onto an object whose setters each store the
 * value and then raise PropertyChanged with the property's name. ActivityRef is the key, and
 * because the database does not generate it, the caller must supply a unique value before insert.
 * Column attributes give names only, so SQL types follow Entity Framework conventions.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    /// <summary>
    /// There are no comments for PublishedOnWebOrderInfo in the schema.
    /// </summary>
    [Table("PublishedOnWebOrderInfo")]	
    public class PublishedOnWebOrderInfo : INotifyPropertyChanged
    {
    	/// <summary>
    	/// Raised once per property assignment, with the property name as a string.
    	/// </summary>
    	public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// A new instance has ActivityRef 0 and every other field null.
        /// </summary>
        private int _ActivityRef;
        private int? _MainResponsibleOnMobil;
        private short? _FinishedOrder;
        private DateTime? _FinishedOrderDate;
        private int? _OrderStatus;
        private int? _EmployeeTitle;

        /// <summary>
        /// Creates a new PublishedOnWebOrderInfo instance.
        /// </summary>
        public PublishedOnWebOrderInfo()
        {
        }
    
    	/// <summary>
    	/// The null check avoids invoking the event when nothing has subscribed.
    	/// </summary>
    	protected void OnPropertyChanged(string name)
    	{
    		if (PropertyChanged != null)
    		{
    			PropertyChanged(this, new PropertyChangedEventArgs(name));
    		}
    	}
    
        /// <summary>
        /// The key is also a non-nullable int, so an entity whose ActivityRef was never set is
        /// saved with key 0.
        /// </summary>
        [Column("ActivityRef")]        
    	[Key]
    	[DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int ActivityRef
        {
            get { return _ActivityRef; }
            set 
    		{ 
    			_ActivityRef = value;
    			OnPropertyChanged("ActivityRef");		
    		}
    	}
    
        [Column("MainResponsibleOnMobil")]        
        public virtual int? MainResponsibleOnMobil
        {
            get { return _MainResponsibleOnMobil; }
            set 
    		{ 
    			_MainResponsibleOnMobil = value;
    			OnPropertyChanged("MainResponsibleOnMobil");		
    		}
    	}
    
        /// <summary>
        /// A nullable short rather than a bool, so any value in the short range is accepted, not
        /// just two states.
        /// </summary>
        [Column("FinishedOrder")]        
        public virtual short? FinishedOrder
        {
            get { return _FinishedOrder; }
            set 
    		{ 
    			_FinishedOrder = value;
    			OnPropertyChanged("FinishedOrder");		
    		}
    	}
    
        /// <summary>
        /// Nothing here ties this date to FinishedOrder; each can be set or cleared on its own.
        /// </summary>
        [Column("FinishedOrderDate")]        
        public virtual DateTime? FinishedOrderDate
        {
            get { return _FinishedOrderDate; }
            set 
    		{ 
    			_FinishedOrderDate = value;
    			OnPropertyChanged("FinishedOrderDate");		
    		}
    	}
    
        [Column("OrderStatus")]        
        public virtual int? OrderStatus
        {
            get { return _OrderStatus; }
            set 
    		{ 
    			_OrderStatus = value;
    			OnPropertyChanged("OrderStatus");		
    		}
    	}
    
        [Column("EmployeeTitle")]        
        public virtual int? EmployeeTitle
        {
            get { return _EmployeeTitle; }
            set 
    		{ 
    			_EmployeeTitle = value;
    			OnPropertyChanged("EmployeeTitle");		
    		}
    	}

    }
}
