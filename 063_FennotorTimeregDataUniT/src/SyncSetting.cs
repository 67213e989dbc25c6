/*
 * Maps one row of the SyncSettings table to an Entity Framework entity whose properties each wrap
 * a private field. Every setter stores the value and then raises PropertyChanged with the
 * property's name, even when the new value equals the old one. No setter validates or converts
 * anything; MaxLength limits are checked by Entity Framework validation when changes are saved.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fennotor.Timereg.Data.UniT
{
    [Table("SyncSettings")]
    public class SyncSetting : INotifyPropertyChanged
    {
        private int _ID;
        private Nullable<short> _Enable;
        private Nullable<int> _SyncTypeRef;
        private string _InstanceName;
        private Nullable<int> _ClientNo;
        private Nullable<DateTime> _RegDate;
        private Nullable<DateTime> _LastEdit;
        private string _ConnectionInfo;
        /// <summary>
        /// The database assigns ID on insert, so any value set before saving is replaced by the
        /// generated one, and a new, unsaved instance reads 0.
        /// </summary>
        [Column("ID", TypeName = "int"), Key, DatabaseGenerated( DatabaseGeneratedOption.Identity)]
        public virtual int ID
        {
            get { return this._ID; }
            set { this._ID = value;  this.OnPropertyChanged("ID"); }
        }
        /// <summary>
        /// Stored as a nullable smallint, so null, 0 and other values are all distinct states;
        /// nothing here maps them to a boolean.
        /// </summary>
        [Column("Enable", TypeName = "smallint")]
        public virtual Nullable<short> Enable
        {
            get { return this._Enable; }
            set { this._Enable = value;  this.OnPropertyChanged("Enable"); }
        }
        [Column("SyncTypeRef", TypeName = "int")]
        public virtual Nullable<int> SyncTypeRef
        {
            get { return this._SyncTypeRef; }
            set { this._SyncTypeRef = value;  this.OnPropertyChanged("SyncTypeRef"); }
        }
        [Column("InstanceName", TypeName = "varchar"), MaxLength(50)]
        public virtual string InstanceName
        {
            get { return this._InstanceName; }
            set { this._InstanceName = value;  this.OnPropertyChanged("InstanceName"); }
        }
        [Column("ClientNo", TypeName = "int")]
        public virtual Nullable<int> ClientNo
        {
            get { return this._ClientNo; }
            set { this._ClientNo = value;  this.OnPropertyChanged("ClientNo"); }
        }
        /// <summary>
        /// Neither RegDate nor LastEdit is filled in by this class, so callers must set them. The
        /// datetime column cannot hold dates before 1753, so assigning DateTime.MinValue instead of
        /// null would fail on save.
        /// </summary>
        [Column("RegDate", TypeName = "datetime")]
        public virtual Nullable<DateTime> RegDate
        {
            get { return this._RegDate; }
            set { this._RegDate = value;  this.OnPropertyChanged("RegDate"); }
        }
        [Column("LastEdit", TypeName = "datetime")]
        public virtual Nullable<DateTime> LastEdit
        {
            get { return this._LastEdit; }
            set { this._LastEdit = value;  this.OnPropertyChanged("LastEdit"); }
        }
        [Column("ConnectionInfo", TypeName = "ntext"), MaxLength(1073741823)]
        public virtual string ConnectionInfo
        {
            get { return this._ConnectionInfo; }
            set { this._ConnectionInfo = value;  this.OnPropertyChanged("ConnectionInfo"); }
        }

    		public event PropertyChangedEventHandler PropertyChanged;

    		protected void OnPropertyChanged(string name)
    		{
    			// Copying the delegate to a local first means a subscriber removed on another
    			// thread between the null check and the call cannot make the call dereference
    			// null.
    			PropertyChangedEventHandler handler = PropertyChanged;
    			if (handler != null)
    			{
    				handler(this, new PropertyChangedEventArgs(name));
    			}
    		}
    }
}
