/*
 * Maps one row of Import_Duty, which carries the same kind of duty data as Duty plus import
 * bookkeeping. The duty data covers touch-in and touch-out times, Ended and Approved values, and
 * activity references. The bookkeeping is an agent reference, an external ID and a DutyRef. Unlike
 * Duty, its ID key is an identity column filled by the database. It also exposes a collection of
 * Import_TransMain rows linked back to it. Every setter stores its value in a private field and
 * then raises PropertyChanged with the property's name.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("Import_Duty")]
    public class Import_Duty : INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// ImportAgentRef and ImportExternalID are nullable, and no key or uniqueness rule is
        /// declared on them. The same pair can therefore appear on several rows.
        /// </summary>
        [Column("ImportAgentRef")]
        public virtual Nullable<int> ImportAgentRef
        {
            get
            {
                return _ImportAgentRef;
            }
            set
            {
                _ImportAgentRef = value;
                OnPropertyChanged("ImportAgentRef");
            }
        }
        private Nullable<int> _ImportAgentRef;
    
        [Column("ImportExternalID")]
        public virtual Nullable<int> ImportExternalID
        {
            get
            {
                return _ImportExternalID;
            }
            set
            {
                _ImportExternalID = value;
                OnPropertyChanged("ImportExternalID");
            }
        }
        private Nullable<int> _ImportExternalID;
    
        /// <summary>
        /// Called EmployeeRef here, where Duty calls the corresponding column EmployeeNumber. Both
        /// are nullable integers.
        /// </summary>
        [Column("EmployeeRef")]
        public virtual Nullable<int> EmployeeRef
        {
            get
            {
                return _EmployeeRef;
            }
            set
            {
                _EmployeeRef = value;
                OnPropertyChanged("EmployeeRef");
            }
        }
        private Nullable<int> _EmployeeRef;
    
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
    
        /// <summary>
        /// Called ActivityRef here, where Duty uses ActivityID for the corresponding column.
        /// </summary>
        [Column("ActivityRef")]
        public virtual Nullable<int> ActivityRef
        {
            get
            {
                return _ActivityRef;
            }
            set
            {
                _ActivityRef = value;
                OnPropertyChanged("ActivityRef");
            }
        }
        private Nullable<int> _ActivityRef;
    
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
    
        /// <summary>
        /// DutyRef is a plain nullable integer with no navigation property or ForeignKey attribute.
        /// Nothing in this class ties it to a Duty row or checks that one exists.
        /// </summary>
        [Column("DutyRef")]
        public virtual Nullable<int> DutyRef
        {
            get
            {
                return _DutyRef;
            }
            set
            {
                _DutyRef = value;
                OnPropertyChanged("DutyRef");
            }
        }
        private Nullable<int> _DutyRef;
    
        /// <summary>
        /// Identity generation means the database assigns ID when the row is inserted, so the
        /// caller does not choose it, unlike Duty.ID.
        /// </summary>
        [Column("ID")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
                OnPropertyChanged("ID");
            }
        }
        private int _ID;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// On a collection, ForeignKey names the key property on the Import_TransMain side,
        /// Import_DutyRef, which points at this row's ID. The field starts as null and nothing in
        /// this class creates the collection, so a plain new Import_Duty returns null here until
        /// one is assigned.
        /// </summary>
        [ForeignKey("Import_DutyRef")]
        public virtual ICollection<Import_TransMain> Import_TransMain
        {
            get
            {
                return _Import_TransMain;
            }
            set
            {
                _Import_TransMain = value;
                // Replacing the whole collection raises PropertyChanged. Adding or removing items
                // inside it does not go through this setter, so it raises nothing.
                OnPropertyChanged("Import_TransMain");
            }
        }
        private ICollection<Import_TransMain> _Import_TransMain;

        #endregion

        #region PropertyChanged (INotifyPropertyChanged)
    
        public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Skips raising when no handler is subscribed.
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
