/*
 * Maps one row of the TransInvoice table onto an object whose setters each store the new value and
 * then raise PropertyChanged with that property's own name, so that bound views or change
 * listeners see every edit. The integer ID is the key, and the database does not generate it, so
 * callers must assign it before inserting. TransMainRef carries the foreign key value, and the
 * TransMain navigation property is tied to it by name. All mapped properties are virtual, so a
 * subclass can override their accessors.
 */
namespace Fennotor.Timereg.Data.UniTY 
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations.Schema;
    
        
        [Table("TransInvoice")]
        public class TransInvoice : INotifyPropertyChanged
        {
            #region PropertyChanged
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Every setter calls this after storing its field. With no subscribers, the null check
            /// makes it do nothing. The string passed must equal the property name exactly, or
            /// listeners that filter by name will ignore the change.
            /// </summary>
            protected void OnPropertyChanged(string name)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
            #endregion
                
                /// <summary>
                /// Amount is a nullable double, while ArticlePrice and ArticleCost are nullable
                /// decimals. The language has no implicit conversion between double and decimal, so
                /// arithmetic that mixes them needs an explicit cast.
                /// </summary>
                private System.Nullable<double> _Amount;

                [Column("Amount")]
                public virtual System.Nullable<double> Amount
                {
                    get
                    {
                        return _Amount;
                    }
                    set
                    {
                        // There is no equality check before storing. Assigning the value the
                        // property already holds still raises PropertyChanged, and the same is
                        // true of every other setter here.
                        _Amount = value;
                        OnPropertyChanged("Amount");
                    }
                }
            
                private string _ArticleName;

                /// <summary>
                /// MaxLength(100) is only metadata. The setter stores a longer string unchanged, so
                /// the limit applies only where the annotations are checked or the column schema
                /// enforces it.
                /// </summary>
                [Column("ArticleName")]
                [System.ComponentModel.DataAnnotations.MaxLength(100)]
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
            
                /// <summary>
                /// A null price is different from a price of zero. Code that totals these values
                /// must decide how to treat null, for example by using GetValueOrDefault() to turn
                /// it into 0.
                /// </summary>
                private System.Nullable<decimal> _ArticlePrice;

                [Column("ArticlePrice")]
                public virtual System.Nullable<decimal> ArticlePrice
                {
                    get
                    {
                        return _ArticlePrice;
                    }
                    set
                    {
                        _ArticlePrice = value;
                        OnPropertyChanged("ArticlePrice");
                    }
                }
            
                private string _ArticleRef;

                [Column("ArticleRef")]
                [System.ComponentModel.DataAnnotations.MaxLength(20)]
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
            
                /// <summary>
                /// This is a plain nullable integer with no navigation property in this class, so
                /// nothing here links it to another row.
                /// </summary>
                private System.Nullable<int> _GridColRef;

                [Column("GridColRef")]
                public virtual System.Nullable<int> GridColRef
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
            
            private int _ID;

                /// <summary>
                /// Because of DatabaseGeneratedOption.None, the store supplies no key value. An ID
                /// that is never set stays at the int default of 0, so two new rows left unassigned
                /// would both try to use key 0.
                /// </summary>
                [Column("ID")]
                [DatabaseGenerated(DatabaseGeneratedOption.None)]
                [System.ComponentModel.DataAnnotations.Key]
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
            
                /// <summary>
                /// Because this is nullable, an invoice line can exist without a parent. A null
                /// value means no TransMain row is referenced.
                /// </summary>
                private System.Nullable<int> _TransMainRef;

                [Column("TransMainRef")]
                public virtual System.Nullable<int> TransMainRef
                {
                    get
                    {
                        return _TransMainRef;
                    }
                    set
                    {
                        _TransMainRef = value;
                        OnPropertyChanged("TransMainRef");
                    }
                }
            
                /// <summary>
                /// InvoiceRef and OrderRef have no navigation properties in this class. Only the
                /// integer value is mapped, with no related object.
                /// </summary>
                private System.Nullable<int> _InvoiceRef;

                [Column("InvoiceRef")]
                public virtual System.Nullable<int> InvoiceRef
                {
                    get
                    {
                        return _InvoiceRef;
                    }
                    set
                    {
                        _InvoiceRef = value;
                        OnPropertyChanged("InvoiceRef");
                    }
                }
            
                private System.Nullable<int> _OrderRef;

                [Column("OrderRef")]
                public virtual System.Nullable<int> OrderRef
                {
                    get
                    {
                        return _OrderRef;
                    }
                    set
                    {
                        _OrderRef = value;
                        OnPropertyChanged("OrderRef");
                    }
                }
            
                private System.Nullable<decimal> _ArticleCost;

                [Column("ArticleCost")]
                public virtual System.Nullable<decimal> ArticleCost
                {
                    get
                    {
                        return _ArticleCost;
                    }
                    set
                    {
                        _ArticleCost = value;
                        OnPropertyChanged("ArticleCost");
                    }
                }
            
                /// <summary>
                /// This has the same 20-character limit as ArticleRef, but it maps to its own
                /// column. Setting one of the two properties never changes the other, and the same
                /// holds for tmpArticleName and ArticleName.
                /// </summary>
                private string _tmpArticleRef;

                [Column("tmpArticleRef")]
                [System.ComponentModel.DataAnnotations.MaxLength(20)]
                public virtual string tmpArticleRef
                {
                    get
                    {
                        return _tmpArticleRef;
                    }
                    set
                    {
                        _tmpArticleRef = value;
                        OnPropertyChanged("tmpArticleRef");
                    }
                }
            
                private string _tmpArticleName;

                [Column("tmpArticleName")]
                [System.ComponentModel.DataAnnotations.MaxLength(100)]
                public virtual string tmpArticleName
                {
                    get
                    {
                        return _tmpArticleName;
                    }
                    set
                    {
                        _tmpArticleName = value;
                        OnPropertyChanged("tmpArticleName");
                    }
                }
            

            // Reverse navigation
                    
                private TransMain _TransMain;

                /// <summary>
                /// The ForeignKey attribute names the scalar property by string. Renaming
                /// TransMainRef without updating this string breaks the link. Setting TransMain
                /// through this setter does not change TransMainRef, so the object reference and
                /// the key value can disagree.
                /// </summary>
                [ForeignKey("TransMainRef")]
                public virtual TransMain TransMain
                {
                    get
                    {
                        return _TransMain;
                    }
                    set
                    {
                        _TransMain = value;
                        OnPropertyChanged("TransMain");
                    }
                }
            
        }
}
