/*
 * Defines four entity classes mapped to database tables through data-annotation attributes:
 * Import_Duty, Import_Message, Import_TransInvoice and Import_TransMain. Each class keeps a
 * private backing field per column, and every setter stores the value and then raises
 * PropertyChanged, so bindings and other listeners see each assignment. The classes are linked
 * through foreign-key columns. Import_TransMain points up to Import_Duty through Import_DutyRef.
 * Import_TransInvoice and payroll rows point to Import_TransMain through Import_TransMainRef, and
 * matching collections sit on the parent side. Import_Message has no links and adds two unmapped
 * members, a status text and an exception, that exist only in memory.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Collections.Generic;

    #region Typed Entities

    #region Entities

    #region Import_Duty
    /// <summary>
    /// Maps to the Import_Duty table. Import_TransMain rows refer back to a row here through their
    /// Import_DutyRef column, and the Import_TransMain collection below shows those rows from this
    /// side. Apart from ID, every column is a nullable value type. A new instance therefore has all
    /// of them null, and nothing in the class requires any of them to be set before saving.
    /// </summary>
    [Table("Import_Duty")]
    public class Import_Duty : INotifyPropertyChanged
    {
        /// <summary>
        /// Listeners subscribe here. With no subscribers the event field stays null, which is why
        /// OnPropertyChanged checks it before invoking.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every setter in this class calls this method. The name is passed as a plain string
        /// literal, so renaming a property without changing its literal keeps sending the old name,
        /// and bindings that listen for the new name stop refreshing. Because the method is
        /// protected, a subclass that overrides one of the virtual properties can call it to keep
        /// notifications working.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                // The sender is this entity, so one handler attached to several entities can tell
                // which instance changed.
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Column: ImportAgentRef
        /// </summary>
        private Nullable<int> _ImportAgentRef;

        /// <summary>
        /// The Column attribute names the database column explicitly, so the mapping depends on
        /// this string and not on the property name.
        /// </summary>
        [Column("ImportAgentRef")]
        public virtual Nullable<int> ImportAgentRef 
        {
            get { return  _ImportAgentRef; }
            set 
            {  
                // The setter stores and notifies without comparing values. Assigning the same
                // value again still raises PropertyChanged, so listeners must tolerate
                // notifications that carry no real change.
                _ImportAgentRef = value;
                OnPropertyChanged("ImportAgentRef"); 
            }
        }

        /// <summary>
        /// Column: ImportExternalID
        /// </summary>
        private Nullable<int> _ImportExternalID;

        [Column("ImportExternalID")]
        public virtual Nullable<int> ImportExternalID 
        {
            get { return  _ImportExternalID; }
            set 
            {  
                _ImportExternalID = value;
                OnPropertyChanged("ImportExternalID"); 
            }
        }

        /// <summary>
        /// Column: EmployeeRef
        /// </summary>
        private Nullable<int> _EmployeeRef;

        [Column("EmployeeRef")]
        public virtual Nullable<int> EmployeeRef 
        {
            get { return  _EmployeeRef; }
            set 
            {  
                _EmployeeRef = value;
                OnPropertyChanged("EmployeeRef"); 
            }
        }

        /// <summary>
        /// Column: RegTouchIn
        /// </summary>
        private Nullable<DateTime> _RegTouchIn;

        /// <summary>
        /// RegTouchIn and RegTouchOut are independent nullable timestamps. Nothing here requires
        /// RegTouchOut to be set when RegTouchIn is, or to be later than it. Code that computes a
        /// span must check HasValue on both: reading RegTouchOut.Value while it is null throws
        /// InvalidOperationException.
        /// </summary>
        [Column("RegTouchIn")]
        public virtual Nullable<DateTime> RegTouchIn 
        {
            get { return  _RegTouchIn; }
            set 
            {  
                _RegTouchIn = value;
                OnPropertyChanged("RegTouchIn"); 
            }
        }

        /// <summary>
        /// Column: RegTouchOut
        /// </summary>
        private Nullable<DateTime> _RegTouchOut;

        [Column("RegTouchOut")]
        public virtual Nullable<DateTime> RegTouchOut 
        {
            get { return  _RegTouchOut; }
            set 
            {  
                _RegTouchOut = value;
                OnPropertyChanged("RegTouchOut"); 
            }
        }

        /// <summary>
        /// Column: Ended
        /// </summary>
        private Nullable<int> _Ended;

        /// <summary>
        /// Ended and Approved are stored as nullable integers, not booleans. Callers compare them
        /// against numbers and must treat null as a separate state from any stored value.
        /// </summary>
        [Column("Ended")]
        public virtual Nullable<int> Ended 
        {
            get { return  _Ended; }
            set 
            {  
                _Ended = value;
                OnPropertyChanged("Ended"); 
            }
        }

        /// <summary>
        /// Column: Approved
        /// </summary>
        private Nullable<int> _Approved;

        [Column("Approved")]
        public virtual Nullable<int> Approved 
        {
            get { return  _Approved; }
            set 
            {  
                _Approved = value;
                OnPropertyChanged("Approved"); 
            }
        }

        /// <summary>
        /// Column: ActivityRef
        /// </summary>
        private Nullable<int> _ActivityRef;

        /// <summary>
        /// ActivityRef, ActivityTypeRef and DutyRef are plain integer columns with no navigation
        /// property in this class. Reaching the referenced rows from an Import_Duty instance takes
        /// a separate lookup by the stored number.
        /// </summary>
        [Column("ActivityRef")]
        public virtual Nullable<int> ActivityRef 
        {
            get { return  _ActivityRef; }
            set 
            {  
                _ActivityRef = value;
                OnPropertyChanged("ActivityRef"); 
            }
        }

        /// <summary>
        /// Column: ActivityTypeRef
        /// </summary>
        private Nullable<int> _ActivityTypeRef;

        [Column("ActivityTypeRef")]
        public virtual Nullable<int> ActivityTypeRef 
        {
            get { return  _ActivityTypeRef; }
            set 
            {  
                _ActivityTypeRef = value;
                OnPropertyChanged("ActivityTypeRef"); 
            }
        }

        /// <summary>
        /// Column: DutyRef
        /// </summary>
        private Nullable<int> _DutyRef;

        [Column("DutyRef")]
        public virtual Nullable<int> DutyRef 
        {
            get { return  _DutyRef; }
            set 
            {  
                _DutyRef = value;
                OnPropertyChanged("DutyRef"); 
            }
        }

        /// <summary>
        /// Column: ID
        /// </summary>
        private int _ID;

        /// <summary>
        /// Key marks ID as the primary key. DatabaseGeneratedOption.Identity tells the mapper that
        /// the database produces the value on insert, so a value assigned before the first save is
        /// not the one stored. Read ID back after saving; until then a new instance holds the int
        /// default of zero.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("ID")]
        public virtual int ID 
        {
            get { return  _ID; }
            set 
            {  
                _ID = value;
                OnPropertyChanged("ID"); 
            }
        }

        /// <summary>
        /// Starts null, because nothing in the class creates the collection. To add child rows to a
        /// new Import_Duty, assign a collection first; otherwise the getter returns null and
        /// calling Add throws NullReferenceException.
        /// </summary>
        private ICollection<Import_TransMain> _Import_TransMain;

        /// <summary>
        /// On a collection, ForeignKey names the property on the child type, here
        /// Import_TransMain.Import_DutyRef. Each child row whose Import_DutyRef equals this ID
        /// belongs to the collection. Adding or removing items does not go through this setter, so
        /// PropertyChanged fires only when the whole collection is replaced.
        /// </summary>
        [ForeignKey("Import_DutyRef")]
        public virtual ICollection<Import_TransMain> Import_TransMain 
        {
            get { return _Import_TransMain; }
            set
            {
                _Import_TransMain = value;
                OnPropertyChanged("Import_TransMain");
            }
        }
    }
    #endregion
    #region Import_Message
    /// <summary>
    /// The class name is singular, but the Table attribute maps it to Import_Messages, so SQL
    /// written against the database must use the plural name. No navigation property links this
    /// entity to the other classes.
    /// </summary>
    [Table("Import_Messages")]
    public class Import_Message : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Column: ID
        /// </summary>
        private int _ID;

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("ID")]
        public virtual int ID 
        {
            get { return  _ID; }
            set 
            {  
                _ID = value;
                OnPropertyChanged("ID"); 
            }
        }

        /// <summary>
        /// Column: TypeRef
        /// </summary>
        private Nullable<int> _TypeRef;

        /// <summary>
        /// TypeRef is a bare nullable integer with no navigation property. Any meaning of its
        /// values lives in the code that reads it, not in this mapping.
        /// </summary>
        [Column("TypeRef")]
        public virtual Nullable<int> TypeRef 
        {
            get { return  _TypeRef; }
            set 
            {  
                _TypeRef = value;
                OnPropertyChanged("TypeRef"); 
            }
        }

        /// <summary>
        /// Column: Data
        /// </summary>
        private string _Data;

        /// <summary>
        /// MaxLength is checked by data-annotation validation and can set the column size when a
        /// schema is generated. The setter itself accepts a string of any length, so a longer value
        /// is rejected only where validation runs.
        /// </summary>
        [MaxLength(1073741823)]
        [Column("Data")]
        public virtual string Data 
        {
            get { return  _Data; }
            set 
            {  
                _Data = value;
                OnPropertyChanged("Data"); 
            }
        }

        /// <summary>
        /// Column: Status
        /// </summary>
        private Nullable<short> _Status;

        /// <summary>
        /// Status is a nullable short, so assigning an int needs an explicit cast, and values
        /// outside -32768 to 32767 cannot be held. For example, (short)40000 wraps to -25536 in an
        /// unchecked context.
        /// </summary>
        [Column("Status")]
        public virtual Nullable<short> Status 
        {
            get { return  _Status; }
            set 
            {  
                _Status = value;
                OnPropertyChanged("Status"); 
            }
        }

        /// <summary>
        /// Column: DateCreated
        /// </summary>
        private Nullable<DateTime> _DateCreated;

        /// <summary>
        /// DateCreated and DateImported are separate nullable timestamps. A row can exist with
        /// DateImported still null, and nothing here requires DateImported to be later than
        /// DateCreated.
        /// </summary>
        [Column("DateCreated")]
        public virtual Nullable<DateTime> DateCreated 
        {
            get { return  _DateCreated; }
            set 
            {  
                _DateCreated = value;
                OnPropertyChanged("DateCreated"); 
            }
        }

        /// <summary>
        /// Column: DateImported
        /// </summary>
        private Nullable<DateTime> _DateImported;

        [Column("DateImported")]
        public virtual Nullable<DateTime> DateImported 
        {
            get { return  _DateImported; }
            set 
            {  
                _DateImported = value;
                OnPropertyChanged("DateImported"); 
            }
        }

        /// <summary>
        /// NotMapped keeps this text out of the table. It exists only on the in-memory instance, is
        /// gone once the row is loaded again, and starts null on every newly created instance.
        /// </summary>
        private string _ImportStatusMessage;

        [NotMapped]
        public virtual string ImportStatusMessage 
        {
            get { return _ImportStatusMessage; }
            set
            {
                _ImportStatusMessage = value;
                OnPropertyChanged("ImportStatusMessage");
            }
        }

        /// <summary>
        /// Also NotMapped, so an exception stored here is never written to the database. The
        /// exception object and its stack trace last only as long as this instance does.
        /// </summary>
        private Exception _ImportException; 

        [NotMapped]
        public virtual Exception ImportException 
        {
            get { return _ImportException; }
            set
            {
                _ImportException = value;
                OnPropertyChanged("ImportException");
            }
        }
    }
    #endregion
    #region Import_TransInvoice
    /// <summary>
    /// Maps to Import_TransInvoice. Each row points to one Import_TransMain through
    /// Import_TransMainRef. The Import_TransMain navigation below and the parent's
    /// Import_TransInvoice collection describe that same link from its two ends.
    /// </summary>
    [Table("Import_TransInvoice")]
    public class Import_TransInvoice : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Column: Amount
        /// </summary>
        private Nullable<double> _Amount;

        /// <summary>
        /// Amount is a double while Price is a decimal, so multiplying them needs an explicit
        /// conversion, for example (decimal)Amount.Value * Price.Value. Both Value reads throw if
        /// the column is null.
        /// </summary>
        [Column("Amount")]
        public virtual Nullable<double> Amount 
        {
            get { return  _Amount; }
            set 
            {  
                _Amount = value;
                OnPropertyChanged("Amount"); 
            }
        }

        /// <summary>
        /// Column: ArticleRef
        /// </summary>
        private string _ArticleRef;

        /// <summary>
        /// With MaxLength(20), a 20-character ArticleRef passes validation and a 21-character one
        /// fails. Import_TransMain.ArticleRef has the same limit, so a value copied between the two
        /// stays within both.
        /// </summary>
        [MaxLength(20)]
        [Column("ArticleRef")]
        public virtual string ArticleRef 
        {
            get { return  _ArticleRef; }
            set 
            {  
                _ArticleRef = value;
                OnPropertyChanged("ArticleRef"); 
            }
        }

        /// <summary>
        /// Column: ArticleName
        /// </summary>
        private string _ArticleName;

        [MaxLength(100)]
        [Column("ArticleName")]
        public virtual string ArticleName 
        {
            get { return  _ArticleName; }
            set 
            {  
                _ArticleName = value;
                OnPropertyChanged("ArticleName"); 
            }
        }

        /// <summary>
        /// Column: Price
        /// </summary>
        private Nullable<decimal> _Price;

        [Column("Price")]
        public virtual Nullable<decimal> Price 
        {
            get { return  _Price; }
            set 
            {  
                _Price = value;
                OnPropertyChanged("Price"); 
            }
        }

        /// <summary>
        /// Column: GridColRef
        /// </summary>
        private Nullable<int> _GridColRef;

        [Column("GridColRef")]
        public virtual Nullable<int> GridColRef 
        {
            get { return  _GridColRef; }
            set 
            {  
                _GridColRef = value;
                OnPropertyChanged("GridColRef"); 
            }
        }

        /// <summary>
        /// Column: TransInvoiceRef
        /// </summary>
        private Nullable<int> _TransInvoiceRef;

        /// <summary>
        /// TransInvoiceRef is a separate column from Import_TransMainRef and has no navigation
        /// property. It plays no part in the Import_TransMain relationship declared below.
        /// </summary>
        [Column("TransInvoiceRef")]
        public virtual Nullable<int> TransInvoiceRef 
        {
            get { return  _TransInvoiceRef; }
            set 
            {  
                _TransInvoiceRef = value;
                OnPropertyChanged("TransInvoiceRef"); 
            }
        }

        /// <summary>
        /// Column: Import_TransMainRef
        /// </summary>
        private Nullable<int> _Import_TransMainRef;

        /// <summary>
        /// Both ForeignKey attributes on the invoice relationship name this column. While it is
        /// null and no parent object is attached, the invoice row belongs to no Import_TransMain.
        /// </summary>
        [Column("Import_TransMainRef")]
        public virtual Nullable<int> Import_TransMainRef 
        {
            get { return  _Import_TransMainRef; }
            set 
            {  
                _Import_TransMainRef = value;
                OnPropertyChanged("Import_TransMainRef"); 
            }
        }

        /// <summary>
        /// Column: ID
        /// </summary>
        private int _ID;

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("ID")]
        public virtual int ID 
        {
            get { return  _ID; }
            set 
            {  
                _ID = value;
                OnPropertyChanged("ID"); 
            }
        }

        /// <summary>
        /// Holds the parent object loaded for or assigned to this row. It can be null even when
        /// Import_TransMainRef has a value, if the parent was never loaded or assigned.
        /// </summary>
        private Import_TransMain _Import_TransMain;

        /// <summary>
        /// On a reference navigation, ForeignKey names a property in this same class and ties this
        /// object to Import_TransMainRef. The setter only stores the reference and raises
        /// PropertyChanged; it does not copy the parent's ID into Import_TransMainRef.
        /// </summary>
        [ForeignKey("Import_TransMainRef")]
        public virtual Import_TransMain Import_TransMain 
        {
            get { return _Import_TransMain; }
            set
            {
                _Import_TransMain = value;
                OnPropertyChanged("Import_TransMain");
            }
        }
    }
    #endregion
    #region Import_TransMain
    /// <summary>
    /// Maps to Import_TransMain, the widest entity here and the middle of the relationships. Its
    /// Import_DutyRef points up to Import_Duty, while invoice and payroll rows point down to it
    /// through their Import_TransMainRef columns. Every value-type column except ID is nullable and
    /// no string carries a required marker, so a partly filled row is accepted by this mapping.
    /// </summary>
    [Table("Import_TransMain")]
    public class Import_TransMain : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Column: ID
        /// </summary>
        private int _ID;

        /// <summary>
        /// As in the other classes, the database assigns ID on insert. Child rows created before
        /// the first save cannot hold the final ID in their Import_TransMainRef until that value is
        /// known.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("ID")]
        public virtual int ID 
        {
            get { return  _ID; }
            set 
            {  
                _ID = value;
                OnPropertyChanged("ID"); 
            }
        }

        /// <summary>
        /// Column: ImportAgentRef
        /// </summary>
        private Nullable<int> _ImportAgentRef;

        [Column("ImportAgentRef")]
        public virtual Nullable<int> ImportAgentRef 
        {
            get { return  _ImportAgentRef; }
            set 
            {  
                _ImportAgentRef = value;
                OnPropertyChanged("ImportAgentRef"); 
            }
        }

        /// <summary>
        /// Column: ImportExternalID
        /// </summary>
        private Nullable<int> _ImportExternalID;

        [Column("ImportExternalID")]
        public virtual Nullable<int> ImportExternalID 
        {
            get { return  _ImportExternalID; }
            set 
            {  
                _ImportExternalID = value;
                OnPropertyChanged("ImportExternalID"); 
            }
        }

        /// <summary>
        /// Column: AdmUserRef
        /// </summary>
        private Nullable<int> _AdmUserRef;

        [Column("AdmUserRef")]
        public virtual Nullable<int> AdmUserRef 
        {
            get { return  _AdmUserRef; }
            set 
            {  
                _AdmUserRef = value;
                OnPropertyChanged("AdmUserRef"); 
            }
        }

        /// <summary>
        /// Column: UserChanged
        /// </summary>
        private Nullable<short> _UserChanged;

        /// <summary>
        /// UserChanged is a nullable short rather than a bool, so callers compare it to numbers.
        /// The class gives particular values no meaning.
        /// </summary>
        [Column("UserChanged")]
        public virtual Nullable<short> UserChanged 
        {
            get { return  _UserChanged; }
            set 
            {  
                _UserChanged = value;
                OnPropertyChanged("UserChanged"); 
            }
        }

        /// <summary>
        /// Column: RegDate
        /// </summary>
        private Nullable<DateTime> _RegDate;

        /// <summary>
        /// RegDate and EditDate are independent nullable timestamps. No setter updates EditDate
        /// when other properties change, so any edit stamp must be assigned explicitly.
        /// </summary>
        [Column("RegDate")]
        public virtual Nullable<DateTime> RegDate 
        {
            get { return  _RegDate; }
            set 
            {  
                _RegDate = value;
                OnPropertyChanged("RegDate"); 
            }
        }

        /// <summary>
        /// Column: EditDate
        /// </summary>
        private Nullable<DateTime> _EditDate;

        [Column("EditDate")]
        public virtual Nullable<DateTime> EditDate 
        {
            get { return  _EditDate; }
            set 
            {  
                _EditDate = value;
                OnPropertyChanged("EditDate"); 
            }
        }

        /// <summary>
        /// Column: Status
        /// </summary>
        private Nullable<short> _Status;

        /// <summary>
        /// Status here has the same nullable short type as Import_Message.Status, but nothing in
        /// these mappings relates the two columns.
        /// </summary>
        [Column("Status")]
        public virtual Nullable<short> Status 
        {
            get { return  _Status; }
            set 
            {  
                _Status = value;
                OnPropertyChanged("Status"); 
            }
        }

        /// <summary>
        /// Column: TransMainRef
        /// </summary>
        private Nullable<int> _TransMainRef;

        [Column("TransMainRef")]
        public virtual Nullable<int> TransMainRef 
        {
            get { return  _TransMainRef; }
            set 
            {  
                _TransMainRef = value;
                OnPropertyChanged("TransMainRef"); 
            }
        }

        /// <summary>
        /// Column: HourActivityRef
        /// </summary>
        private Nullable<int> _HourActivityRef;

        [Column("HourActivityRef")]
        public virtual Nullable<int> HourActivityRef 
        {
            get { return  _HourActivityRef; }
            set 
            {  
                _HourActivityRef = value;
                OnPropertyChanged("HourActivityRef"); 
            }
        }

        /// <summary>
        /// Column: TransType
        /// </summary>
        private Nullable<int> _TransType;

        [Column("TransType")]
        public virtual Nullable<int> TransType 
        {
            get { return  _TransType; }
            set 
            {  
                _TransType = value;
                OnPropertyChanged("TransType"); 
            }
        }

        /// <summary>
        /// Column: EmployeeRef
        /// </summary>
        private Nullable<int> _EmployeeRef;

        [Column("EmployeeRef")]
        public virtual Nullable<int> EmployeeRef 
        {
            get { return  _EmployeeRef; }
            set 
            {  
                _EmployeeRef = value;
                OnPropertyChanged("EmployeeRef"); 
            }
        }

        /// <summary>
        /// Column: Date
        /// </summary>
        private Nullable<DateTime> _Date;

        /// <summary>
        /// Date, FromTime and ToTime are three separate nullable DateTime columns. Nothing here
        /// keeps FromTime and ToTime on the day held in Date or checks their order, so ToTime.Value
        /// - FromTime.Value can be negative. For instance, FromTime 17:00 and ToTime 08:00 on the
        /// same day give a TimeSpan of minus nine hours.
        /// </summary>
        [Column("Date")]
        public virtual Nullable<DateTime> Date 
        {
            get { return  _Date; }
            set 
            {  
                _Date = value;
                OnPropertyChanged("Date"); 
            }
        }

        /// <summary>
        /// Column: FromTime
        /// </summary>
        private Nullable<DateTime> _FromTime;

        [Column("FromTime")]
        public virtual Nullable<DateTime> FromTime 
        {
            get { return  _FromTime; }
            set 
            {  
                _FromTime = value;
                OnPropertyChanged("FromTime"); 
            }
        }

        /// <summary>
        /// Column: ToTime
        /// </summary>
        private Nullable<DateTime> _ToTime;

        [Column("ToTime")]
        public virtual Nullable<DateTime> ToTime 
        {
            get { return  _ToTime; }
            set 
            {  
                _ToTime = value;
                OnPropertyChanged("ToTime"); 
            }
        }

        /// <summary>
        /// Column: Amount
        /// </summary>
        private Nullable<decimal> _Amount;

        /// <summary>
        /// Amount is decimal here but double on Import_TransInvoice, so moving a value between them
        /// needs an explicit cast. Converting a double to decimal throws OverflowException for
        /// values outside the decimal range.
        /// </summary>
        [Column("Amount")]
        public virtual Nullable<decimal> Amount 
        {
            get { return  _Amount; }
            set 
            {  
                _Amount = value;
                OnPropertyChanged("Amount"); 
            }
        }

        /// <summary>
        /// Column: Dim1
        /// </summary>
        private Nullable<int> _Dim1;

        /// <summary>
        /// Dim1 through Dim10 are ten parallel nullable integer columns with identical getters and
        /// setters. Each is mapped and notified on its own, and the class links none of them to
        /// another entity.
        /// </summary>
        [Column("Dim1")]
        public virtual Nullable<int> Dim1 
        {
            get { return  _Dim1; }
            set 
            {  
                _Dim1 = value;
                OnPropertyChanged("Dim1"); 
            }
        }

        /// <summary>
        /// Column: Dim2
        /// </summary>
        private Nullable<int> _Dim2;

        [Column("Dim2")]
        public virtual Nullable<int> Dim2 
        {
            get { return  _Dim2; }
            set 
            {  
                _Dim2 = value;
                OnPropertyChanged("Dim2"); 
            }
        }

        /// <summary>
        /// Column: Dim3
        /// </summary>
        private Nullable<int> _Dim3;

        [Column("Dim3")]
        public virtual Nullable<int> Dim3 
        {
            get { return  _Dim3; }
            set 
            {  
                _Dim3 = value;
                OnPropertyChanged("Dim3"); 
            }
        }

        /// <summary>
        /// Column: Dim4
        /// </summary>
        private Nullable<int> _Dim4;

        [Column("Dim4")]
        public virtual Nullable<int> Dim4 
        {
            get { return  _Dim4; }
            set 
            {  
                _Dim4 = value;
                OnPropertyChanged("Dim4"); 
            }
        }

        /// <summary>
        /// Column: Dim5
        /// </summary>
        private Nullable<int> _Dim5;

        [Column("Dim5")]
        public virtual Nullable<int> Dim5 
        {
            get { return  _Dim5; }
            set 
            {  
                _Dim5 = value;
                OnPropertyChanged("Dim5"); 
            }
        }

        /// <summary>
        /// Column: Dim6
        /// </summary>
        private Nullable<int> _Dim6;

        [Column("Dim6")]
        public virtual Nullable<int> Dim6 
        {
            get { return  _Dim6; }
            set 
            {  
                _Dim6 = value;
                OnPropertyChanged("Dim6"); 
            }
        }

        /// <summary>
        /// Column: Dim7
        /// </summary>
        private Nullable<int> _Dim7;

        [Column("Dim7")]
        public virtual Nullable<int> Dim7 
        {
            get { return  _Dim7; }
            set 
            {  
                _Dim7 = value;
                OnPropertyChanged("Dim7"); 
            }
        }

        /// <summary>
        /// Column: Dim8
        /// </summary>
        private Nullable<int> _Dim8;

        [Column("Dim8")]
        public virtual Nullable<int> Dim8 
        {
            get { return  _Dim8; }
            set 
            {  
                _Dim8 = value;
                OnPropertyChanged("Dim8"); 
            }
        }

        /// <summary>
        /// Column: Dim9
        /// </summary>
        private Nullable<int> _Dim9;

        [Column("Dim9")]
        public virtual Nullable<int> Dim9 
        {
            get { return  _Dim9; }
            set 
            {  
                _Dim9 = value;
                OnPropertyChanged("Dim9"); 
            }
        }

        /// <summary>
        /// Column: Dim10
        /// </summary>
        private Nullable<int> _Dim10;

        [Column("Dim10")]
        public virtual Nullable<int> Dim10 
        {
            get { return  _Dim10; }
            set 
            {  
                _Dim10 = value;
                OnPropertyChanged("Dim10"); 
            }
        }

        /// <summary>
        /// Column: CustomerRef
        /// </summary>
        private Nullable<int> _CustomerRef;

        [Column("CustomerRef")]
        public virtual Nullable<int> CustomerRef 
        {
            get { return  _CustomerRef; }
            set 
            {  
                _CustomerRef = value;
                OnPropertyChanged("CustomerRef"); 
            }
        }

        /// <summary>
        /// Column: OrderRef
        /// </summary>
        private Nullable<int> _OrderRef;

        [Column("OrderRef")]
        public virtual Nullable<int> OrderRef 
        {
            get { return  _OrderRef; }
            set 
            {  
                _OrderRef = value;
                OnPropertyChanged("OrderRef"); 
            }
        }

        /// <summary>
        /// Column: GroupArchiveRef
        /// </summary>
        private Nullable<int> _GroupArchiveRef;

        [Column("GroupArchiveRef")]
        public virtual Nullable<int> GroupArchiveRef 
        {
            get { return  _GroupArchiveRef; }
            set 
            {  
                _GroupArchiveRef = value;
                OnPropertyChanged("GroupArchiveRef"); 
            }
        }

        /// <summary>
        /// Column: Remark
        /// </summary>
        private string _Remark;

        /// <summary>
        /// Remark is limited to 255 characters under validation, while ExtRemark below has a far
        /// larger limit. Text longer than 255 characters passes validation only in ExtRemark.
        /// </summary>
        [MaxLength(255)]
        [Column("Remark")]
        public virtual string Remark 
        {
            get { return  _Remark; }
            set 
            {  
                _Remark = value;
                OnPropertyChanged("Remark"); 
            }
        }

        /// <summary>
        /// Column: ExtRemark
        /// </summary>
        private string _ExtRemark;

        [MaxLength(1073741823)]
        [Column("ExtRemark")]
        public virtual string ExtRemark 
        {
            get { return  _ExtRemark; }
            set 
            {  
                _ExtRemark = value;
                OnPropertyChanged("ExtRemark"); 
            }
        }

        /// <summary>
        /// Column: HourActivityCost
        /// </summary>
        private Nullable<decimal> _HourActivityCost;

        [Column("HourActivityCost")]
        public virtual Nullable<decimal> HourActivityCost 
        {
            get { return  _HourActivityCost; }
            set 
            {  
                _HourActivityCost = value;
                OnPropertyChanged("HourActivityCost"); 
            }
        }

        /// <summary>
        /// Column: RegionRef
        /// </summary>
        private string _RegionRef;

        /// <summary>
        /// RegionRef allows at most four characters: "ABCD" passes validation and "ABCDE" fails,
        /// although the setter stores either one.
        /// </summary>
        [MaxLength(4)]
        [Column("RegionRef")]
        public virtual string RegionRef 
        {
            get { return  _RegionRef; }
            set 
            {  
                _RegionRef = value;
                OnPropertyChanged("RegionRef"); 
            }
        }

        /// <summary>
        /// Column: ArticleRef
        /// </summary>
        private string _ArticleRef;

        [MaxLength(20)]
        [Column("ArticleRef")]
        public virtual string ArticleRef 
        {
            get { return  _ArticleRef; }
            set 
            {  
                _ArticleRef = value;
                OnPropertyChanged("ArticleRef"); 
            }
        }

        /// <summary>
        /// Column: DutyRef
        /// </summary>
        private Nullable<int> _DutyRef;

        /// <summary>
        /// DutyRef and Import_DutyRef are distinct columns. Only Import_DutyRef is named by the
        /// ForeignKey attributes, so DutyRef takes no part in the Import_Duty navigation.
        /// </summary>
        [Column("DutyRef")]
        public virtual Nullable<int> DutyRef 
        {
            get { return  _DutyRef; }
            set 
            {  
                _DutyRef = value;
                OnPropertyChanged("DutyRef"); 
            }
        }

        /// <summary>
        /// Column: InvoicePrice
        /// </summary>
        private Nullable<decimal> _InvoicePrice;

        /// <summary>
        /// InvoicePrice and InvoiceAmount are stored independently. No code here derives one from
        /// the other or from Amount and HourActivityCost, so each must be set explicitly.
        /// </summary>
        [Column("InvoicePrice")]
        public virtual Nullable<decimal> InvoicePrice 
        {
            get { return  _InvoicePrice; }
            set 
            {  
                _InvoicePrice = value;
                OnPropertyChanged("InvoicePrice"); 
            }
        }

        /// <summary>
        /// Column: InvoiceAmount
        /// </summary>
        private Nullable<decimal> _InvoiceAmount;

        [Column("InvoiceAmount")]
        public virtual Nullable<decimal> InvoiceAmount 
        {
            get { return  _InvoiceAmount; }
            set 
            {  
                _InvoiceAmount = value;
                OnPropertyChanged("InvoiceAmount"); 
            }
        }

        /// <summary>
        /// Column: Import_DutyRef
        /// </summary>
        private Nullable<int> _Import_DutyRef;

        /// <summary>
        /// This column carries the link to Import_Duty. It is named both by the ForeignKey on
        /// Import_Duty's collection and by the one on the Import_Duty property below. A null value
        /// with no duty object attached means the row belongs to no duty.
        /// </summary>
        [Column("Import_DutyRef")]
        public virtual Nullable<int> Import_DutyRef 
        {
            get { return  _Import_DutyRef; }
            set 
            {  
                _Import_DutyRef = value;
                OnPropertyChanged("Import_DutyRef"); 
            }
        }

        /// <summary>
        /// Column: ActivityRef
        /// </summary>
        private Nullable<int> _ActivityRef;

        [Column("ActivityRef")]
        public virtual Nullable<int> ActivityRef 
        {
            get { return  _ActivityRef; }
            set 
            {  
                _ActivityRef = value;
                OnPropertyChanged("ActivityRef"); 
            }
        }

        /// <summary>
        /// Column: ItemNo
        /// </summary>
        private string _ItemNo;

        [MaxLength(20)]
        [Column("ItemNo")]
        public virtual string ItemNo 
        {
            get { return  _ItemNo; }
            set 
            {  
                _ItemNo = value;
                OnPropertyChanged("ItemNo"); 
            }
        }

        /// <summary>
        /// Column: ApprovalUserAgent
        /// </summary>
        private string _ApprovalUserAgent;

        /// <summary>
        /// The approval columns are independent and nullable. Validation allows 100 characters in
        /// ApprovalUserAgent and 50 in ApprovalUserName, and nothing here sets them together with
        /// ApprovalStatus or ApprovalLevel.
        /// </summary>
        [MaxLength(100)]
        [Column("ApprovalUserAgent")]
        public virtual string ApprovalUserAgent 
        {
            get { return  _ApprovalUserAgent; }
            set 
            {  
                _ApprovalUserAgent = value;
                OnPropertyChanged("ApprovalUserAgent"); 
            }
        }

        /// <summary>
        /// Column: ApprovalUserName
        /// </summary>
        private string _ApprovalUserName;

        [MaxLength(50)]
        [Column("ApprovalUserName")]
        public virtual string ApprovalUserName 
        {
            get { return  _ApprovalUserName; }
            set 
            {  
                _ApprovalUserName = value;
                OnPropertyChanged("ApprovalUserName"); 
            }
        }

        /// <summary>
        /// Column: ApprovalStatus
        /// </summary>
        private Nullable<int> _ApprovalStatus;

        [Column("ApprovalStatus")]
        public virtual Nullable<int> ApprovalStatus 
        {
            get { return  _ApprovalStatus; }
            set 
            {  
                _ApprovalStatus = value;
                OnPropertyChanged("ApprovalStatus"); 
            }
        }

        /// <summary>
        /// Column: ApprovalLevel
        /// </summary>
        private Nullable<int> _ApprovalLevel;

        [Column("ApprovalLevel")]
        public virtual Nullable<int> ApprovalLevel 
        {
            get { return  _ApprovalLevel; }
            set 
            {  
                _ApprovalLevel = value;
                OnPropertyChanged("ApprovalLevel"); 
            }
        }

        /// <summary>
        /// Column: Import_ParentRef
        /// </summary>
        private Nullable<int> _Import_ParentRef;

        /// <summary>
        /// Import_ParentRef is a plain nullable integer with no navigation property, so no
        /// self-referencing relationship is declared here. Following it means looking up another
        /// row by the stored number.
        /// </summary>
        [Column("Import_ParentRef")]
        public virtual Nullable<int> Import_ParentRef 
        {
            get { return  _Import_ParentRef; }
            set 
            {  
                _Import_ParentRef = value;
                OnPropertyChanged("Import_ParentRef"); 
            }
        }

        /// <summary>
        /// Column: Reference
        /// </summary>
        private string _Reference;

        [MaxLength(100)]
        [Column("Reference")]
        public virtual string Reference 
        {
            get { return  _Reference; }
            set 
            {  
                _Reference = value;
                OnPropertyChanged("Reference"); 
            }
        }

        /// <summary>
        /// NotMapped, like the member of the same name on Import_Message: the text lives only on
        /// this instance and is absent after reloading.
        /// </summary>
        private string _ImportStatusMessage;

        [NotMapped]
        public virtual string ImportStatusMessage 
        {
            get { return _ImportStatusMessage; }
            set
            {
                _ImportStatusMessage = value;
                OnPropertyChanged("ImportStatusMessage");
            }
        }

        /// <summary>
        /// Starts null, like every collection here. Its ForeignKey names
        /// Import_TransInvoice.Import_TransMainRef on the child type, which pairs with the
        /// Import_TransMain navigation on the invoice side.
        /// </summary>
        private ICollection<Import_TransInvoice> _Import_TransInvoice;

        [ForeignKey("Import_TransMainRef")]
        public virtual ICollection<Import_TransInvoice> Import_TransInvoice 
        {
            get { return _Import_TransInvoice; }
            set
            {
                _Import_TransInvoice = value;
                OnPropertyChanged("Import_TransInvoice");
            }
        }

        /// <summary>
        /// Follows the same pattern for payroll rows: the attribute names a property called
        /// Import_TransMainRef on the child type, and the field stays null until a collection is
        /// assigned.
        /// </summary>
        private ICollection<Import_TransPayroll> _Import_TransPayroll;

        [ForeignKey("Import_TransMainRef")]
        public virtual ICollection<Import_TransPayroll> Import_TransPayroll 
        {
            get { return _Import_TransPayroll; }
            set
            {
                _Import_TransPayroll = value;
                OnPropertyChanged("Import_TransPayroll");
            }
        }

        /// <summary>
        /// Holds the owning duty. It may be null even when Import_DutyRef holds a number, if the
        /// duty was never loaded or assigned.
        /// </summary>
        private Import_Duty _Import_Duty;

        /// <summary>
        /// ForeignKey here names this class's own Import_DutyRef property. The setter stores the
        /// object and notifies but leaves Import_DutyRef unchanged, so code that sets one of the
        /// two must keep the other consistent.
        /// </summary>
        [ForeignKey("Import_DutyRef")]
        public virtual Import_Duty Import_Duty 
        {
            get { return _Import_Duty; }
            set
            {
                _Import_Duty = value;
                OnPropertyChanged("Import_Duty");
            }
        }
    }
    #endregion

    #endregion

    #endregion
}
