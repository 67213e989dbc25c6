/*
 * Maps each row of the Dimensjon table to an Entity Framework entity whose properties notify
 * listeners whenever they are set. Each property has a private backing field and attributes that
 * fix its column name and SQL type. Its setter stores the value and then calls OnPropertyChanged
 * with the property's name. ID is the only non-nullable property, so a null left in any other
 * property is written as SQL NULL.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel;


namespace Fennotor.Timereg.Data.UniY
{
    /// <summary>
    /// The Table attribute fixes the table name, so Entity Framework's default table naming from
    /// the class name does not apply.
    /// </summary>
    [Table("Dimensjon")]
    public class Dimensjon : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// PropertyChanged is raised only when at least one handler is attached. Setters call this
        /// even when the new value equals the old one, so listeners must accept repeated
        /// notifications.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        private Int32? _DimTall;
        [Column("DimTall", TypeName = "int")]
        public virtual Int32? DimTall
        {
            get { return _DimTall; }
            set
            {
                _DimTall = value;
                // The literal must match the property name exactly. If a property is renamed, the
                // Column attribute keeps the database mapping, but this string has to be changed
                // by hand.
                OnPropertyChanged("DimTall");
            }
        }

        private Int32? _DimType;
        [Column("DimType", TypeName = "int")]
        public virtual Int32? DimType
        {
            get { return _DimType; }
            set
            {
                _DimType = value;
                OnPropertyChanged("DimType");
            }
        }

        private Int32 _ID;
        /// <summary>
        /// The database never generates this key, so callers must assign ID before inserting. An
        /// unassigned ID is inserted as 0, and two rows with the same ID cannot both be saved.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("ID", TypeName = "int")]
        public virtual Int32 ID
        {
            get { return _ID; }
            set
            {
                _ID = value;
                OnPropertyChanged("ID");
            }
        }

        private String _Navn;
        /// <summary>
        /// Entity Framework's validation on SaveChanges rejects a Navn longer than 50 characters,
        /// for example a 51-character name, before anything is sent to the database.
        /// </summary>
        [MaxLength(50)]
        [Column("Navn", TypeName = "varchar")]
        public virtual String Navn
        {
            get { return _Navn; }
            set
            {
                _Navn = value;
                OnPropertyChanged("Navn");
            }
        }

        private String _Notat;
        /// <summary>
        /// The text column has no MaxLength, so Notat is not length-checked before saving.
        /// </summary>
        [Column("Notat", TypeName = "text")]
        public virtual String Notat
        {
            get { return _Notat; }
            set
            {
                _Notat = value;
                OnPropertyChanged("Notat");
            }
        }

        private String _Path;
        /// <summary>
        /// Path gets the same save-time length check as Navn, with a limit of 255 characters.
        /// </summary>
        [MaxLength(255)]
        [Column("Path", TypeName = "varchar")]
        public virtual String Path
        {
            get { return _Path; }
            set
            {
                _Path = value;
                OnPropertyChanged("Path");
            }
        }

        private Int32? _ParentID;
        [Column("ParentID", TypeName = "int")]
        public virtual Int32? ParentID
        {
            get { return _ParentID; }
            set
            {
                _ParentID = value;
                OnPropertyChanged("ParentID");
            }
        }

        private Int32? _Locked;
        [Column("Locked", TypeName = "int")]
        public virtual Int32? Locked
        {
            get { return _Locked; }
            set
            {
                _Locked = value;
                OnPropertyChanged("Locked");
            }
        }

        private Int32? _MinTall;
        [Column("MinTall", TypeName = "int")]
        public virtual Int32? MinTall
        {
            get { return _MinTall; }
            set
            {
                _MinTall = value;
                OnPropertyChanged("MinTall");
            }
        }

        private Int32? _MaxTall;
        [Column("MaxTall", TypeName = "int")]
        public virtual Int32? MaxTall
        {
            get { return _MaxTall; }
            set
            {
                _MaxTall = value;
                OnPropertyChanged("MaxTall");
            }
        }

        private Int32? _PriceCollectionRef;
        [Column("PriceCollectionRef", TypeName = "int")]
        public virtual Int32? PriceCollectionRef
        {
            get { return _PriceCollectionRef; }
            set
            {
                _PriceCollectionRef = value;
                OnPropertyChanged("PriceCollectionRef");
            }
        }

        private DateTime? _FromDate;
        /// <summary>
        /// smalldatetime only holds dates from 1900-01-01 through 2079-06-06 and rounds to the
        /// minute, so 10:15:40 is stored as 10:16 and dates outside that range fail when written.
        /// </summary>
        [Column("FromDate", TypeName = "smalldatetime")]
        public virtual DateTime? FromDate
        {
            get { return _FromDate; }
            set
            {
                _FromDate = value;
                OnPropertyChanged("FromDate");
            }
        }

        private DateTime? _ToDate;
        /// <summary>
        /// ToDate has the same range and minute rounding as FromDate.
        /// </summary>
        [Column("ToDate", TypeName = "smalldatetime")]
        public virtual DateTime? ToDate
        {
            get { return _ToDate; }
            set
            {
                _ToDate = value;
                OnPropertyChanged("ToDate");
            }
        }

        private Int32? _Ended;
        [Column("Ended", TypeName = "int")]
        public virtual Int32? Ended
        {
            get { return _Ended; }
            set
            {
                _Ended = value;
                OnPropertyChanged("Ended");
            }
        }

        private DateTime? _LastEdit;
        /// <summary>
        /// datetime accepts dates from 1753-01-01 and rounds fractions of a second to .000, .003 or
        /// .007.
        /// </summary>
        [Column("LastEdit", TypeName = "datetime")]
        public virtual DateTime? LastEdit
        {
            get { return _LastEdit; }
            set
            {
                _LastEdit = value;
                OnPropertyChanged("LastEdit");
            }
        }
    }

}
