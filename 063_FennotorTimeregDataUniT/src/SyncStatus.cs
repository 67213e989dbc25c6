/*
 * Maps rows of the SyncStatus table to an Entity Framework entity with a database-generated key, a
 * settings reference, an activity flag, a client identifier and two timestamps. Each setter writes
 * its field and raises PropertyChanged with the literal property name, so renaming a property
 * without updating that string would notify listeners under the old name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fennotor.Timereg.Data.UniT
{
    [Table("SyncStatus")]
    public class SyncStatus : INotifyPropertyChanged
    {
        private int _ID;
        private Nullable<int> _SyncSettingsRef;
        private Nullable<short> _CurrentlyActive;
        private string _ClientIdentifier;
        private Nullable<DateTime> _LastActivity;
        private Nullable<DateTime> _LastCompleted;
        [Column("ID", TypeName = "int"), DatabaseGenerated( DatabaseGeneratedOption.Identity), Key]
        public virtual int ID
        {
            get { return this._ID; }
            set { this._ID = value;  this.OnPropertyChanged("ID"); }
        }
        /// <summary>
        /// A plain nullable int with no navigation property or foreign-key attribute, so this model
        /// neither loads nor enforces a matching row for it.
        /// </summary>
        [Column("SyncSettingsRef", TypeName = "int")]
        public virtual Nullable<int> SyncSettingsRef
        {
            get { return this._SyncSettingsRef; }
            set { this._SyncSettingsRef = value;  this.OnPropertyChanged("SyncSettingsRef"); }
        }
        /// <summary>
        /// A nullable smallint flag. Nothing in this class sets it or the two timestamps below, so
        /// keeping them current is up to the caller.
        /// </summary>
        [Column("CurrentlyActive", TypeName = "smallint")]
        public virtual Nullable<short> CurrentlyActive
        {
            get { return this._CurrentlyActive; }
            set { this._CurrentlyActive = value;  this.OnPropertyChanged("CurrentlyActive"); }
        }
        [Column("ClientIdentifier", TypeName = "varchar"), MaxLength(255)]
        public virtual string ClientIdentifier
        {
            get { return this._ClientIdentifier; }
            set { this._ClientIdentifier = value;  this.OnPropertyChanged("ClientIdentifier"); }
        }
        [Column("LastActivity", TypeName = "datetime")]
        public virtual Nullable<DateTime> LastActivity
        {
            get { return this._LastActivity; }
            set { this._LastActivity = value;  this.OnPropertyChanged("LastActivity"); }
        }
        [Column("LastCompleted", TypeName = "datetime")]
        public virtual Nullable<DateTime> LastCompleted
        {
            get { return this._LastCompleted; }
            set { this._LastCompleted = value;  this.OnPropertyChanged("LastCompleted"); }
        }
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
