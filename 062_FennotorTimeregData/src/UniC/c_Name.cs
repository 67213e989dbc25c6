/*
 * Maps the c_Name table to an object that reports its own changes and links it to a collection of
 * tl_Employee rows. Each setter stores its value and then raises PropertyChanged with the property
 * name.
 */
namespace Fennotor.Timereg.Data.UniC
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("c_Name")]
    public partial class c_Name : INotifyPropertyChanged
    {
        private int _ID;
        private string _Name;
        private string _Enhetsnr;
        private ICollection<tl_Employee> _tl_Employee;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Key chosen by the caller; DatabaseGenerated None means the database produces no value on
        /// insert.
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
                _ID = value;
                OnPropertyChanged("ID");
            }
        }

        [MaxLength(50)]
        [Column("Name")]
        public virtual string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// MaxLength(20) here and MaxLength(50) on Name set the column widths; the setters
        /// themselves store strings of any length.
        /// </summary>
        [MaxLength(20)]
        [Column("Enhetsnr")]
        public virtual string Enhetsnr
        {
            get
            {
                return _Enhetsnr;
            }
            set
            {
                _Enhetsnr = value;
                OnPropertyChanged("Enhetsnr");
            }
        }

        /// <summary>
        /// ForeignKey("NameID") names the key on the employee side that holds this row's ID. The
        /// field has no initial value, so it reads null until assigned, and adding items to the
        /// collection does not raise PropertyChanged.
        /// </summary>
        [ForeignKey("NameID")]
        public virtual ICollection<tl_Employee> tl_Employee
        {
            get
            {
                return _tl_Employee;
            }
            set
            {
                _tl_Employee = value;
                OnPropertyChanged("tl_Employee");
            }
        }
    }
}
