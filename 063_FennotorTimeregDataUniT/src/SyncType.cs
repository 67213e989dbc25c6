/*
 * Maps the SyncTypes table to an Entity Framework entity holding a caller-chosen key, a name and
 * two strings of up to 255 characters, raising PropertyChanged from each setter.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fennotor.Timereg.Data.UniT
{
    [Table("SyncTypes")]
    public class SyncType : INotifyPropertyChanged
    {
        private int _ID;
        private string _Name;
        private string _ManagerAQN;
        private string _ConnectionSettingsAQN;
        /// <summary>
        /// DatabaseGeneratedOption.None means the ID set here is inserted as is, so two new
        /// instances with the same ID collide on save, and an unset ID inserts 0.
        /// </summary>
        [Column("ID", TypeName = "int"), Key, DatabaseGenerated( DatabaseGeneratedOption.None)]
        public virtual int ID
        {
            get { return this._ID; }
            set { this._ID = value;  this.OnPropertyChanged("ID"); }
        }
        [Column("Name", TypeName = "varchar"), MaxLength(50)]
        public virtual string Name
        {
            get { return this._Name; }
            set { this._Name = value;  this.OnPropertyChanged("Name"); }
        }
        /// <summary>
        /// Exceeding 255 characters here, or 50 in Name, fails Entity Framework validation on save
        /// rather than when the property is assigned.
        /// </summary>
        [Column("ManagerAQN", TypeName = "varchar"), MaxLength(255)]
        public virtual string ManagerAQN
        {
            get { return this._ManagerAQN; }
            set { this._ManagerAQN = value;  this.OnPropertyChanged("ManagerAQN"); }
        }
        [Column("ConnectionSettingsAQN", TypeName = "varchar"), MaxLength(255)]
        public virtual string ConnectionSettingsAQN
        {
            get { return this._ConnectionSettingsAQN; }
            set { this._ConnectionSettingsAQN = value;  this.OnPropertyChanged("ConnectionSettingsAQN"); }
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
