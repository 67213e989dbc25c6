/*
 * Maps each row of the tl_Employee table to an object whose properties mirror its columns one for
 * one, for Entity Framework reads and writes through the context's tl_Employee set. Every property
 * keeps its value in a private backing field. On assignment it calls OnPropertyChanged with its
 * own name, so PropertyChanged subscribers hear about the change. The only key is EmployeeNumber,
 * which the caller supplies, and the single navigation property, c_Name, is tied to the row
 * through NameID. Length limits are declared with MaxLength and are not checked by the setters.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fennotor.Timereg.Data.UniC
{
    /// <summary>
    /// Table pins the table name, so the class or its DbSet property can be renamed without
    /// changing which table Entity Framework reads.
    /// </summary>
    [Table("tl_Employee")]
    public class tl_Employee : INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// The field is a nullable DateTime, so a NULL column reads back as null rather than
        /// DateTime.MinValue; the setter stores the value and then raises PropertyChanged, and
        /// every property below repeats this pattern.
        /// </summary>
        private System.Nullable<System.DateTime> _BirthDate;

        /// <summary>
        /// Column fixes the database column name independently of the property name; if the
        /// property is renamed, the string passed to OnPropertyChanged in its setter must be
        /// changed by hand to match.
        /// </summary>
        [Column("BirthDate")]
        public virtual System.Nullable<System.DateTime> BirthDate
        {
            get
            {
                return _BirthDate;
            }
            set
            {
                _BirthDate = value;
                // The name is a literal string, so it must equal the property name exactly for
                // bound listeners to refresh; the event fires on every assignment, even when the
                // value is unchanged.
                OnPropertyChanged("BirthDate");
            }
        }

        /// <summary>
        /// DepartmentRef, TitleRef, adm_UserRef, joblist_WorkerRef and PriceCollectionRef are plain
        /// nullable ints with no navigation property, so this class declares no relationship for
        /// them and loading a row brings in nothing they point to.
        /// </summary>
        private System.Nullable<int> _DepartmentRef;

        [Column("DepartmentRef")]
        public virtual System.Nullable<int> DepartmentRef
        {
            get
            {
                return _DepartmentRef;
            }
            set
            {
                _DepartmentRef = value;
                OnPropertyChanged("DepartmentRef");
            }
        }

        /// <summary>
        /// The backing field is a non-nullable int, so it starts at 0 and can never hold null,
        /// unlike the Nullable&lt;int&gt; fields around it.
        /// </summary>
        private int _EmployeeNumber;

        /// <summary>
        /// EmployeeNumber is the sole key, and DatabaseGeneratedOption.None means the database does
        /// not assign it: Entity Framework inserts whatever the caller set. A new tl_Employee left
        /// untouched has 0 here, so two such inserts would both try key 0 and collide on it.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("EmployeeNumber")]
        public virtual int EmployeeNumber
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

        private System.Nullable<System.DateTime> _EndDate;

        [Column("EndDate")]
        public virtual System.Nullable<System.DateTime> EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                _EndDate = value;
                OnPropertyChanged("EndDate");
            }
        }

        /// <summary>
        /// Max Length=10
        /// </summary>
        private string _Initials;

        /// <summary>
        /// MaxLength is not enforced by the setter: assigning 12 characters succeeds here, and
        /// Entity Framework rejects the entity only when SaveChanges validates it, with a
        /// validation error for Initials.
        /// </summary>
        [MaxLength(10)]
        [Column("Initials")]
        public virtual string Initials
        {
            get
            {
                return _Initials;
            }
            set
            {
                _Initials = value;
                OnPropertyChanged("Initials");
            }
        }

        /// <summary>
        /// NameID is the foreign-key column named by the ForeignKey attribute on c_Name below;
        /// because it is nullable, an employee can be saved with no related c_Name row.
        /// </summary>
        private System.Nullable<int> _NameID;

        [Column("NameID")]
        public virtual System.Nullable<int> NameID
        {
            get
            {
                return _NameID;
            }
            set
            {
                _NameID = value;
                OnPropertyChanged("NameID");
            }
        }

        private System.Nullable<System.DateTime> _StartDate;

        [Column("StartDate")]
        public virtual System.Nullable<System.DateTime> StartDate
        {
            get
            {
                return _StartDate;
            }
            set
            {
                _StartDate = value;
                OnPropertyChanged("StartDate");
            }
        }

        private System.Nullable<int> _TitleRef;

        [Column("TitleRef")]
        public virtual System.Nullable<int> TitleRef
        {
            get
            {
                return _TitleRef;
            }
            set
            {
                _TitleRef = value;
                OnPropertyChanged("TitleRef");
            }
        }

        private System.Nullable<int> _adm_UserRef;

        [Column("adm_UserRef")]
        public virtual System.Nullable<int> adm_UserRef
        {
            get
            {
                return _adm_UserRef;
            }
            set
            {
                _adm_UserRef = value;
                OnPropertyChanged("adm_UserRef");
            }
        }

        private System.Nullable<int> _joblist_WorkerRef;

        [Column("joblist_WorkerRef")]
        public virtual System.Nullable<int> joblist_WorkerRef
        {
            get
            {
                return _joblist_WorkerRef;
            }
            set
            {
                _joblist_WorkerRef = value;
                OnPropertyChanged("joblist_WorkerRef");
            }
        }

        /// <summary>
        /// This is a whole-number int with no range check in the setter; whatever value is assigned
        /// is what SaveChanges writes.
        /// </summary>
        private System.Nullable<int> _Work_Percent;

        [Column("Work_Percent")]
        public virtual System.Nullable<int> Work_Percent
        {
            get
            {
                return _Work_Percent;
            }
            set
            {
                _Work_Percent = value;
                OnPropertyChanged("Work_Percent");
            }
        }

        /// <summary>
        /// A nullable bool has three states, true, false and null, and callers testing it must
        /// decide how to treat null, for example with GetValueOrDefault(), which reads null as
        /// false.
        /// </summary>
        private System.Nullable<bool> _LockEmployeeToUser;

        [Column("LockEmployeeToUser")]
        public virtual System.Nullable<bool> LockEmployeeToUser
        {
            get
            {
                return _LockEmployeeToUser;
            }
            set
            {
                _LockEmployeeToUser = value;
                OnPropertyChanged("LockEmployeeToUser");
            }
        }

        private System.Nullable<int> _PriceCollectionRef;

        [Column("PriceCollectionRef")]
        public virtual System.Nullable<int> PriceCollectionRef
        {
            get
            {
                return _PriceCollectionRef;
            }
            set
            {
                _PriceCollectionRef = value;
                OnPropertyChanged("PriceCollectionRef");
            }
        }

        /// <summary>
        /// Max Length=2147483647
        /// </summary>
        private string _Kommentar;

        /// <summary>
        /// 2147483647 is int.MaxValue, so this MaxLength sets no practical limit and validation
        /// never rejects Kommentar for length.
        /// </summary>
        [MaxLength(2147483647)]
        [Column("Kommentar")]
        public virtual string Kommentar
        {
            get
            {
                return _Kommentar;
            }
            set
            {
                _Kommentar = value;
                OnPropertyChanged("Kommentar");
            }
        }

        /// <summary>
        /// Max Length=100
        /// </summary>
        private string _Web;

        [MaxLength(100)]
        [Column("Web")]
        public virtual string Web
        {
            get
            {
                return _Web;
            }
            set
            {
                _Web = value;
                OnPropertyChanged("Web");
            }
        }

        private System.Nullable<int> _AntallStemmer;

        [Column("AntallStemmer")]
        public virtual System.Nullable<int> AntallStemmer
        {
            get
            {
                return _AntallStemmer;
            }
            set
            {
                _AntallStemmer = value;
                OnPropertyChanged("AntallStemmer");
            }
        }

        private System.Nullable<int> _tariff;

        [Column("tariff")]
        public virtual System.Nullable<int> tariff
        {
            get
            {
                return _tariff;
            }
            set
            {
                _tariff = value;
                OnPropertyChanged("tariff");
            }
        }

        /// <summary>
        /// dim1 to dim10 are ten separate nullable int columns with identical accessors; each is
        /// read and written on its own and none is derived from another.
        /// </summary>
        private System.Nullable<int> _dim1;

        [Column("dim1")]
        public virtual System.Nullable<int> dim1
        {
            get
            {
                return _dim1;
            }
            set
            {
                _dim1 = value;
                OnPropertyChanged("dim1");
            }
        }

        private System.Nullable<int> _dim2;

        [Column("dim2")]
        public virtual System.Nullable<int> dim2
        {
            get
            {
                return _dim2;
            }
            set
            {
                _dim2 = value;
                OnPropertyChanged("dim2");
            }
        }

        private System.Nullable<int> _dim3;

        [Column("dim3")]
        public virtual System.Nullable<int> dim3
        {
            get
            {
                return _dim3;
            }
            set
            {
                _dim3 = value;
                OnPropertyChanged("dim3");
            }
        }

        private System.Nullable<int> _dim4;

        [Column("dim4")]
        public virtual System.Nullable<int> dim4
        {
            get
            {
                return _dim4;
            }
            set
            {
                _dim4 = value;
                OnPropertyChanged("dim4");
            }
        }

        private System.Nullable<int> _dim5;

        [Column("dim5")]
        public virtual System.Nullable<int> dim5
        {
            get
            {
                return _dim5;
            }
            set
            {
                _dim5 = value;
                OnPropertyChanged("dim5");
            }
        }

        private System.Nullable<int> _dim6;

        [Column("dim6")]
        public virtual System.Nullable<int> dim6
        {
            get
            {
                return _dim6;
            }
            set
            {
                _dim6 = value;
                OnPropertyChanged("dim6");
            }
        }

        private System.Nullable<int> _dim7;

        [Column("dim7")]
        public virtual System.Nullable<int> dim7
        {
            get
            {
                return _dim7;
            }
            set
            {
                _dim7 = value;
                OnPropertyChanged("dim7");
            }
        }

        private System.Nullable<int> _dim8;

        [Column("dim8")]
        public virtual System.Nullable<int> dim8
        {
            get
            {
                return _dim8;
            }
            set
            {
                _dim8 = value;
                OnPropertyChanged("dim8");
            }
        }

        private System.Nullable<int> _dim9;

        [Column("dim9")]
        public virtual System.Nullable<int> dim9
        {
            get
            {
                return _dim9;
            }
            set
            {
                _dim9 = value;
                OnPropertyChanged("dim9");
            }
        }

        private System.Nullable<int> _dim10;

        [Column("dim10")]
        public virtual System.Nullable<int> dim10
        {
            get
            {
                return _dim10;
            }
            set
            {
                _dim10 = value;
                OnPropertyChanged("dim10");
            }
        }

        /// <summary>
        /// Like LockEmployeeToUser, this is a nullable bool whose null case callers must resolve
        /// themselves.
        /// </summary>
        private System.Nullable<bool> _dontPayroll;

        [Column("dontPayroll")]
        public virtual System.Nullable<bool> dontPayroll
        {
            get
            {
                return _dontPayroll;
            }
            set
            {
                _dontPayroll = value;
                OnPropertyChanged("dontPayroll");
            }
        }

        /// <summary>
        /// Max Length=20
        /// </summary>
        private string _SosialSecurityNumber;

        /// <summary>
        /// The 20-character limit applies to the whole stored string, including any separators the
        /// caller keeps in it.
        /// </summary>
        [MaxLength(20)]
        [Column("SosialSecurityNumber")]
        public virtual string SosialSecurityNumber
        {
            get
            {
                return _SosialSecurityNumber;
            }
            set
            {
                _SosialSecurityNumber = value;
                OnPropertyChanged("SosialSecurityNumber");
            }
        }

        /// <summary>
        /// Max Length=20
        /// </summary>
        private string _BancAccount;

        [MaxLength(20)]
        [Column("BancAccount")]
        public virtual string BancAccount
        {
            get
            {
                return _BancAccount;
            }
            set
            {
                _BancAccount = value;
                OnPropertyChanged("BancAccount");
            }
        }

        private System.Nullable<int> _EmailPaymentDetails;

        [Column("EmailPaymentDetails")]
        public virtual System.Nullable<int> EmailPaymentDetails
        {
            get
            {
                return _EmailPaymentDetails;
            }
            set
            {
                _EmailPaymentDetails = value;
                OnPropertyChanged("EmailPaymentDetails");
            }
        }

        /// <summary>
        /// PictureID is only the stored number; no navigation property loads what it refers to.
        /// </summary>
        private System.Nullable<int> _PictureID;

        [Column("PictureID")]
        public virtual System.Nullable<int> PictureID
        {
            get
            {
                return _PictureID;
            }
            set
            {
                _PictureID = value;
                OnPropertyChanged("PictureID");
            }
        }

        private System.Nullable<int> _PaymentInterval;

        [Column("PaymentInterval")]
        public virtual System.Nullable<int> PaymentInterval
        {
            get
            {
                return _PaymentInterval;
            }
            set
            {
                _PaymentInterval = value;
                OnPropertyChanged("PaymentInterval");
            }
        }

        /// <summary>
        /// DefaultOrderNumber, like DefaultActivityType further down, is only a stored int; this
        /// class does not check it against any other row.
        /// </summary>
        private System.Nullable<int> _DefaultOrderNumber;

        [Column("DefaultOrderNumber")]
        public virtual System.Nullable<int> DefaultOrderNumber
        {
            get
            {
                return _DefaultOrderNumber;
            }
            set
            {
                _DefaultOrderNumber = value;
                OnPropertyChanged("DefaultOrderNumber");
            }
        }

        /// <summary>
        /// Max Length=255
        /// </summary>
        private string _RFID;

        /// <summary>
        /// RFID and PID share the 255-character limit; like every string here, null is stored as
        /// NULL because the setter passes it through unchanged.
        /// </summary>
        [MaxLength(255)]
        [Column("RFID")]
        public virtual string RFID
        {
            get
            {
                return _RFID;
            }
            set
            {
                _RFID = value;
                OnPropertyChanged("RFID");
            }
        }

        /// <summary>
        /// Max Length=255
        /// </summary>
        private string _PID;

        [MaxLength(255)]
        [Column("PID")]
        public virtual string PID
        {
            get
            {
                return _PID;
            }
            set
            {
                _PID = value;
                OnPropertyChanged("PID");
            }
        }

        /// <summary>
        /// The OTP_ integer columns hold raw ints; this class gives no meaning to particular values
        /// and accepts any int, including 0 and negatives.
        /// </summary>
        private System.Nullable<int> _OTP_StatusPension;

        [Column("OTP_StatusPension")]
        public virtual System.Nullable<int> OTP_StatusPension
        {
            get
            {
                return _OTP_StatusPension;
            }
            set
            {
                _OTP_StatusPension = value;
                OnPropertyChanged("OTP_StatusPension");
            }
        }

        private System.Nullable<int> _OTP_Active;

        [Column("OTP_Active")]
        public virtual System.Nullable<int> OTP_Active
        {
            get
            {
                return _OTP_Active;
            }
            set
            {
                _OTP_Active = value;
                OnPropertyChanged("OTP_Active");
            }
        }

        /// <summary>
        /// OTP_HoursPerYear is a double while OTP_Prepaid below is a decimal: binary floating point
        /// can't hold values such as 0.1 exactly, so comparisons on hours should allow a tolerance,
        /// while the decimal amount keeps exact base-10 digits.
        /// </summary>
        private System.Nullable<double> _OTP_HoursPerYear;

        [Column("OTP_HoursPerYear")]
        public virtual System.Nullable<double> OTP_HoursPerYear
        {
            get
            {
                return _OTP_HoursPerYear;
            }
            set
            {
                _OTP_HoursPerYear = value;
                OnPropertyChanged("OTP_HoursPerYear");
            }
        }

        /// <summary>
        /// For this nullable decimal, null and 0 are different stored values, so sums over many
        /// employees should treat null explicitly; for example, GetValueOrDefault() turns null into
        /// 0m.
        /// </summary>
        private System.Nullable<decimal> _OTP_Prepaid;

        [Column("OTP_Prepaid")]
        public virtual System.Nullable<decimal> OTP_Prepaid
        {
            get
            {
                return _OTP_Prepaid;
            }
            set
            {
                _OTP_Prepaid = value;
                OnPropertyChanged("OTP_Prepaid");
            }
        }

        private System.Nullable<int> _OTP_DisabilityPrc;

        [Column("OTP_DisabilityPrc")]
        public virtual System.Nullable<int> OTP_DisabilityPrc
        {
            get
            {
                return _OTP_DisabilityPrc;
            }
            set
            {
                _OTP_DisabilityPrc = value;
                OnPropertyChanged("OTP_DisabilityPrc");
            }
        }

        /// <summary>
        /// Max Length=10
        /// </summary>
        private string _NaturalizedCountryCode;

        /// <summary>
        /// The 10-character limit covers the whole code; longer values pass the setter and are
        /// rejected only when SaveChanges validates the entity.
        /// </summary>
        [MaxLength(10)]
        [Column("NaturalizedCountryCode")]
        public virtual string NaturalizedCountryCode
        {
            get
            {
                return _NaturalizedCountryCode;
            }
            set
            {
                _NaturalizedCountryCode = value;
                OnPropertyChanged("NaturalizedCountryCode");
            }
        }

        private System.Nullable<int> _OTP_PensionAge;

        [Column("OTP_PensionAge")]
        public virtual System.Nullable<int> OTP_PensionAge
        {
            get
            {
                return _OTP_PensionAge;
            }
            set
            {
                _OTP_PensionAge = value;
                OnPropertyChanged("OTP_PensionAge");
            }
        }

        private System.Nullable<int> _OTP_AFP;

        [Column("OTP_AFP")]
        public virtual System.Nullable<int> OTP_AFP
        {
            get
            {
                return _OTP_AFP;
            }
            set
            {
                _OTP_AFP = value;
                OnPropertyChanged("OTP_AFP");
            }
        }

        /// <summary>
        /// OTP_Startdate and OTP_EndDate are separate from StartDate and EndDate above; changing
        /// one pair leaves the other untouched.
        /// </summary>
        private System.Nullable<System.DateTime> _OTP_Startdate;

        [Column("OTP_Startdate")]
        public virtual System.Nullable<System.DateTime> OTP_Startdate
        {
            get
            {
                return _OTP_Startdate;
            }
            set
            {
                _OTP_Startdate = value;
                OnPropertyChanged("OTP_Startdate");
            }
        }

        private System.Nullable<System.DateTime> _OTP_EndDate;

        [Column("OTP_EndDate")]
        public virtual System.Nullable<System.DateTime> OTP_EndDate
        {
            get
            {
                return _OTP_EndDate;
            }
            set
            {
                _OTP_EndDate = value;
                OnPropertyChanged("OTP_EndDate");
            }
        }

        /// <summary>
        /// Max Length=30
        /// </summary>
        private string _OTP_QuitReason;

        /// <summary>
        /// At most 30 characters reach the database for OTP_QuitReason; the setter neither trims
        /// nor truncates, so a 31-character value fails validation at SaveChanges instead of being
        /// cut.
        /// </summary>
        [MaxLength(30)]
        [Column("OTP_QuitReason")]
        public virtual string OTP_QuitReason
        {
            get
            {
                return _OTP_QuitReason;
            }
            set
            {
                _OTP_QuitReason = value;
                OnPropertyChanged("OTP_QuitReason");
            }
        }

        private System.Nullable<int> _DefaultActivityType;

        [Column("DefaultActivityType")]
        public virtual System.Nullable<int> DefaultActivityType
        {
            get
            {
                return _DefaultActivityType;
            }
            set
            {
                _DefaultActivityType = value;
                OnPropertyChanged("DefaultActivityType");
            }
        }

        /// <summary>
        /// BrthDate maps to its own column, distinct from BirthDate at the top of the class;
        /// assigning one does not update the other, so code must choose which of the two columns it
        /// reads.
        /// </summary>
        private System.Nullable<System.DateTime> _BrthDate;

        [Column("BrthDate")]
        public virtual System.Nullable<System.DateTime> BrthDate
        {
            get
            {
                return _BrthDate;
            }
            set
            {
                _BrthDate = value;
                OnPropertyChanged("BrthDate");
            }
        }

        /// <summary>
        /// LastEdit is a plain column; the setter does not stamp it, so it changes only when a
        /// caller assigns it.
        /// </summary>
        private System.Nullable<System.DateTime> _LastEdit;

        [Column("LastEdit")]
        public virtual System.Nullable<System.DateTime> LastEdit
        {
            get
            {
                return _LastEdit;
            }
            set
            {
                _LastEdit = value;
                OnPropertyChanged("LastEdit");
            }
        }

        /// <summary>
        /// As a nullable short, any value assigned must lie within -32768 to 32767; a wider int
        /// needs an explicit cast, which wraps silently in an unchecked context, e.g. (short)40000
        /// gives -25536.
        /// </summary>
        private System.Nullable<short> _ExcludeFromPublishing;

        [Column("ExcludeFromPublishing")]
        public virtual System.Nullable<short> ExcludeFromPublishing
        {
            get
            {
                return _ExcludeFromPublishing;
            }
            set
            {
                _ExcludeFromPublishing = value;
                OnPropertyChanged("ExcludeFromPublishing");
            }
        }

        #endregion Properties

        #region Navigation Properties

        /// <summary>
        /// The navigation target is virtual so Entity Framework can override it in a proxy and load
        /// the related row on first access when lazy loading is on; otherwise it stays null until
        /// loaded with Include or Load.
        /// </summary>
        private c_Name _c_Name;

        /// <summary>
        /// ForeignKey names the NameID property as the key value for this navigation, so NameID and
        /// c_Name describe the same relationship and should be kept in agreement when either is
        /// changed.
        /// </summary>
        [ForeignKey("NameID")]
        public virtual c_Name c_Name
        {
            get
            {
                return _c_Name;
            }
            set
            {
                _c_Name = value;
                OnPropertyChanged("c_Name");
            }
        }

        #endregion Navigation Properties

        /// <summary>
        /// Every setter raises this through OnPropertyChanged; subscribers receive this instance as
        /// sender and the property name in PropertyChangedEventArgs.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached, because the null check skips the call;
        /// otherwise it invokes every attached handler synchronously on the thread that ran the
        /// setter.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
