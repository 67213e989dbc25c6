/*
 * Maps the TimUniAct_Link table to an Entity Framework entity that pairs a uniActTypeRef key with
 * an optional timActRef, an optional time span, three smallint flags and an edit timestamp. Every
 * setter stores its value and raises PropertyChanged unconditionally, and none of them checks its
 * value against the others.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fennotor.Timereg.Data.UniT
{
    [Table("TimUniAct_Link")]
    public class TimUniAct_Link : INotifyPropertyChanged
    {
        private int _uniActTypeRef;
        private Nullable<int> _timActRef;
        private Nullable<DateTime> _FromTime;
        private Nullable<DateTime> _ToTime;
        private Nullable<short> _UseInTouch;
        private Nullable<short> _UseAsTemplateInWeb;
        private Nullable<short> _LockTimeInterval;
        private Nullable<DateTime> _LastEdit;
        /// <summary>
        /// The caller supplies the key instead of the database generating it, so the table holds at
        /// most one row per uniActTypeRef value, and saving a second entity with the same value
        /// fails.
        /// </summary>
        [Column("uniActTypeRef", TypeName = "int"), Key, DatabaseGenerated( DatabaseGeneratedOption.None)]
        public virtual int uniActTypeRef
        {
            get { return this._uniActTypeRef; }
            set { this._uniActTypeRef = value;  this.OnPropertyChanged("uniActTypeRef"); }
        }
        [Column("timActRef", TypeName = "int")]
        public virtual Nullable<int> timActRef
        {
            get { return this._timActRef; }
            set { this._timActRef = value;  this.OnPropertyChanged("timActRef"); }
        }
        /// <summary>
        /// FromTime and ToTime are independent nullable values; nothing here requires FromTime to
        /// precede ToTime or both to be set together.
        /// </summary>
        [Column("FromTime", TypeName = "datetime")]
        public virtual Nullable<DateTime> FromTime
        {
            get { return this._FromTime; }
            set { this._FromTime = value;  this.OnPropertyChanged("FromTime"); }
        }
        [Column("ToTime", TypeName = "datetime")]
        public virtual Nullable<DateTime> ToTime
        {
            get { return this._ToTime; }
            set { this._ToTime = value;  this.OnPropertyChanged("ToTime"); }
        }
        /// <summary>
        /// These flags are nullable smallints and nothing here maps them to booleans, so null and 0
        /// stay separate values.
        /// </summary>
        [Column("UseInTouch", TypeName = "smallint")]
        public virtual Nullable<short> UseInTouch
        {
            get { return this._UseInTouch; }
            set { this._UseInTouch = value;  this.OnPropertyChanged("UseInTouch"); }
        }
        [Column("UseAsTemplateInWeb", TypeName = "smallint")]
        public virtual Nullable<short> UseAsTemplateInWeb
        {
            get { return this._UseAsTemplateInWeb; }
            set { this._UseAsTemplateInWeb = value;  this.OnPropertyChanged("UseAsTemplateInWeb"); }
        }
        [Column("LockTimeInterval", TypeName = "smallint")]
        public virtual Nullable<short> LockTimeInterval
        {
            get { return this._LockTimeInterval; }
            set { this._LockTimeInterval = value;  this.OnPropertyChanged("LockTimeInterval"); }
        }
        [Column("LastEdit", TypeName = "datetime")]
        public virtual Nullable<DateTime> LastEdit
        {
            get { return this._LastEdit; }
            set { this._LastEdit = value;  this.OnPropertyChanged("LastEdit"); }
        }
    		/// <summary>
    		/// The event is raised after the field is written, so a handler that reads the property
    		/// sees the new value.
    		/// </summary>
    		public event PropertyChangedEventHandler PropertyChanged;

    		protected void OnPropertyChanged(string name)
    		{
    			PropertyChangedEventHandler handler = PropertyChanged;
    			if (handler != null)
    			{
    				handler(this, new PropertyChangedEventArgs(name));
    			}
    		}
    }
}
