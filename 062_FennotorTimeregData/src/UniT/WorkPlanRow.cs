/*
 * Holds one row of the WorkPlanRows table as an Entity Framework code-first entity, each column
 * kept in a private field and exposed through a virtual property whose setter stores the value and
 * then raises PropertyChanged. Besides its own columns, a row links to three things through pairs
 * of a nullable key column and a navigation property: a WorkPlan through WorkPlanRef, a
 * WorkPlanRecurrence through RecurrenceRef, and another WorkPlanRow through ParentRowRef. That
 * last pair, together with ChildRows, lets rows form a tree inside one table. Entity Framework
 * keeps each key column and its navigation in step when it detects changes, so either side can be
 * set; only ID is generated by the database.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    
    /// <summary>
    /// The table name is plural while the class name is singular; this attribute is what ties them
    /// together.
    /// </summary>
    [TableAttribute("WorkPlanRows")]
    public class WorkPlanRow : INotifyPropertyChanged
    {
        /// <summary>
        /// Each reference key is nullable, so a row may stand without a work plan, a recurrence or
        /// a parent; null in the column means no link.
        /// </summary>
        private Nullable<int> _WorkPlanRef;
        private Nullable<int> _Type;
        private Nullable<int> _AdmUserRef;
        private Nullable<System.DateTime> _Created;
        private Nullable<System.DateTime> _LastEdit;
        /// <summary>
        /// Key of the parent row in the same table; null for a top-level row.
        /// </summary>
        private Nullable<int> _ParentRowRef;
        /// <summary>
        /// Matches a WorkPlanRecurrence ID; that recurrence's Rows collection is built from this
        /// column.
        /// </summary>
        private Nullable<int> _RecurrenceRef;
        private string _Description;
        private Nullable<System.DateTime> _Date;
        private Nullable<System.DateTime> _TimeStart;
        private Nullable<System.DateTime> _TimeEnd;
        /// <summary>
        /// Decimal keeps the stored amount exact instead of rounding it as a binary floating type
        /// would.
        /// </summary>
        private Nullable<decimal> _Duration;
        private Nullable<int> _OrderRef;
        private Nullable<int> _EmployeeRef;
        private Nullable<int> _CustomerRef;
        private Nullable<int> _ActivityRef;
        private Nullable<int> _HourActivityRef;
        /// <summary>
        /// The ten Dim columns are plain nullable integers with no navigation attached, so nothing
        /// in this class ties them to another table.
        /// </summary>
        private Nullable<int> _Dim1;
        private Nullable<int> _Dim2;
        private Nullable<int> _Dim3;
        private Nullable<int> _Dim4;
        private Nullable<int> _Dim5;
        private Nullable<int> _Dim6;
        private Nullable<int> _Dim7;
        private Nullable<int> _Dim8;
        private Nullable<int> _Dim9;
        private Nullable<int> _Dim10;
        private string _Reference;
        /// <summary>
        /// Zero on a new row until the database assigns the identity on insert.
        /// </summary>
        private int _ID;
        private WorkPlan _WorkPlan;
        private WorkPlanRecurrence _Recurrence;
        private WorkPlanRow _ParentRow;
        /// <summary>
        /// Null on a new row until Entity Framework loads the children or a caller assigns a
        /// collection.
        /// </summary>
        private ICollection<WorkPlanRow> _ChildRows;
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; the string passed must equal the
        /// property name, because bindings and other listeners match on it.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        
        /// <summary>
        /// DatabaseGeneratedOption.None means the value held by the object is written on insert and
        /// update rather than produced by the database; this applies to every column below except
        /// ID.
        /// </summary>
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("WorkPlanRef")]
        public virtual Nullable<int> WorkPlanRef
        {
            get
            {
                return this._WorkPlanRef;
            }
            // The setter notifies after storing, so a handler that reads WorkPlanRef sees the new
            // value; it fires even when the value did not change.
            set
            {
                this._WorkPlanRef = value;
                this.OnPropertyChanged("WorkPlanRef");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Type")]
        public virtual Nullable<int> Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
                this.OnPropertyChanged("Type");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("AdmUserRef")]
        public virtual Nullable<int> AdmUserRef
        {
            get
            {
                return this._AdmUserRef;
            }
            set
            {
                this._AdmUserRef = value;
                this.OnPropertyChanged("AdmUserRef");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Created")]
        public virtual Nullable<System.DateTime> Created
        {
            get
            {
                return this._Created;
            }
            set
            {
                this._Created = value;
                this.OnPropertyChanged("Created");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("LastEdit")]
        public virtual Nullable<System.DateTime> LastEdit
        {
            get
            {
                return this._LastEdit;
            }
            set
            {
                this._LastEdit = value;
                this.OnPropertyChanged("LastEdit");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("ParentRowRef")]
        public virtual Nullable<int> ParentRowRef
        {
            get
            {
                return this._ParentRowRef;
            }
            set
            {
                this._ParentRowRef = value;
                this.OnPropertyChanged("ParentRowRef");
            }
        }
        
        /// <summary>
        /// Setting this number alone or setting Recurrence alone both link the row; during change
        /// detection Entity Framework copies the key from the navigation when the navigation is
        /// set.
        /// </summary>
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("RecurrenceRef")]
        public virtual Nullable<int> RecurrenceRef
        {
            get
            {
                return this._RecurrenceRef;
            }
            set
            {
                this._RecurrenceRef = value;
                this.OnPropertyChanged("RecurrenceRef");
            }
        }
        
        /// <summary>
        /// A description longer than 200 characters fails Entity Framework validation at
        /// SaveChanges.
        /// </summary>
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [MaxLengthAttribute(200)]
        [ColumnAttribute("Description")]
        public virtual string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
                this.OnPropertyChanged("Description");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Date")]
        public virtual Nullable<System.DateTime> Date
        {
            get
            {
                return this._Date;
            }
            set
            {
                this._Date = value;
                this.OnPropertyChanged("Date");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("TimeStart")]
        public virtual Nullable<System.DateTime> TimeStart
        {
            get
            {
                return this._TimeStart;
            }
            set
            {
                this._TimeStart = value;
                this.OnPropertyChanged("TimeStart");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("TimeEnd")]
        public virtual Nullable<System.DateTime> TimeEnd
        {
            get
            {
                return this._TimeEnd;
            }
            set
            {
                this._TimeEnd = value;
                this.OnPropertyChanged("TimeEnd");
            }
        }
        
        /// <summary>
        /// The setter stores Duration as given and derives nothing from TimeStart or TimeEnd, so
        /// keeping the three consistent is up to the caller.
        /// </summary>
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Duration")]
        public virtual Nullable<decimal> Duration
        {
            get
            {
                return this._Duration;
            }
            set
            {
                this._Duration = value;
                this.OnPropertyChanged("Duration");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("OrderRef")]
        public virtual Nullable<int> OrderRef
        {
            get
            {
                return this._OrderRef;
            }
            set
            {
                this._OrderRef = value;
                this.OnPropertyChanged("OrderRef");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("EmployeeRef")]
        public virtual Nullable<int> EmployeeRef
        {
            get
            {
                return this._EmployeeRef;
            }
            set
            {
                this._EmployeeRef = value;
                this.OnPropertyChanged("EmployeeRef");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("CustomerRef")]
        public virtual Nullable<int> CustomerRef
        {
            get
            {
                return this._CustomerRef;
            }
            set
            {
                this._CustomerRef = value;
                this.OnPropertyChanged("CustomerRef");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("ActivityRef")]
        public virtual Nullable<int> ActivityRef
        {
            get
            {
                return this._ActivityRef;
            }
            set
            {
                this._ActivityRef = value;
                this.OnPropertyChanged("ActivityRef");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("HourActivityRef")]
        public virtual Nullable<int> HourActivityRef
        {
            get
            {
                return this._HourActivityRef;
            }
            set
            {
                this._HourActivityRef = value;
                this.OnPropertyChanged("HourActivityRef");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Dim1")]
        public virtual Nullable<int> Dim1
        {
            get
            {
                return this._Dim1;
            }
            set
            {
                this._Dim1 = value;
                this.OnPropertyChanged("Dim1");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Dim2")]
        public virtual Nullable<int> Dim2
        {
            get
            {
                return this._Dim2;
            }
            set
            {
                this._Dim2 = value;
                this.OnPropertyChanged("Dim2");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Dim3")]
        public virtual Nullable<int> Dim3
        {
            get
            {
                return this._Dim3;
            }
            set
            {
                this._Dim3 = value;
                this.OnPropertyChanged("Dim3");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Dim4")]
        public virtual Nullable<int> Dim4
        {
            get
            {
                return this._Dim4;
            }
            set
            {
                this._Dim4 = value;
                this.OnPropertyChanged("Dim4");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Dim5")]
        public virtual Nullable<int> Dim5
        {
            get
            {
                return this._Dim5;
            }
            set
            {
                this._Dim5 = value;
                this.OnPropertyChanged("Dim5");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Dim6")]
        public virtual Nullable<int> Dim6
        {
            get
            {
                return this._Dim6;
            }
            set
            {
                this._Dim6 = value;
                this.OnPropertyChanged("Dim6");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Dim7")]
        public virtual Nullable<int> Dim7
        {
            get
            {
                return this._Dim7;
            }
            set
            {
                this._Dim7 = value;
                this.OnPropertyChanged("Dim7");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Dim8")]
        public virtual Nullable<int> Dim8
        {
            get
            {
                return this._Dim8;
            }
            set
            {
                this._Dim8 = value;
                this.OnPropertyChanged("Dim8");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Dim9")]
        public virtual Nullable<int> Dim9
        {
            get
            {
                return this._Dim9;
            }
            set
            {
                this._Dim9 = value;
                this.OnPropertyChanged("Dim9");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Dim10")]
        public virtual Nullable<int> Dim10
        {
            get
            {
                return this._Dim10;
            }
            set
            {
                this._Dim10 = value;
                this.OnPropertyChanged("Dim10");
            }
        }
        
        /// <summary>
        /// Has no DatabaseGenerated attribute, but as a non-key string it is still written from the
        /// object like the other columns; its limit is 100 characters.
        /// </summary>
        [MaxLengthAttribute(100)]
        [ColumnAttribute("Reference")]
        public virtual string Reference
        {
            get
            {
                return this._Reference;
            }
            set
            {
                this._Reference = value;
                this.OnPropertyChanged("Reference");
            }
        }
        
        /// <summary>
        /// Identity makes the database choose the key; after SaveChanges the generated value is
        /// written back into ID.
        /// </summary>
        [KeyAttribute()]
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.Identity)]
        [ColumnAttribute("ID")]
        public virtual int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
                this.OnPropertyChanged("ID");
            }
        }
        
        /// <summary>
        /// Navigation for WorkPlanRef; being virtual, a proxy may load it on first read when lazy
        /// loading is enabled.
        /// </summary>
        [ForeignKeyAttribute("WorkPlanRef")]
        public virtual WorkPlan WorkPlan
        {
            get
            {
                return this._WorkPlan;
            }
            set
            {
                this._WorkPlan = value;
                this.OnPropertyChanged("WorkPlan");
            }
        }
        
        /// <summary>
        /// Navigation for RecurrenceRef and the inverse of WorkPlanRecurrence.Rows.
        /// </summary>
        [ForeignKeyAttribute("RecurrenceRef")]
        public virtual WorkPlanRecurrence Recurrence
        {
            get
            {
                return this._Recurrence;
            }
            set
            {
                this._Recurrence = value;
                this.OnPropertyChanged("Recurrence");
            }
        }
        
        /// <summary>
        /// Navigation for ParentRowRef. Linking a child to an unsaved parent with ParentRowRef =
        /// parent.ID would copy 0, since the parent's ID is not yet assigned; setting ParentRow
        /// instead lets Entity Framework fill in the generated key at save.
        /// </summary>
        [ForeignKeyAttribute("ParentRowRef")]
        public virtual WorkPlanRow ParentRow
        {
            get
            {
                return this._ParentRow;
            }
            set
            {
                this._ParentRow = value;
                this.OnPropertyChanged("ParentRow");
            }
        }
        
        /// <summary>
        /// Uses the same ParentRowRef as ParentRow, so both describe one self-referencing
        /// relationship: the ChildRows of row 5 are the rows whose ParentRowRef is 5, and each of
        /// those has ParentRow pointing back to row 5.
        /// </summary>
        [ForeignKeyAttribute("ParentRowRef")]
        public virtual ICollection<WorkPlanRow> ChildRows
        {
            get
            {
                return this._ChildRows;
            }
            // Replacing the collection object changes which set Entity Framework tracks as this
            // row's children; the notification fires for the new reference only, not for items
            // added to it later.
            set
            {
                this._ChildRows = value;
                this.OnPropertyChanged("ChildRows");
            }
        }
    }
}
