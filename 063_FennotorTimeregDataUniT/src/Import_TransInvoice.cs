/*
 * Maps one row of Import_TransInvoice: an article line with an amount, a price, a grid column
 * reference and an invoice reference, attached to an Import_TransMain row. The parent link is held
 * twice, as the Import_TransMainRef integer and as the Import_TransMain navigation property, which
 * the ForeignKey attribute ties together. ID is assigned by the database as an identity value.
 * Each setter stores its value and raises PropertyChanged with the property's name.
 */
namespace Fennotor.Timereg.Data.UniT
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("Import_TransInvoice")]
    public class Import_TransInvoice : INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// Amount is a double and Price is a decimal. C# does not mix the two without an explicit
        /// cast, so multiplying them needs a conversion first.
        /// </summary>
        [Column("Amount")]
        public virtual Nullable<double> Amount
        {
            get
            {
                return _Amount;
            }
            set
            {
                _Amount = value;
                OnPropertyChanged("Amount");
            }
        }
        private Nullable<double> _Amount;
    
        /// <summary>
        /// MaxLength caps ArticleRef at 20 characters and ArticleName at 100. The setters do not
        /// trim or reject longer strings, so the limit applies only where the annotations are
        /// checked.
        /// </summary>
        [Column("ArticleRef")]
        [MaxLength(20)]
        public virtual string ArticleRef
        {
            get
            {
                return _ArticleRef;
            }
            set
            {
                _ArticleRef = value;
                OnPropertyChanged("ArticleRef");
            }
        }
        private string _ArticleRef;
    
        [Column("ArticleName")]
        [MaxLength(100)]
        public virtual string ArticleName
        {
            get
            {
                return _ArticleName;
            }
            set
            {
                _ArticleName = value;
                OnPropertyChanged("ArticleName");
            }
        }
        private string _ArticleName;
    
        [Column("Price")]
        public virtual Nullable<decimal> Price
        {
            get
            {
                return _Price;
            }
            set
            {
                _Price = value;
                OnPropertyChanged("Price");
            }
        }
        private Nullable<decimal> _Price;
    
        [Column("GridColRef")]
        public virtual Nullable<int> GridColRef
        {
            get
            {
                return _GridColRef;
            }
            set
            {
                _GridColRef = value;
                OnPropertyChanged("GridColRef");
            }
        }
        private Nullable<int> _GridColRef;
    
        /// <summary>
        /// TransInvoiceRef is a bare nullable integer with no navigation property or ForeignKey
        /// attribute in this class.
        /// </summary>
        [Column("TransInvoiceRef")]
        public virtual Nullable<int> TransInvoiceRef
        {
            get
            {
                return _TransInvoiceRef;
            }
            set
            {
                _TransInvoiceRef = value;
                OnPropertyChanged("TransInvoiceRef");
            }
        }
        private Nullable<int> _TransInvoiceRef;
    
        /// <summary>
        /// This is the key column that the Import_TransMain navigation property below is bound to.
        /// It is nullable, so a row can exist without a parent.
        /// </summary>
        [Column("Import_TransMainRef")]
        public virtual Nullable<int> Import_TransMainRef
        {
            get
            {
                return _Import_TransMainRef;
            }
            set
            {
                _Import_TransMainRef = value;
                OnPropertyChanged("Import_TransMainRef");
            }
        }
        private Nullable<int> _Import_TransMainRef;
    
        [Key]
        [Column("ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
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
        private int _ID;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// On a reference property, ForeignKey names the scalar key it uses, Import_TransMainRef,
        /// so both properties describe one relationship. Each setter writes only its own field, so
        /// setting one here does not change the other.
        /// </summary>
        [ForeignKey("Import_TransMainRef")]
        public virtual Import_TransMain Import_TransMain
        {
            get
            {
                return _Import_TransMain;
            }
            set
            {
                _Import_TransMain = value;
                OnPropertyChanged("Import_TransMain");
            }
        }
        private Import_TransMain _Import_TransMain;

        #endregion

        #region PropertyChanged (INotifyPropertyChanged)
    
        public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Skips raising when no handler is subscribed.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
