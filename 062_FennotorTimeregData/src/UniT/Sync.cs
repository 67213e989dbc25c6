/*
 * Maps four synchronisation tables: registers, sync settings, a table holding SyncSettingsRef and
 * RegisterRef columns, and a table of LastCompleted times tied to SyncRegisterSettingsRef. Each
 * class follows the same pattern: private backing fields, and setters that store the value and
 * then raise PropertyChanged with the property name, even when the value is unchanged. Links
 * between the tables are plain nullable int columns with no ForeignKey attributes or navigation
 * properties. Related rows must therefore be loaded by separate queries, and this code does not
 * check the references. Column attributes fix SQL Server column types, so values must fit those
 * types when saved.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Fennotor.Timereg.Data.UniT
{
    #region SyncRegister

    [Table("SyncRegisters")]
    public partial class SyncRegister : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only if a handler is attached; without one the event field is
        /// null and a direct call would throw.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #region Genereret kode fra databasen

        private int _ID;

        /// <summary>
        /// Unlike the other three tables here, SyncRegister IDs are not generated by the database,
        /// so a new register needs its ID assigned before insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("ID", TypeName = "int")]
        public virtual int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
                OnPropertyChanged("ID");
            }
        }

        private string _Name;

        /// <summary>
        /// varchar stores non-Unicode text, so characters outside the column's code page may be
        /// lost. Name is limited to 255 characters.
        /// </summary>
        [MaxLength(255)]
        [Column("Name", TypeName = "varchar")]
        public virtual string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
                OnPropertyChanged("Name");
            }
        }
        #endregion Genereret kode fra databasen

    }
    #endregion

    #region SyncSetting
    [Table("SyncSettings")]
    public partial class SyncSetting : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #region Genereret kode fra databasen

        /// <summary>
        /// ID comes from an identity column and is assigned by the database on insert.
        /// </summary>
        private int _ID;

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("ID", TypeName = "int")]
        public virtual int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
                OnPropertyChanged("ID");
            }
        }

        /// <summary>
        /// Enable is a nullable smallint, not a bool, so it can be null or any short value. This
        /// class gives none of those values a meaning.
        /// </summary>
        private Nullable<short> _Enable;

        [Column("Enable", TypeName = "smallint")]
        public virtual Nullable<short> Enable
        {
            get
            {
                return this._Enable;
            }
            set
            {
                this._Enable = value;
                OnPropertyChanged("Enable");
            }
        }

        private Nullable<int> _SyncTypeRef;

        /// <summary>
        /// SyncTypeRef and ClientNo are nullable ints stored as given; nothing here checks them.
        /// </summary>
        [Column("SyncTypeRef", TypeName = "int")]
        public virtual Nullable<int> SyncTypeRef
        {
            get
            {
                return this._SyncTypeRef;
            }
            set
            {
                this._SyncTypeRef = value;
                OnPropertyChanged("SyncTypeRef");
            }
        }

        /// <summary>
        /// InstanceName is non-Unicode varchar limited to 50 characters.
        /// </summary>
        private string _InstanceName;

        [MaxLength(50)]
        [Column("InstanceName", TypeName = "varchar")]
        public virtual string InstanceName
        {
            get
            {
                return this._InstanceName;
            }
            set
            {
                this._InstanceName = value;
                OnPropertyChanged("InstanceName");
            }
        }

        private Nullable<int> _ClientNo;

        [Column("ClientNo", TypeName = "int")]
        public virtual Nullable<int> ClientNo
        {
            get
            {
                return this._ClientNo;
            }
            set
            {
                this._ClientNo = value;
                OnPropertyChanged("ClientNo");
            }
        }

        /// <summary>
        /// SQL Server datetime rounds to about three milliseconds and cannot hold
        /// DateTime.MinValue, so leaving RegDate null is how to store no date.
        /// </summary>
        private Nullable<System.DateTime> _RegDate;

        [Column("RegDate", TypeName = "datetime")]
        public virtual Nullable<System.DateTime> RegDate
        {
            get
            {
                return this._RegDate;
            }
            set
            {
                this._RegDate = value;
                OnPropertyChanged("RegDate");
            }
        }

        private Nullable<System.DateTime> _LastEdit;

        /// <summary>
        /// LastEdit is only stored by this class; nothing here updates it when other properties
        /// change.
        /// </summary>
        [Column("LastEdit", TypeName = "datetime")]
        public virtual Nullable<System.DateTime> LastEdit
        {
            get
            {
                return this._LastEdit;
            }
            set
            {
                this._LastEdit = value;
                OnPropertyChanged("LastEdit");
            }
        }

        private string _ConnectionInfo;

        /// <summary>
        /// 1073741823 is 2^30 minus 1, the largest character count an ntext column holds, so
        /// MaxLength here matches the column rather than adding a tighter limit.
        /// </summary>
        [MaxLength(1073741823)]
        [Column("ConnectionInfo", TypeName = "ntext")]
        public virtual string ConnectionInfo
        {
            get
            {
                return this._ConnectionInfo;
            }
            set
            {
                this._ConnectionInfo = value;
                OnPropertyChanged("ConnectionInfo");
            }
        }
        #endregion Genereret kode fra databasen
    }
    #endregion

    #region SyncRegisterSettings

    [Table("SyncRegisterSettings")]
    public partial class SyncRegisterSetting : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Same guard as in the other classes: with no handler attached, nothing is raised.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #region Genereret kode fra databasen

        private int _ID;

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("ID", TypeName = "int")]
        public virtual int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
                OnPropertyChanged("ID");
            }
        }

        private Nullable<int> _SyncSettingsRef;

        /// <summary>
        /// SyncSettingsRef is a bare nullable int. No attribute here binds it to another table, so
        /// a value with no matching row is not caught by this class.
        /// </summary>
        [Column("SyncSettingsRef", TypeName = "int")]
        public virtual Nullable<int> SyncSettingsRef
        {
            get
            {
                return this._SyncSettingsRef;
            }
            set
            {
                this._SyncSettingsRef = value;
                OnPropertyChanged("SyncSettingsRef");
            }
        }

        private Nullable<int> _RegisterRef;

        /// <summary>
        /// RegisterRef likewise has no navigation property or ForeignKey attribute.
        /// </summary>
        [Column("RegisterRef", TypeName = "int")]
        public virtual Nullable<int> RegisterRef
        {
            get
            {
                return this._RegisterRef;
            }
            set
            {
                this._RegisterRef = value;
                OnPropertyChanged("RegisterRef");
            }
        }

        private Nullable<short> _Enabled;

        /// <summary>
        /// This column is named Enabled, while SyncSetting uses Enable. Both are nullable smallint,
        /// and the Column name must match the database exactly.
        /// </summary>
        [Column("Enabled", TypeName = "smallint")]
        public virtual Nullable<short> Enabled
        {
            get
            {
                return this._Enabled;
            }
            set
            {
                this._Enabled = value;
                OnPropertyChanged("Enabled");
            }
        }

        private Nullable<System.DateTime> _RegDate;

        /// <summary>
        /// RegDate and LastEdit use the same datetime column type as in SyncSetting, with the same
        /// range and precision limits.
        /// </summary>
        [Column("RegDate", TypeName = "datetime")]
        public virtual Nullable<System.DateTime> RegDate
        {
            get
            {
                return this._RegDate;
            }
            set
            {
                this._RegDate = value;
                OnPropertyChanged("RegDate");
            }
        }

        private Nullable<System.DateTime> _LastEdit;

        [Column("LastEdit", TypeName = "datetime")]
        public virtual Nullable<System.DateTime> LastEdit
        {
            get
            {
                return this._LastEdit;
            }
            set
            {
                this._LastEdit = value;
                OnPropertyChanged("LastEdit");
            }
        }
        #endregion Genereret kode fra databasen

    }
    #endregion

    #region SyncRegisterStatus

    [Table("SyncRegisterStatus")]
    public partial class SyncRegisterStatus : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #region Genereret kode fra databasen

        private int _ID;

        /// <summary>
        /// SyncRegisterStatus IDs are database-generated, so this key does not stop several status
        /// rows from sharing one SyncRegisterSettingsRef.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("ID", TypeName = "int")]
        public virtual int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
                OnPropertyChanged("ID");
            }
        }

        private Nullable<int> _SyncRegisterSettingsRef;

        /// <summary>
        /// SyncRegisterSettingsRef is a plain nullable int with no navigation property, so the
        /// related row must be loaded separately.
        /// </summary>
        [Column("SyncRegisterSettingsRef", TypeName = "int")]
        public virtual Nullable<int> SyncRegisterSettingsRef
        {
            get
            {
                return this._SyncRegisterSettingsRef;
            }
            set
            {
                this._SyncRegisterSettingsRef = value;
                OnPropertyChanged("SyncRegisterSettingsRef");
            }
        }

        private Nullable<System.DateTime> _LastCompleted;

        /// <summary>
        /// LastCompleted stays null until a value is assigned; this class does not set it when any
        /// other field changes.
        /// </summary>
        [Column("LastCompleted", TypeName = "datetime")]
        public virtual Nullable<System.DateTime> LastCompleted
        {
            get
            {
                return this._LastCompleted;
            }
            set
            {
                this._LastCompleted = value;
                OnPropertyChanged("LastCompleted");
            }
        }
        #endregion Genereret kode fra databasen

    }


    #endregion
}
