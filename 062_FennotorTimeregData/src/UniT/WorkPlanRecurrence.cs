/*
 * Holds one row of the WorkPlanRecurrence table as an Entity Framework code-first entity, with
 * each column read and written through a virtual property backed by a private field. Every setter
 * stores the value and then calls OnPropertyChanged, so any PropertyChanged subscriber hears about
 * each assignment, including ones that leave the value unchanged. Attributes carry the mapping:
 * column names, the key, a length limit and the link to WorkPlanRow through that class's
 * RecurrenceRef column. Apart from ID, no value is produced by the database, so the application
 * supplies all the others.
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
    /// The attribute fixes the table name, so the mapping to WorkPlanRecurrence does not depend on
    /// the class name.
    /// </summary>
    [TableAttribute("WorkPlanRecurrence")]
    public class WorkPlanRecurrence : INotifyPropertyChanged
    {
        /// <summary>
        /// Every column field except ID is nullable, so a freshly constructed instance has all of
        /// them null and a stored row may leave any of them empty.
        /// </summary>
        private Nullable<System.DateTime> _LastEdit;
        private Nullable<int> _Range;
        private Nullable<System.DateTime> _DateStart;
        private Nullable<System.DateTime> _DateEnd;
        private Nullable<int> _OccurrenceLimit;
        private Nullable<int> _Type;
        private Nullable<int> _Interval;
        private Nullable<int> _Day;
        private Nullable<int> _Month;
        private Nullable<int> _WeekDay;
        /// <summary>
        /// Stays null until assigned; the MaxLength of 16 on its property is checked by Entity
        /// Framework validation when saving.
        /// </summary>
        private string _WeekDays;
        private Nullable<int> _Number;
        private int _ID;
        /// <summary>
        /// Null on a new instance until Entity Framework loads the related rows or a caller assigns
        /// a collection, so a collection must be assigned before rows are added to a new object.
        /// </summary>
        private ICollection<WorkPlanRow> _Rows;
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises PropertyChanged with the given name, and the null check skips the call when
        /// nobody is subscribed. The name passed must match the property name exactly, because
        /// listeners find the changed property by this string.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        
        /// <summary>
        /// DatabaseGeneratedOption.None tells Entity Framework to send the value the object holds
        /// on insert rather than expect the database to produce it; the same holds for every column
        /// below except ID. Virtual lets Entity Framework substitute a proxy subclass.
        /// </summary>
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("LastEdit")]
        public virtual Nullable<System.DateTime> LastEdit
        {
            get
            {
                return this._LastEdit;
            }
            // No equality check comes before the notification, so assigning the same value again
            // still raises PropertyChanged.
            set
            {
                this._LastEdit = value;
                this.OnPropertyChanged("LastEdit");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Range")]
        public virtual Nullable<int> Range
        {
            get
            {
                return this._Range;
            }
            set
            {
                this._Range = value;
                this.OnPropertyChanged("Range");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("DateStart")]
        public virtual Nullable<System.DateTime> DateStart
        {
            get
            {
                return this._DateStart;
            }
            set
            {
                this._DateStart = value;
                this.OnPropertyChanged("DateStart");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("DateEnd")]
        public virtual Nullable<System.DateTime> DateEnd
        {
            get
            {
                return this._DateEnd;
            }
            set
            {
                this._DateEnd = value;
                this.OnPropertyChanged("DateEnd");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("OccurrenceLimit")]
        public virtual Nullable<int> OccurrenceLimit
        {
            get
            {
                return this._OccurrenceLimit;
            }
            set
            {
                this._OccurrenceLimit = value;
                this.OnPropertyChanged("OccurrenceLimit");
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
        [ColumnAttribute("Interval")]
        public virtual Nullable<int> Interval
        {
            get
            {
                return this._Interval;
            }
            set
            {
                this._Interval = value;
                this.OnPropertyChanged("Interval");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Day")]
        public virtual Nullable<int> Day
        {
            get
            {
                return this._Day;
            }
            set
            {
                this._Day = value;
                this.OnPropertyChanged("Day");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Month")]
        public virtual Nullable<int> Month
        {
            get
            {
                return this._Month;
            }
            set
            {
                this._Month = value;
                this.OnPropertyChanged("Month");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("WeekDay")]
        public virtual Nullable<int> WeekDay
        {
            get
            {
                return this._WeekDay;
            }
            set
            {
                this._WeekDay = value;
                this.OnPropertyChanged("WeekDay");
            }
        }
        
        /// <summary>
        /// A string longer than 16 characters makes SaveChanges fail validation rather than being
        /// cut short.
        /// </summary>
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [MaxLengthAttribute(16)]
        [ColumnAttribute("WeekDays")]
        public virtual string WeekDays
        {
            get
            {
                return this._WeekDays;
            }
            set
            {
                this._WeekDays = value;
                this.OnPropertyChanged("WeekDays");
            }
        }
        
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [ColumnAttribute("Number")]
        public virtual Nullable<int> Number
        {
            get
            {
                return this._Number;
            }
            set
            {
                this._Number = value;
                this.OnPropertyChanged("Number");
            }
        }
        
        /// <summary>
        /// Identity means the database assigns ID on insert; a new object carries 0 until
        /// SaveChanges writes the generated key back into this property.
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
        /// ForeignKey on a collection names the key column on the other side, so Rows holds each
        /// WorkPlanRow whose RecurrenceRef equals this ID, the inverse of WorkPlanRow.Recurrence.
        /// </summary>
        [ForeignKeyAttribute("RecurrenceRef")]
        public virtual ICollection<WorkPlanRow> Rows
        {
            get
            {
                return this._Rows;
            }
            set
            {
                this._Rows = value;
                this.OnPropertyChanged("Rows");
            }
        }
    }
}
