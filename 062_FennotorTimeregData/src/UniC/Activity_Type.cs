/*
 * Maps the Activity_Types table to an object that reports its own changes; the table name is
 * plural while the class name is singular. Each column names an explicit SQL type. Apart from ID
 * and Description, every column is a nullable int, except notfdv, which is a nullable smallint.
 * The code gives these columns no meaning or range, so null, 0 and any other value pass through
 * unchanged. Each setter stores the value and then raises PropertyChanged with the property name.
 */
namespace Fennotor.Timereg.Data.UniC
{
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("Activity_Types")]
    public partial class Activity_Type : INotifyPropertyChanged
    {
        private int _ID;
        private string _Description;
        private int? _task;
        private int? _isVacation;
        private int? _isMeeting;
        private int? _isSicknessAbsence;
        private int? _laas;
        private int? _web;
        private int? _brann;
        private short? _notfdv;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each setter calls this after writing its field; it does nothing when no handler is
        /// attached.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// The database does not generate this key, so each new type needs an ID, chosen by the
        /// caller, that no other row uses.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("ID", TypeName="int")]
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

        /// <summary>
        /// TypeName varchar requests a non-Unicode column, unlike the Activity strings, which name
        /// no SQL type; MaxLength(200) bounds the length.
        /// </summary>
        [MaxLength(200)]
        [Column("Description", TypeName="varchar")]
        public virtual string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// The columns from task to brann are typed int? rather than bool, so their values are read
        /// and written as integers.
        /// </summary>
        [Column("task", TypeName="int")]
        public virtual int? task
        {
            get
            {
                return _task;
            }
            set
            {
                _task = value;
                OnPropertyChanged("task");
            }
        }

        [Column("isVacation", TypeName="int")]
        public virtual int? isVacation
        {
            get
            {
                return _isVacation;
            }
            set
            {
                _isVacation = value;
                OnPropertyChanged("isVacation");
            }
        }

        [Column("isMeeting", TypeName="int")]
        public virtual int? isMeeting
        {
            get
            {
                return _isMeeting;
            }
            set
            {
                _isMeeting = value;
                OnPropertyChanged("isMeeting");
            }
        }

        [Column("isSicknessAbsence", TypeName="int")]
        public virtual int? isSicknessAbsence
        {
            get
            {
                return _isSicknessAbsence;
            }
            set
            {
                _isSicknessAbsence = value;
                OnPropertyChanged("isSicknessAbsence");
            }
        }

        [Column("laas", TypeName="int")]
        public virtual int? laas
        {
            get
            {
                return _laas;
            }
            set
            {
                _laas = value;
                OnPropertyChanged("laas");
            }
        }

        [Column("web", TypeName="int")]
        public virtual int? web
        {
            get
            {
                return _web;
            }
            set
            {
                _web = value;
                OnPropertyChanged("web");
            }
        }

        [Column("brann", TypeName="int")]
        public virtual int? brann
        {
            get
            {
                return _brann;
            }
            set
            {
                _brann = value;
                OnPropertyChanged("brann");
            }
        }

        /// <summary>
        /// smallint matches short?, with a range of -32768 to 32767; this is the only column here
        /// not typed as int.
        /// </summary>
        [Column("notfdv", TypeName="smallint")]
        public virtual short? notfdv
        {
            get
            {
                return _notfdv;
            }
            set
            {
                _notfdv = value;
                OnPropertyChanged("notfdv");
            }
        }
    }
}
