/*
 * Maps one row of Import_Messages. The row holds a payload in Data along with a type reference, a
 * status, and creation and import times. Two unmapped properties report the outcome of processing
 * the message. ID is an identity value assigned by the database. Every setter, mapped or not,
 * stores the value and raises PropertyChanged with the property's name.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("Import_Messages")]
    public class Import_Message : INotifyPropertyChanged
    {
        #region Primitive Properties
    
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
    
        [Column("TypeRef")]
        public virtual Nullable<int> TypeRef
        {
            get
            {
                return _TypeRef;
            }
            set
            {
                _TypeRef = value;
                OnPropertyChanged("TypeRef");
            }
        }
        private Nullable<int> _TypeRef;
    
        /// <summary>
        /// MaxLength on Data gives the size limit used for validation and column mapping. The
        /// payload is kept as a single string, and the setter does not check its length.
        /// </summary>
        [Column("Data")]
        [MaxLength(1073741823)]
        public virtual string Data
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
                OnPropertyChanged("Data");
            }
        }
        private string _Data;
    
        /// <summary>
        /// Status is a nullable short, so it holds null or a value from -32768 to 32767. What each
        /// value means is not defined in this class.
        /// </summary>
        [Column("Status")]
        public virtual Nullable<short> Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
                OnPropertyChanged("Status");
            }
        }
        private Nullable<short> _Status;
    
        [Column("DateCreated")]
        public virtual Nullable<System.DateTime> DateCreated
        {
            get
            {
                return _DateCreated;
            }
            set
            {
                _DateCreated = value;
                OnPropertyChanged("DateCreated");
            }
        }
        private Nullable<System.DateTime> _DateCreated;
    
        [Column("DateImported")]
        public virtual Nullable<System.DateTime> DateImported
        {
            get
            {
                return _DateImported;
            }
            set
            {
                _DateImported = value;
                OnPropertyChanged("DateImported");
            }
        }
        private Nullable<System.DateTime> _DateImported;
    
        /// <summary>
        /// NotMapped keeps ImportStatusMessage and ImportException out of the table. They live only
        /// on this object, are never saved, and read null on any instance freshly loaded from the
        /// database.
        /// </summary>
        [NotMapped()]
        public virtual string ImportStatusMessage
        {
            get
            {
                return _ImportStatusMessage;
            }
            set
            {
                _ImportStatusMessage = value;
                OnPropertyChanged("ImportStatusMessage");
            }
        }
        private string _ImportStatusMessage;
    
        /// <summary>
        /// Holds the exception object as given. Because the property is not mapped, no attempt is
        /// made to store it in a column.
        /// </summary>
        [NotMapped()]
        public virtual System.Exception ImportException
        {
            get
            {
                return _ImportException;
            }
            set
            {
                _ImportException = value;
                OnPropertyChanged("ImportException");
            }
        }
        private System.Exception _ImportException;

        #endregion

        #region PropertyChanged (INotifyPropertyChanged)
    
        public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Raises only when a handler exists, so unmapped properties can be set freely on objects
        /// nobody observes.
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
