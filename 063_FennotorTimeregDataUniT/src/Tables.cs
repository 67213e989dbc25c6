/*
 * Maps three database tables to Entity Framework entity classes: Import_TransMain,
 * Import_TransPayroll and MessageTypes. Each mapped property stores its value in a private field
 * and then raises PropertyChanged with its own name, so bound views or listeners hear about every
 * assignment. Import_TransMain is the parent: its Import_TransInvoice and Import_TransPayroll
 * collections are joined through an Import_TransMainRef key on the child rows, and
 * Import_TransPayroll navigates back to its parent through that same key. Properties are virtual
 * so Entity Framework can build proxy subclasses over them for lazy loading and change tracking.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;

namespace Fennotor.Timereg.Data.UniT
{
    /// <summary>
    /// One row of the Import_TransMain table. Apart from the identity key and the navigation
    /// properties, every mapped column is nullable or a string, so Entity Framework writes null for
    /// any value the caller leaves unset.
    /// </summary>
    [Table("Import_TransMain")]
    public class Import_TransMain : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by every property setter in this class, with the property name passed as a string
        /// literal, so a renamed property must have its literal renamed too or listeners will watch
        /// a name that no longer exists.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Shared by all setters. When no listener is attached it returns without doing anything.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // The delegate is copied into a local before the null test, so a listener removed on
            // another thread between the test and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        private int _ID;
        /// <summary>
        /// The database assigns this key on insert, so any value set before SaveChanges is not sent
        /// for a new row. Entity Framework writes the generated value back through this setter
        /// afterwards, which raises the change event for ID.
        /// </summary>
        [Key, Column("ID"), DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int ID
        {
            get { return this._ID; }
            // The setter does not compare old and new values, so assigning the value a property
            // already holds still raises PropertyChanged. The same holds for every setter in this
            // document.
            set
            {
                this._ID = value;
                this.OnPropertyChanged("ID");
            }
        }

        private Nullable<int> _ImportAgentRef;
        [Column("ImportAgentRef")]
        public virtual Nullable<int> ImportAgentRef
        {
            get { return this._ImportAgentRef; }
            set
            {
                this._ImportAgentRef = value;
                this.OnPropertyChanged("ImportAgentRef");
            }
        }

        private Nullable<int> _ImportExternalID;
        [Column("ImportExternalID")]
        public virtual Nullable<int> ImportExternalID
        {
            get { return this._ImportExternalID; }
            set
            {
                this._ImportExternalID = value;
                this.OnPropertyChanged("ImportExternalID");
            }
        }

        private Nullable<int> _AdmUserRef;
        [Column("AdmUserRef")]
        public virtual Nullable<int> AdmUserRef
        {
            get { return this._AdmUserRef; }
            set
            {
                this._AdmUserRef = value;
                this.OnPropertyChanged("AdmUserRef");
            }
        }

        private Nullable<short> _UserChanged;
        [Column("UserChanged")]
        public virtual Nullable<short> UserChanged
        {
            get { return this._UserChanged; }
            set
            {
                this._UserChanged = value;
                this.OnPropertyChanged("UserChanged");
            }
        }

        private Nullable<System.DateTime> _RegDate;
        [Column("RegDate")]
        public virtual Nullable<System.DateTime> RegDate
        {
            get { return this._RegDate; }
            set
            {
                this._RegDate = value;
                this.OnPropertyChanged("RegDate");
            }
        }

        private Nullable<System.DateTime> _EditDate;
        [Column("EditDate")]
        public virtual Nullable<System.DateTime> EditDate
        {
            get { return this._EditDate; }
            set
            {
                this._EditDate = value;
                this.OnPropertyChanged("EditDate");
            }
        }

        private Nullable<short> _Status;
        [Column("Status")]
        public virtual Nullable<short> Status
        {
            get { return this._Status; }
            set
            {
                this._Status = value;
                this.OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// TransMainRef is a plain nullable column with no navigation property attached to it; it
        /// is separate from the ID key above.
        /// </summary>
        private Nullable<int> _TransMainRef;
        [Column("TransMainRef")]
        public virtual Nullable<int> TransMainRef
        {
            get { return this._TransMainRef; }
            set
            {
                this._TransMainRef = value;
                this.OnPropertyChanged("TransMainRef");
            }
        }

        private Nullable<int> _HourActivityRef;
        [Column("HourActivityRef")]
        public virtual Nullable<int> HourActivityRef
        {
            get { return this._HourActivityRef; }
            set
            {
                this._HourActivityRef = value;
                this.OnPropertyChanged("HourActivityRef");
            }
        }

        private Nullable<int> _TransType;
        [Column("TransType")]
        public virtual Nullable<int> TransType
        {
            get { return this._TransType; }
            set
            {
                this._TransType = value;
                this.OnPropertyChanged("TransType");
            }
        }

        private Nullable<int> _EmployeeRef;
        [Column("EmployeeRef")]
        public virtual Nullable<int> EmployeeRef
        {
            get { return this._EmployeeRef; }
            set
            {
                this._EmployeeRef = value;
                this.OnPropertyChanged("EmployeeRef");
            }
        }

        /// <summary>
        /// Date, FromTime and ToTime are stored exactly as given. The entity validates none of its
        /// properties, so no ordering between the two times is enforced by this class.
        /// </summary>
        private Nullable<System.DateTime> _Date;
        [Column("Date")]
        public virtual Nullable<System.DateTime> Date
        {
            get { return this._Date; }
            set
            {
                this._Date = value;
                this.OnPropertyChanged("Date");
            }
        }

        private Nullable<System.DateTime> _FromTime;
        [Column("FromTime")]
        public virtual Nullable<System.DateTime> FromTime
        {
            get { return this._FromTime; }
            set
            {
                this._FromTime = value;
                this.OnPropertyChanged("FromTime");
            }
        }

        private Nullable<System.DateTime> _ToTime;
        [Column("ToTime")]
        public virtual Nullable<System.DateTime> ToTime
        {
            get { return this._ToTime; }
            set
            {
                this._ToTime = value;
                this.OnPropertyChanged("ToTime");
            }
        }

        /// <summary>
        /// Stored as decimal here, while the payroll row's Amount is a double, so copying one into
        /// the other needs an explicit conversion.
        /// </summary>
        private Nullable<decimal> _Amount;
        [Column("Amount")]
        public virtual Nullable<decimal> Amount
        {
            get { return this._Amount; }
            set
            {
                this._Amount = value;
                this.OnPropertyChanged("Amount");
            }
        }

        /// <summary>
        /// Dim1 through Dim10 are ten parallel nullable int columns, each mapped by name to the
        /// column of the same name.
        /// </summary>
        private Nullable<int> _Dim1;
        [Column("Dim1")]
        public virtual Nullable<int> Dim1
        {
            get { return this._Dim1; }
            set
            {
                this._Dim1 = value;
                this.OnPropertyChanged("Dim1");
            }
        }

        private Nullable<int> _Dim2;
        [Column("Dim2")]
        public virtual Nullable<int> Dim2
        {
            get { return this._Dim2; }
            set
            {
                this._Dim2 = value;
                this.OnPropertyChanged("Dim2");
            }
        }

        private Nullable<int> _Dim3;
        [Column("Dim3")]
        public virtual Nullable<int> Dim3
        {
            get { return this._Dim3; }
            set
            {
                this._Dim3 = value;
                this.OnPropertyChanged("Dim3");
            }
        }

        private Nullable<int> _Dim4;
        [Column("Dim4")]
        public virtual Nullable<int> Dim4
        {
            get { return this._Dim4; }
            set
            {
                this._Dim4 = value;
                this.OnPropertyChanged("Dim4");
            }
        }

        private Nullable<int> _Dim5;
        [Column("Dim5")]
        public virtual Nullable<int> Dim5
        {
            get { return this._Dim5; }
            set
            {
                this._Dim5 = value;
                this.OnPropertyChanged("Dim5");
            }
        }

        private Nullable<int> _Dim6;
        [Column("Dim6")]
        public virtual Nullable<int> Dim6
        {
            get { return this._Dim6; }
            set
            {
                this._Dim6 = value;
                this.OnPropertyChanged("Dim6");
            }
        }

        private Nullable<int> _Dim7;
        [Column("Dim7")]
        public virtual Nullable<int> Dim7
        {
            get { return this._Dim7; }
            set
            {
                this._Dim7 = value;
                this.OnPropertyChanged("Dim7");
            }
        }

        private Nullable<int> _Dim8;
        [Column("Dim8")]
        public virtual Nullable<int> Dim8
        {
            get { return this._Dim8; }
            set
            {
                this._Dim8 = value;
                this.OnPropertyChanged("Dim8");
            }
        }

        private Nullable<int> _Dim9;
        [Column("Dim9")]
        public virtual Nullable<int> Dim9
        {
            get { return this._Dim9; }
            set
            {
                this._Dim9 = value;
                this.OnPropertyChanged("Dim9");
            }
        }

        private Nullable<int> _Dim10;
        [Column("Dim10")]
        public virtual Nullable<int> Dim10
        {
            get { return this._Dim10; }
            set
            {
                this._Dim10 = value;
                this.OnPropertyChanged("Dim10");
            }
        }

        private Nullable<int> _CustomerRef;
        [Column("CustomerRef")]
        public virtual Nullable<int> CustomerRef
        {
            get { return this._CustomerRef; }
            set
            {
                this._CustomerRef = value;
                this.OnPropertyChanged("CustomerRef");
            }
        }

        private Nullable<int> _OrderRef;
        [Column("OrderRef")]
        public virtual Nullable<int> OrderRef
        {
            get { return this._OrderRef; }
            set
            {
                this._OrderRef = value;
                this.OnPropertyChanged("OrderRef");
            }
        }

        private Nullable<int> _GroupArchiveRef;
        [Column("GroupArchiveRef")]
        public virtual Nullable<int> GroupArchiveRef
        {
            get { return this._GroupArchiveRef; }
            set
            {
                this._GroupArchiveRef = value;
                this.OnPropertyChanged("GroupArchiveRef");
            }
        }

        /// <summary>
        /// MaxLength is checked by Entity Framework validation during SaveChanges when validation
        /// is on. A 256-character remark then fails the save with a validation exception instead of
        /// being silently truncated.
        /// </summary>
        private string _Remark;
        [Column("Remark"), MaxLength(255)]
        public virtual string Remark
        {
            get { return this._Remark; }
            set
            {
                this._Remark = value;
                this.OnPropertyChanged("Remark");
            }
        }

        private string _ExtRemark;
        /// <summary>
        /// With this MaxLength, the length check only rejects strings longer than 1073741823
        /// characters.
        /// </summary>
        [Column("ExtRemark"), MaxLength(1073741823)]
        public virtual string ExtRemark
        {
            get { return this._ExtRemark; }
            set
            {
                this._ExtRemark = value;
                this.OnPropertyChanged("ExtRemark");
            }
        }

        private Nullable<decimal> _HourActivityCost;
        [Column("HourActivityCost")]
        public virtual Nullable<decimal> HourActivityCost
        {
            get { return this._HourActivityCost; }
            set
            {
                this._HourActivityCost = value;
                this.OnPropertyChanged("HourActivityCost");
            }
        }

        private string _RegionRef;
        /// <summary>
        /// Unlike the int-typed Ref columns, RegionRef is a string limited to 4 characters, so a
        /// 5-character value fails validation on save.
        /// </summary>
        [Column("RegionRef"), MaxLength(4)]
        public virtual string RegionRef
        {
            get { return this._RegionRef; }
            set
            {
                this._RegionRef = value;
                this.OnPropertyChanged("RegionRef");
            }
        }

        private string _ArticleRef;
        [Column("ArticleRef"), MaxLength(20)]
        public virtual string ArticleRef
        {
            get { return this._ArticleRef; }
            set
            {
                this._ArticleRef = value;
                this.OnPropertyChanged("ArticleRef");
            }
        }

        /// <summary>
        /// DutyRef is an ordinary column. The Import_Duty navigation is bound to Import_DutyRef
        /// instead, so changing DutyRef does not move that link.
        /// </summary>
        private Nullable<int> _DutyRef;
        [Column("DutyRef")]
        public virtual Nullable<int> DutyRef
        {
            get { return this._DutyRef; }
            set
            {
                this._DutyRef = value;
                this.OnPropertyChanged("DutyRef");
            }
        }

        private Nullable<decimal> _InvoicePrice;
        [Column("InvoicePrice")]
        public virtual Nullable<decimal> InvoicePrice
        {
            get { return this._InvoicePrice; }
            set
            {
                this._InvoicePrice = value;
                this.OnPropertyChanged("InvoicePrice");
            }
        }

        private Nullable<decimal> _InvoiceAmount;
        [Column("InvoiceAmount")]
        public virtual Nullable<decimal> InvoiceAmount
        {
            get { return this._InvoiceAmount; }
            set
            {
                this._InvoiceAmount = value;
                this.OnPropertyChanged("InvoiceAmount");
            }
        }

        /// <summary>
        /// Foreign key value behind the Import_Duty navigation property. Null means the row points
        /// to no Import_Duty.
        /// </summary>
        private Nullable<int> _Import_DutyRef;
        [Column("Import_DutyRef")]
        public virtual Nullable<int> Import_DutyRef
        {
            get { return this._Import_DutyRef; }
            set
            {
                this._Import_DutyRef = value;
                this.OnPropertyChanged("Import_DutyRef");
            }
        }

        private Nullable<int> _ActivityRef;
        [Column("ActivityRef")]
        public virtual Nullable<int> ActivityRef
        {
            get { return this._ActivityRef; }
            set
            {
                this._ActivityRef = value;
                this.OnPropertyChanged("ActivityRef");
            }
        }

        private string _ItemNo;
        [Column("ItemNo"), MaxLength(20)]
        public virtual string ItemNo
        {
            get { return this._ItemNo; }
            set
            {
                this._ItemNo = value;
                this.OnPropertyChanged("ItemNo");
            }
        }

        private string _ApprovalUserAgent;
        [Column("ApprovalUserAgent"), MaxLength(100)]
        public virtual string ApprovalUserAgent
        {
            get { return this._ApprovalUserAgent; }
            set
            {
                this._ApprovalUserAgent = value;
                this.OnPropertyChanged("ApprovalUserAgent");
            }
        }

        private string _ApprovalUserName;
        [Column("ApprovalUserName"), MaxLength(50)]
        public virtual string ApprovalUserName
        {
            get { return this._ApprovalUserName; }
            set
            {
                this._ApprovalUserName = value;
                this.OnPropertyChanged("ApprovalUserName");
            }
        }

        private Nullable<int> _ApprovalStatus;
        [Column("ApprovalStatus")]
        public virtual Nullable<int> ApprovalStatus
        {
            get { return this._ApprovalStatus; }
            set
            {
                this._ApprovalStatus = value;
                this.OnPropertyChanged("ApprovalStatus");
            }
        }

        private Nullable<int> _ApprovalLevel;
        [Column("ApprovalLevel")]
        public virtual Nullable<int> ApprovalLevel
        {
            get { return this._ApprovalLevel; }
            set
            {
                this._ApprovalLevel = value;
                this.OnPropertyChanged("ApprovalLevel");
            }
        }

        /// <summary>
        /// Import_ParentRef is stored as a plain nullable int. No navigation property is declared
        /// for it, so any lookup through it has to be done by the caller.
        /// </summary>
        private Nullable<int> _Import_ParentRef;
        [Column("Import_ParentRef")]
        public virtual Nullable<int> Import_ParentRef
        {
            get { return this._Import_ParentRef; }
            set
            {
                this._Import_ParentRef = value;
                this.OnPropertyChanged("Import_ParentRef");
            }
        }


        /// <summary>
        /// NotMapped keeps this property out of the table, so it is never loaded from or saved to
        /// the database. A value set here exists only on this in-memory instance and is gone when
        /// the row is read again, although setting it still raises PropertyChanged.
        /// </summary>
        private string _ImportStatusMessage;
        [NotMapped]
        public virtual string ImportStatusMessage
        {
            get { return this._ImportStatusMessage; }
            set
            {
                this._ImportStatusMessage = value;
                this.OnPropertyChanged("ImportStatusMessage");
            }
        }
        

        /// <summary>
        /// The ForeignKey attribute on a collection names the key property on the child type, here
        /// Import_TransMainRef on each invoice row. Nothing in this class creates the collection,
        /// so on an instance built with new it stays null until it is assigned. A caller must
        /// assign a collection before adding children to it.
        /// </summary>
        private ICollection<Import_TransInvoice> _Import_TransInvoice;
        [ForeignKey("Import_TransMainRef")]
        public virtual ICollection<Import_TransInvoice> Import_TransInvoice
        {
            get { return this._Import_TransInvoice; }
            set
            {
                this._Import_TransInvoice = value;
                this.OnPropertyChanged("Import_TransInvoice");
            }
        }

        /// <summary>
        /// This collection pairs with Import_TransPayroll.Import_TransMain. Both sides use
        /// Import_TransMainRef, so Entity Framework treats them as two ends of one relationship.
        /// </summary>
        private ICollection<Import_TransPayroll> _Import_TransPayroll;
        [ForeignKey("Import_TransMainRef")]
        public virtual ICollection<Import_TransPayroll> Import_TransPayroll
        {
            get { return this._Import_TransPayroll; }
            set
            {
                this._Import_TransPayroll = value;
                this.OnPropertyChanged("Import_TransPayroll");
            }
        }

        /// <summary>
        /// Both this reference and Import_DutyRef can be set independently. Until Entity Framework
        /// detects changes, for example during SaveChanges, they may disagree, and it then
        /// reconciles them.
        /// </summary>
        private Import_Duty _Import_Duty;
        [ForeignKey("Import_DutyRef")]
        public virtual Import_Duty Import_Duty
        {
            get { return this._Import_Duty; }
            set
            {
                this._Import_Duty = value;
                this.OnPropertyChanged("Import_Duty");
            }
        }
    }

    /// <summary>
    /// A child row of Import_TransMain. The Key attribute, not the position of ID among the
    /// properties, makes ID the primary key.
    /// </summary>
    [Table("Import_TransPayroll")]
    public class Import_TransPayroll : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// TransPayrollRef is a plain nullable column with no navigation property declared for it.
        /// </summary>
        private Nullable<int> _TransPayrollRef;
        [Column("TransPayrollRef")]
        public virtual Nullable<int> TransPayrollRef
        {
            get { return this._TransPayrollRef; }
            set
            {
                this._TransPayrollRef = value;
                this.OnPropertyChanged("TransPayrollRef");
            }
        }

        private Nullable<int> _GridColRef;
        [Column("GridColRef")]
        public virtual Nullable<int> GridColRef
        {
            get { return this._GridColRef; }
            set
            {
                this._GridColRef = value;
                this.OnPropertyChanged("GridColRef");
            }
        }

        /// <summary>
        /// Amount is a double while Rate and Cost are decimal. C# does not multiply double by
        /// decimal implicitly, so computing Amount times Rate needs a cast, for example
        /// (decimal)Amount * Rate.
        /// </summary>
        private Nullable<double> _Amount;
        [Column("Amount")]
        public virtual Nullable<double> Amount
        {
            get { return this._Amount; }
            set
            {
                this._Amount = value;
                this.OnPropertyChanged("Amount");
            }
        }

        private Nullable<decimal> _Rate;
        [Column("Rate")]
        public virtual Nullable<decimal> Rate
        {
            get { return this._Rate; }
            set
            {
                this._Rate = value;
                this.OnPropertyChanged("Rate");
            }
        }

        private Nullable<decimal> _Cost;
        [Column("Cost")]
        public virtual Nullable<decimal> Cost
        {
            get { return this._Cost; }
            set
            {
                this._Cost = value;
                this.OnPropertyChanged("Cost");
            }
        }

        /// <summary>
        /// Because this key is nullable, the relationship to Import_TransMain is optional. A
        /// payroll row with null here has no parent and does not appear in any parent's
        /// Import_TransPayroll collection.
        /// </summary>
        private Nullable<int> _Import_TransMainRef;
        [Column("Import_TransMainRef")]
        public virtual Nullable<int> Import_TransMainRef
        {
            get { return this._Import_TransMainRef; }
            set
            {
                this._Import_TransMainRef = value;
                this.OnPropertyChanged("Import_TransMainRef");
            }
        }

        private int _ID;
        /// <summary>
        /// The database assigns the key on insert, the same as in Import_TransMain.
        /// </summary>
        [Column("ID"), DatabaseGenerated(DatabaseGeneratedOption.Identity), Key]
        public virtual int ID
        {
            get { return this._ID; }
            set
            {
                this._ID = value;
                this.OnPropertyChanged("ID");
            }
        }

        /// <summary>
        /// Navigation back to the owning Import_TransMain. It resolves through Import_TransMainRef,
        /// so when that key is null this reference has no row to load.
        /// </summary>
        private Import_TransMain _Import_TransMain;
        [ForeignKey("Import_TransMainRef")]
        public virtual Import_TransMain Import_TransMain
        {
            get { return this._Import_TransMain; }
            set
            {
                this._Import_TransMain = value;
                this.OnPropertyChanged("Import_TransMain");
            }
        }
    }

    /// <summary>
    /// Maps the MessageTypes table, which holds an ID and a description per row.
    /// </summary>
    [Table("MessageTypes")]
    public class MessageType : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        private int _ID;
        /// <summary>
        /// DatabaseGeneratedOption.None means the database does not generate this key, so the
        /// caller must set ID before inserting. An unset ID goes in as 0, and a second row with an
        /// ID already in the table fails on the primary key.
        /// </summary>
        [Key, Column("ID"), DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int ID
        {
            get { return this._ID; }
            set
            {
                this._ID = value;
                this.OnPropertyChanged("ID");
            }
        }

        private string _Description;
        /// <summary>
        /// Descriptions over 150 characters fail Entity Framework validation when SaveChanges runs
        /// with validation on.
        /// </summary>
        [Column("Description"), MaxLength(150)]
        public virtual string Description
        {
            get { return this._Description; }
            set
            {
                this._Description = value;
                this.OnPropertyChanged("Description");
            }
        }
    }
}
