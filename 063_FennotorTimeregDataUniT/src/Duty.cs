/*
 * Maps one row of the Duty table to an object that announces every property change through
 * INotifyPropertyChanged. Each mapped property keeps its value in a private backing field. After
 * the field is written, the setter calls OnPropertyChanged with the property's own name, so an
 * observer that reads the property on the event sees the new value. No setter checks or converts
 * its value, so nulls and any range pass straight through to the columns.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("Duty")]
    public class Duty : INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// DatabaseGeneratedOption.None means the database does not produce this key. The caller
        /// must set a unique ID before the row is inserted, and two new Duty objects left at the
        /// default 0 would share a key.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("ID")]
        [Key]
        public virtual int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
                // The event is raised on every assignment, including one that writes the same
                // value back, so listeners can see repeated notifications.
                OnPropertyChanged("ID");
            }
        }
        private int _ID;
    
        [Column("EmployeeNumber")]
        public virtual Nullable<int> EmployeeNumber
        {
            get
            {
                return _EmployeeNumber;
            }
            set
            {
                _EmployeeNumber = value;
                OnPropertyChanged("EmployeeNumber");
            }
        }
        private Nullable<int> _EmployeeNumber;
    
        /// <summary>
        /// RegTouchIn and RegTouchOut are both nullable and unchecked. An out time earlier than the
        /// in time, or one set without the other, is stored as given.
        /// </summary>
        [Column("RegTouchIn")]
        public virtual Nullable<System.DateTime> RegTouchIn
        {
            get
            {
                return _RegTouchIn;
            }
            set
            {
                _RegTouchIn = value;
                OnPropertyChanged("RegTouchIn");
            }
        }
        private Nullable<System.DateTime> _RegTouchIn;
    
        [Column("RegTouchOut")]
        public virtual Nullable<System.DateTime> RegTouchOut
        {
            get
            {
                return _RegTouchOut;
            }
            set
            {
                _RegTouchOut = value;
                OnPropertyChanged("RegTouchOut");
            }
        }
        private Nullable<System.DateTime> _RegTouchOut;
    
        [Column("Ended")]
        public virtual Nullable<int> Ended
        {
            get
            {
                return _Ended;
            }
            set
            {
                _Ended = value;
                OnPropertyChanged("Ended");
            }
        }
        private Nullable<int> _Ended;
    
        [Column("Approved")]
        public virtual Nullable<int> Approved
        {
            get
            {
                return _Approved;
            }
            set
            {
                _Approved = value;
                OnPropertyChanged("Approved");
            }
        }
        private Nullable<int> _Approved;
    
        [Column("ActivityID")]
        public virtual Nullable<int> ActivityID
        {
            get
            {
                return _ActivityID;
            }
            set
            {
                _ActivityID = value;
                OnPropertyChanged("ActivityID");
            }
        }
        private Nullable<int> _ActivityID;
    
        [Column("ActivityTypeRef")]
        public virtual Nullable<int> ActivityTypeRef
        {
            get
            {
                return _ActivityTypeRef;
            }
            set
            {
                _ActivityTypeRef = value;
                OnPropertyChanged("ActivityTypeRef");
            }
        }
        private Nullable<int> _ActivityTypeRef;

        #endregion

        #region PropertyChanged (INotifyPropertyChanged)
    
        public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Every setter calls this after writing its field. The null test skips raising when no
        /// handler is subscribed, since invoking the empty event would throw a
        /// NullReferenceException.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
