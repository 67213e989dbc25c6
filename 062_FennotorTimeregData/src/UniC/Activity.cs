/*
 * Maps one row of the Activity table to an object that reports its own changes. Each column is a
 * private backing field exposed through a virtual property, and that property's [Column] attribute
 * gives the column name. Every setter stores the value and then raises PropertyChanged with the
 * property's own name. The Activity_Link collection holds the one-to-many tie to Activity_Link
 * rows, which point back through their FK_Activity column. Nothing here validates values or
 * relates them to each other: the attributes only describe the mapping for whatever reads the
 * DataAnnotations metadata, and the event lets bound views or trackers see each assignment.
 */
namespace Fennotor.Timereg.Data.UniC
{
    using System.Collections.Generic;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("Activity")]
    public partial class Activity : INotifyPropertyChanged
    {
        /// <summary>
        /// Key value, which the database does not generate (see ID below), so it stays 0 until the
        /// caller or the loaded row sets it.
        /// </summary>
        private int _ID;
        private string _Name;
        /// <summary>
        /// The nullable value types mirror nullable columns: null means the column holds no value,
        /// which is distinct from 0.
        /// </summary>
        private int? _Type;
        /// <summary>
        /// Nullable&lt;DateTime&gt; is the same type as DateTime?, and the global:: prefix only
        /// keeps the name from resolving against any other type called System.
        /// </summary>
        private Nullable<global::System.DateTime> _From_date;
        private Nullable<global::System.DateTime> _To_date;
        private int? _Alarm;
        private string _Description;
        private int? _Responsible;
        private string _Contact;
        private int? _Priority;
        private int? _Completed;
        private int? _Private;
        private Nullable<global::System.DateTime> _DateCompleted;
        private int? _LockEdit;
        private Nullable<global::System.DateTime> _Created_date;
        private int? _statusid;
        private int? _progress;
        private Nullable<global::System.DateTime> _completedtime;
        private int? _published_WEB;
        private int? _published_PDA;
        private string _epost_kunde;
        private int? _tlf_kunde;
        private int? _valg1_FDV;
        private int? _valg2_FDV;
        private int? _valg3_FDV;
        private int? _valg4_FDV;
        private int? _MainActivityItem;
        private int? _repScheduleId;
        private int? _mainActivity;
        private short? _CreatedOnWeb;
        /// <summary>
        /// Collection of linked rows; its declaration gives no initial value, so it reads null
        /// until the mapper or a caller assigns a collection.
        /// </summary>
        private ICollection<Activity_Link> _Activity_Link;

        /// <summary>
        /// Raised once for each property assignment, carrying the property name, whether or not the
        /// new value differs from the old one.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this method. The name argument must match the property name exactly,
        /// because listeners match on that string, so renaming a property means changing its
        /// literal too.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // With no subscribers the event field is null, and this test turns the call into a
            // no-op instead of a NullReferenceException.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Primary key. DatabaseGeneratedOption.None tells the mapper that the database will not
        /// produce the value, so a new Activity must be given a unique ID before it is saved.
        /// </summary>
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

        /// <summary>
        /// MaxLength(200) sets the column width and lets validation reject longer names; the setter
        /// itself accepts a string of any length.
        /// </summary>
        [MaxLength(200)]
        [Column("Name")]
        public virtual string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                OnPropertyChanged("Name");
            }
        }

        [Column("Type")]
        public virtual int? Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
                OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// From_date and To_date are independent nullable values; no code here keeps From_date at
        /// or before To_date.
        /// </summary>
        [Column("From_date")]
        public virtual Nullable<global::System.DateTime> From_date
        {
            get
            {
                return _From_date;
            }
            set
            {
                _From_date = value;
                OnPropertyChanged("From_date");
            }
        }

        [Column("To_date")]
        public virtual Nullable<global::System.DateTime> To_date
        {
            get
            {
                return _To_date;
            }
            set
            {
                _To_date = value;
                OnPropertyChanged("To_date");
            }
        }

        [Column("Alarm")]
        public virtual int? Alarm
        {
            get
            {
                return _Alarm;
            }
            set
            {
                _Alarm = value;
                OnPropertyChanged("Alarm");
            }
        }

        /// <summary>
        /// 2147483647 is int.MaxValue, so this bound marks the column as effectively unbounded
        /// rather than actually limiting it.
        /// </summary>
        [MaxLength(2147483647)]
        [Column("Description")]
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

        [Column("Responsible")]
        public virtual int? Responsible
        {
            get
            {
                return _Responsible;
            }
            set
            {
                _Responsible = value;
                OnPropertyChanged("Responsible");
            }
        }

        [MaxLength(100)]
        [Column("Contact")]
        public virtual string Contact
        {
            get
            {
                return _Contact;
            }
            set
            {
                _Contact = value;
                OnPropertyChanged("Contact");
            }
        }

        [Column("Priority")]
        public virtual int? Priority
        {
            get
            {
                return _Priority;
            }
            set
            {
                _Priority = value;
                OnPropertyChanged("Priority");
            }
        }

        [Column("Completed")]
        public virtual int? Completed
        {
            get
            {
                return _Completed;
            }
            set
            {
                _Completed = value;
                OnPropertyChanged("Completed");
            }
        }

        /// <summary>
        /// The column is the lower-case name private while the property is Private, because private
        /// is a reserved word in C#; the [Column] attribute keeps the two linked.
        /// </summary>
        [Column("private")]
        public virtual int? Private
        {
            get
            {
                return _Private;
            }
            set
            {
                _Private = value;
                OnPropertyChanged("Private");
            }
        }

        /// <summary>
        /// DateCompleted, completedtime and Completed are separate columns, and setting one of them
        /// does not update the others.
        /// </summary>
        [Column("DateCompleted")]
        public virtual Nullable<global::System.DateTime> DateCompleted
        {
            get
            {
                return _DateCompleted;
            }
            set
            {
                _DateCompleted = value;
                OnPropertyChanged("DateCompleted");
            }
        }

        [Column("LockEdit")]
        public virtual int? LockEdit
        {
            get
            {
                return _LockEdit;
            }
            set
            {
                _LockEdit = value;
                OnPropertyChanged("LockEdit");
            }
        }

        [Column("Created_date")]
        public virtual Nullable<global::System.DateTime> Created_date
        {
            get
            {
                return _Created_date;
            }
            set
            {
                _Created_date = value;
                OnPropertyChanged("Created_date");
            }
        }

        [Column("statusid")]
        public virtual int? statusid
        {
            get
            {
                return _statusid;
            }
            set
            {
                _statusid = value;
                OnPropertyChanged("statusid");
            }
        }

        [Column("progress")]
        public virtual int? progress
        {
            get
            {
                return _progress;
            }
            set
            {
                _progress = value;
                OnPropertyChanged("progress");
            }
        }

        [Column("completedtime")]
        public virtual Nullable<global::System.DateTime> completedtime
        {
            get
            {
                return _completedtime;
            }
            set
            {
                _completedtime = value;
                OnPropertyChanged("completedtime");
            }
        }

        [Column("published_WEB")]
        public virtual int? published_WEB
        {
            get
            {
                return _published_WEB;
            }
            set
            {
                _published_WEB = value;
                OnPropertyChanged("published_WEB");
            }
        }

        [Column("published_PDA")]
        public virtual int? published_PDA
        {
            get
            {
                return _published_PDA;
            }
            set
            {
                _published_PDA = value;
                OnPropertyChanged("published_PDA");
            }
        }

        [MaxLength(50)]
        [Column("epost_kunde")]
        public virtual string epost_kunde
        {
            get
            {
                return _epost_kunde;
            }
            set
            {
                _epost_kunde = value;
                OnPropertyChanged("epost_kunde");
            }
        }

        [Column("tlf_kunde")]
        public virtual int? tlf_kunde
        {
            get
            {
                return _tlf_kunde;
            }
            set
            {
                _tlf_kunde = value;
                OnPropertyChanged("tlf_kunde");
            }
        }

        [Column("valg1_FDV")]
        public virtual int? valg1_FDV
        {
            get
            {
                return _valg1_FDV;
            }
            set
            {
                _valg1_FDV = value;
                OnPropertyChanged("valg1_FDV");
            }
        }

        [Column("valg2_FDV")]
        public virtual int? valg2_FDV
        {
            get
            {
                return _valg2_FDV;
            }
            set
            {
                _valg2_FDV = value;
                OnPropertyChanged("valg2_FDV");
            }
        }

        [Column("valg3_FDV")]
        public virtual int? valg3_FDV
        {
            get
            {
                return _valg3_FDV;
            }
            set
            {
                _valg3_FDV = value;
                OnPropertyChanged("valg3_FDV");
            }
        }

        [Column("valg4_FDV")]
        public virtual int? valg4_FDV
        {
            get
            {
                return _valg4_FDV;
            }
            set
            {
                _valg4_FDV = value;
                OnPropertyChanged("valg4_FDV");
            }
        }

        /// <summary>
        /// MainActivityItem and mainActivity are two distinct columns; each keeps its own value and
        /// raises its own change notification.
        /// </summary>
        [Column("MainActivityItem")]
        public virtual int? MainActivityItem
        {
            get
            {
                return _MainActivityItem;
            }
            set
            {
                _MainActivityItem = value;
                OnPropertyChanged("MainActivityItem");
            }
        }

        [Column("repScheduleId")]
        public virtual int? repScheduleId
        {
            get
            {
                return _repScheduleId;
            }
            set
            {
                _repScheduleId = value;
                OnPropertyChanged("repScheduleId");
            }
        }

        [Column("mainActivity")]
        public virtual int? mainActivity
        {
            get
            {
                return _mainActivity;
            }
            set
            {
                _mainActivity = value;
                OnPropertyChanged("mainActivity");
            }
        }

        /// <summary>
        /// short? gives a 16-bit range of -32768 to 32767, unlike the int? columns around it.
        /// </summary>
        [Column("CreatedOnWeb")]
        public virtual short? CreatedOnWeb
        {
            get
            {
                return _CreatedOnWeb;
            }
            set
            {
                _CreatedOnWeb = value;
                OnPropertyChanged("CreatedOnWeb");
            }
        }

        /// <summary>
        /// The attribute names FK_Activity, the column on Activity_Link that refers to this row's
        /// ID, as the key of this one-to-many relationship. Activity_Link.Activity uses the same
        /// name for the other side.
        /// </summary>
        [ForeignKey("FK_Activity")]
        public virtual ICollection<Activity_Link> Activity_Link
        {
            get
            {
                return _Activity_Link;
            }
            set
            {
                // Replacing the whole collection raises the event, but adding or removing items
                // inside it never reaches this setter, so those changes raise nothing here.
                _Activity_Link = value;
                OnPropertyChanged("Activity_Link");
            }
        }
    }
}
