/*
 * Maps the MessageTypes table: each row pairs a caller-assigned integer ID with a description, and
 * every property set raises PropertyChanged after the value is stored.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;


namespace Fennotor.Timereg.Data.UniT
{
    [Table("MessageTypes")]
    public class MessageType : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #region Genereret kode fra databasen


        private int _ID;

        [Key]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
        [Column("ID")]
        public virtual int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
                OnPropertyChanged("ID");
            }
        }

        private string _Description;

        /// <summary>
        /// Description is limited to 150 characters when MaxLength is validated.
        /// </summary>
        [MaxLength(150)]
        [Column("Description")]
        public virtual string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
                OnPropertyChanged("Description");
            }
        }
        #endregion Genereret kode fra databasen

 
}
}
