/*
 * Maps one row of the Activity_Link table to an object that reports its own changes. The row
 * refers to an Activity through FK_Activity and also carries other integer, date and text columns.
 * FK_Activity holds the Activity's ID as a nullable integer, and the Activity property is the
 * matching navigation object. The two are stored separately, so setting one does not change the
 * other. Each setter stores its value and then raises PropertyChanged with the property name.
 */
namespace Fennotor.Timereg.Data.UniC
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("Activity_Link")]
    public partial class Activity_Link : INotifyPropertyChanged
    {
        /// <summary>
        /// Primary key supplied by the caller; DatabaseGenerated None means no value comes from the
        /// database on insert.
        /// </summary>
        private int _ID;
        private int? _FK_ID;
        /// <summary>
        /// Nullable, so a link row can exist with no Activity; the navigation below resolves only
        /// when this value equals the ID of some Activity.
        /// </summary>
        private int? _FK_Activity;
        private int? _FK_Table;
        private Nullable<global::System.DateTime> _AlarmDate;
        private int? _Warned;
        private int? _Exported;
        private string _OutlookID;
        private int? _dimtype;
        private int? _dimtall;
        private Activity _Activity;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this after storing its field, so listeners read the new value; with
        /// no subscribers, the null check makes the call a no-op.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("ID")]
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

        [Column("FK_ID")]
        public virtual int? FK_ID
        {
            get
            {
                return _FK_ID;
            }
            set
            {
                _FK_ID = value;
                OnPropertyChanged("FK_ID");
            }
        }

        [Column("FK_Activity")]
        public virtual int? FK_Activity
        {
            get
            {
                return _FK_Activity;
            }
            set
            {
                _FK_Activity = value;
                OnPropertyChanged("FK_Activity");
            }
        }

        [Column("FK_Table")]
        public virtual int? FK_Table
        {
            get
            {
                return _FK_Table;
            }
            set
            {
                _FK_Table = value;
                OnPropertyChanged("FK_Table");
            }
        }

        [Column("AlarmDate")]
        public virtual Nullable<global::System.DateTime> AlarmDate
        {
            get
            {
                return _AlarmDate;
            }
            set
            {
                _AlarmDate = value;
                OnPropertyChanged("AlarmDate");
            }
        }

        [Column("Warned")]
        public virtual int? Warned
        {
            get
            {
                return _Warned;
            }
            set
            {
                _Warned = value;
                OnPropertyChanged("Warned");
            }
        }

        [Column("Exported")]
        public virtual int? Exported
        {
            get
            {
                return _Exported;
            }
            set
            {
                _Exported = value;
                OnPropertyChanged("Exported");
            }
        }

        /// <summary>
        /// Capped at 200 characters by MaxLength; the property holds whatever string is set until
        /// the object is validated or saved.
        /// </summary>
        [MaxLength(200)]
        [Column("OutlookID")]
        public virtual string OutlookID
        {
            get
            {
                return _OutlookID;
            }
            set
            {
                _OutlookID = value;
                OnPropertyChanged("OutlookID");
            }
        }

        [Column("dimtype")]
        public virtual int? dimtype
        {
            get
            {
                return _dimtype;
            }
            set
            {
                _dimtype = value;
                OnPropertyChanged("dimtype");
            }
        }

        [Column("dimtall")]
        public virtual int? dimtall
        {
            get
            {
                return _dimtall;
            }
            set
            {
                _dimtall = value;
                OnPropertyChanged("dimtall");
            }
        }

        /// <summary>
        /// ForeignKey("FK_Activity") pairs this navigation with the FK_Activity property above.
        /// Assigning an Activity object here does not, by itself, write that Activity's ID into
        /// FK_Activity.
        /// </summary>
        [ForeignKey("FK_Activity")]
        public virtual Activity Activity
        {
            get
            {
                return _Activity;
            }
            set
            {
                _Activity = value;
                OnPropertyChanged("Activity");
            }
        }
    }
}
