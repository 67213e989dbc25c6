/*
 * Six entity classes map rows of six database tables onto objects through data-annotation
 * attributes, and each one reports every property write through INotifyPropertyChanged. Each
 * setter stores the new value in its private backing field and then calls its own class's
 * OnPropertyChanged with the property name, so subscribers read the updated value when the event
 * fires. The classes share no state and hold no references to one another; rows in different
 * tables are tied only by matching int values such as the columns ending in Ref. Every mapped
 * property is virtual, so subclasses can override it.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    
    /// <summary>
    /// The Table attribute sets the table name. None of Duty's Column attributes gives a TypeName,
    /// so each column's database type follows from the CLR type of its property.
    /// </summary>
    [Table("Duty")]
    public class Duty : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for the key, written only by the ID setter so that listeners are notified.
        /// </summary>
        private int _ID;
    
        private System.Nullable<int> _EmployeeNumber;
    
        /// <summary>
        /// Both timestamps are nullable and set independently, so a row may carry either one alone
        /// or neither.
        /// </summary>
        private System.Nullable<System.DateTime> _RegTouchIn;
    
        private System.Nullable<System.DateTime> _RegTouchOut;
    
        /// <summary>
        /// Ended and Approved are stored as nullable ints rather than booleans, so any int value,
        /// or null, passes through unchanged.
        /// </summary>
        private System.Nullable<int> _Ended;
    
        private System.Nullable<int> _Approved;
    
        private System.Nullable<int> _ActivityID;
    
        private System.Nullable<int> _ActivityTypeRef;
    #region Notifying Properties
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is copied to a local before the null check, so a listener that unsubscribes on
        /// another thread between the check and the call cannot cause a NullReferenceException.
        /// With no subscribers the call does nothing.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    #endregion
    
        /// <summary>
        /// DatabaseGeneratedOption.None means the database does not produce ID. The caller must
        /// assign a unique value before inserting, and a new Duty left at the default of 0 would be
        /// saved with key 0.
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
                // The field is written before the event is raised, so handlers see the new value.
                // The event fires on every assignment, even when the value is the same as before.
                _ID = value;
                OnPropertyChanged("ID");
            }
        }
    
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
    
    }
}
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    
    /// <summary>
    /// Unlike Duty, these Column attributes pin the SQL types explicitly as int, varchar, smallint
    /// and datetime.
    /// </summary>
    [Table("Employee_Category")]
    public class Employee_Category : INotifyPropertyChanged
    {
        private int _ID;
    
        private string _CategoryName;
    
        private Nullable<short> _CategoryType;
    
        private Nullable<System.DateTime> _LastEdit;
    #region Notifying Properties
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    #endregion
    
        /// <summary>
        /// As with Duty, ID is not generated by the database, so the caller supplies it.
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
        /// MaxLength(255) is metadata for validation and schema. The setter itself accepts a string
        /// of any length, and null as well.
        /// </summary>
        [MaxLength(255)]
        [Column("CategoryName", TypeName="varchar")]
        public virtual string CategoryName
        {
            get
            {
                return _CategoryName;
            }
            set
            {
                _CategoryName = value;
                OnPropertyChanged("CategoryName");
            }
        }
    
        /// <summary>
        /// The CLR short matches the smallint column, so a value outside the short range cannot be
        /// assigned here at all.
        /// </summary>
        [Column("CategoryType", TypeName="smallint")]
        public virtual Nullable<short> CategoryType
        {
            get
            {
                return _CategoryType;
            }
            set
            {
                _CategoryType = value;
                OnPropertyChanged("CategoryType");
            }
        }
    
        /// <summary>
        /// No setter in this class stamps LastEdit automatically; callers must assign it
        /// themselves.
        /// </summary>
        [Column("LastEdit", TypeName="datetime")]
        public virtual Nullable<System.DateTime> LastEdit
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
    
    }
}
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    
    /// <summary>
    /// A link row holds two nullable int references and nothing else. There are no navigation
    /// properties or ForeignKey attributes, so pairing it with other rows happens by matching
    /// values in queries.
    /// </summary>
    [Table("Employee_Category_link")]
    public class Employee_Category_link : INotifyPropertyChanged
    {
        private Nullable<int> _EmployeeCategoryRef;
    
        private Nullable<int> _EmployeeNumberRef;
    
        private int _ID;
    #region Notifying Properties
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    #endregion
    
        /// <summary>
        /// Nullable, so a link row can exist with this side unset.
        /// </summary>
        [Column("EmployeeCategoryRef", TypeName="int")]
        public virtual Nullable<int> EmployeeCategoryRef
        {
            get
            {
                return _EmployeeCategoryRef;
            }
            set
            {
                _EmployeeCategoryRef = value;
                OnPropertyChanged("EmployeeCategoryRef");
            }
        }
    
        [Column("EmployeeNumberRef", TypeName="int")]
        public virtual Nullable<int> EmployeeNumberRef
        {
            get
            {
                return _EmployeeNumberRef;
            }
            set
            {
                _EmployeeNumberRef = value;
                OnPropertyChanged("EmployeeNumberRef");
            }
        }
    
        /// <summary>
        /// Identity means the database assigns ID on insert. A new link row can therefore leave ID
        /// at 0, unlike the caller-assigned keys of Duty and Employee_Category.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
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
    
    }
}
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    
    /// <summary>
    /// The class name differs from the table it maps to. The Table attribute, not the class name,
    /// decides that these rows come from Activities_Category_link.
    /// </summary>
    [Table("Activities_Category_link")]
    public class HourActivityCategoryLink : INotifyPropertyChanged
    {
        private Nullable<int> _ActivityIdRef;
    
        private Nullable<int> _EmployeeCategoryRef;
    
        private int _ID;
    #region Notifying Properties
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    #endregion
    
        /// <summary>
        /// The column and property are spelled ActivityIdRef, which differs in case from Duty's
        /// ActivityID. Queries must use this exact name.
        /// </summary>
        [Column("ActivityIdRef", TypeName="int")]
        public virtual Nullable<int> ActivityIdRef
        {
            get
            {
                return _ActivityIdRef;
            }
            set
            {
                _ActivityIdRef = value;
                OnPropertyChanged("ActivityIdRef");
            }
        }
    
        [Column("EmployeeCategoryRef", TypeName="int")]
        public virtual Nullable<int> EmployeeCategoryRef
        {
            get
            {
                return _EmployeeCategoryRef;
            }
            set
            {
                _EmployeeCategoryRef = value;
                OnPropertyChanged("EmployeeCategoryRef");
            }
        }
    
        /// <summary>
        /// This key is also database-generated, so new rows leave it unset and the value comes from
        /// the insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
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
    
    }
}
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    
    /// <summary>
    /// A template row holds only an ID, a name and an edit time. Its detail rows are not reachable
    /// from here; they are found by filtering HoursRegTemplateDetail on TemplateIDRef.
    /// </summary>
    [Table("HoursRegTemplate")]
    public class HoursRegTemplate : INotifyPropertyChanged
    {
        private int _TemplateID;
    
        private string _TemplateName;
    
        private Nullable<System.DateTime> _LastEdit;
    #region Notifying Properties
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    #endregion
    
        /// <summary>
        /// TemplateID is caller-assigned (None), like Duty and Employee_Category and unlike the
        /// identity keys of the two link tables.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("TemplateID", TypeName="int")]
        public virtual int TemplateID
        {
            get
            {
                return _TemplateID;
            }
            set
            {
                _TemplateID = value;
                OnPropertyChanged("TemplateID");
            }
        }
    
        /// <summary>
        /// The 200-character limit is metadata only; this setter does not truncate or reject longer
        /// names.
        /// </summary>
        [MaxLength(200)]
        [Column("TemplateName", TypeName="varchar")]
        public virtual string TemplateName
        {
            get
            {
                return _TemplateName;
            }
            set
            {
                _TemplateName = value;
                OnPropertyChanged("TemplateName");
            }
        }
    
        /// <summary>
        /// LastEdit is set only by explicit assignment, as in Employee_Category.
        /// </summary>
        [Column("LastEdit", TypeName="datetime")]
        public virtual Nullable<System.DateTime> LastEdit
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
    
    }
}
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    
    /// <summary>
    /// Each detail row ties one activity reference to one template reference through plain nullable
    /// ints, with no collection or navigation property linking it to HoursRegTemplate.
    /// </summary>
    [Table("HoursRegTemplateDetails")]
    public class HoursRegTemplateDetail : INotifyPropertyChanged
    {
        private int _TemplateDetailsID;
    
        private Nullable<int> _TemplateIDRef;
    
        private Nullable<int> _ActivityIDRef;
    
        private Nullable<int> _sorting;
    #region Notifying Properties
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    #endregion
    
        /// <summary>
        /// The detail key is caller-assigned as well, so inserting two details with the same
        /// TemplateDetailsID collides on the key.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("TemplateDetailsID", TypeName="int")]
        public virtual int TemplateDetailsID
        {
            get
            {
                return _TemplateDetailsID;
            }
            set
            {
                _TemplateDetailsID = value;
                OnPropertyChanged("TemplateDetailsID");
            }
        }
    
        /// <summary>
        /// Nullable, so a detail row can exist without belonging to any template.
        /// </summary>
        [Column("TemplateIDRef", TypeName="int")]
        public virtual Nullable<int> TemplateIDRef
        {
            get
            {
                return _TemplateIDRef;
            }
            set
            {
                _TemplateIDRef = value;
                OnPropertyChanged("TemplateIDRef");
            }
        }
    
        [Column("ActivityIDRef", TypeName="int")]
        public virtual Nullable<int> ActivityIDRef
        {
            get
            {
                return _ActivityIDRef;
            }
            set
            {
                _ActivityIDRef = value;
                OnPropertyChanged("ActivityIDRef");
            }
        }
    
        /// <summary>
        /// The property name is lowercase to match the column exactly. Because the column is
        /// nullable, any ordering by it must decide where rows without a value go.
        /// </summary>
        [Column("sorting", TypeName="int")]
        public virtual Nullable<int> sorting
        {
            get
            {
                return _sorting;
            }
            set
            {
                _sorting = value;
                OnPropertyChanged("sorting");
            }
        }
    
    }
}
