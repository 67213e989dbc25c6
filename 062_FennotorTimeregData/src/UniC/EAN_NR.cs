/*
 * Maps the EAN_NR table to an object that reports its own changes. The table is keyed by the EAN
 * string rather than by a number, and each setter stores its value and then raises
 * PropertyChanged.
 */
namespace Fennotor.Timereg.Data.UniC
{
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("EAN_NR")]
    public partial class EAN_NR : INotifyPropertyChanged
    {
        private string _Varenr;
        private string _EAN;
        private int? _PakningsID;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Varenr is an ordinary nullable column and not part of the key, so several EAN rows can
        /// carry the same Varenr.
        /// </summary>
        [MaxLength(50)]
        [Column("Varenr", TypeName="varchar")]
        public virtual string Varenr
        {
            get
            {
                return _Varenr;
            }
            set
            {
                _Varenr = value;
                OnPropertyChanged("Varenr");
            }
        }

        /// <summary>
        /// The primary key is the EAN text supplied by the caller, up to 50 varchar characters.
        /// Because it is a key, no two rows can share an EAN, and because it is not generated, it
        /// must be set before an insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [MaxLength(50)]
        [Column("EAN", TypeName="varchar")]
        public virtual string EAN
        {
            get
            {
                return _EAN;
            }
            set
            {
                _EAN = value;
                OnPropertyChanged("EAN");
            }
        }

        [Column("PakningsID", TypeName="int")]
        public virtual int? PakningsID
        {
            get
            {
                return _PakningsID;
            }
            set
            {
                _PakningsID = value;
                OnPropertyChanged("PakningsID");
            }
        }
    }
}
