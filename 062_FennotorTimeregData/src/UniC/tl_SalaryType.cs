/*
 * Maps rows of the tl_SalaryType table to objects keyed by the string column Type, for Entity
 * Framework through the context's tl_SalaryType set. Each property stores into a private field and
 * then raises PropertyChanged with its own name, so bound views track edits. String lengths are
 * declared with MaxLength and enforced only when the context validates on save.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fennotor.Timereg.Data.UniC
{
    [Table("tl_SalaryType")]
    public class tl_SalaryType : INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// Max Length=10
        /// </summary>
        private string _Type;

        /// <summary>
        /// Type is the key, and DatabaseGeneratedOption.None means the database supplies no value,
        /// so a new row must get its Type before SaveChanges; as a string key of at most 10
        /// characters, an 11-character value fails validation.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [MaxLength(10)]
        [Column("Type")]
        public virtual string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
                OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// Max Length=50
        /// </summary>
        private string _Description;

        [MaxLength(50)]
        [Column("Description")]
        public virtual string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Max Length=20
        /// </summary>
        private string _varenr;

        /// <summary>
        /// varenr is stored as text of up to 20 characters, so any leading zeros a caller puts in
        /// are kept exactly as given.
        /// </summary>
        [MaxLength(20)]
        [Column("varenr")]
        public virtual string varenr
        {
            get
            {
                return _varenr;
            }
            set
            {
                _varenr = value;
                OnPropertyChanged("varenr");
            }
        }

        private System.Nullable<int> _exporthandterm;

        [Column("exporthandterm")]
        public virtual System.Nullable<int> exporthandterm
        {
            get
            {
                return _exporthandterm;
            }
            set
            {
                _exporthandterm = value;
                OnPropertyChanged("exporthandterm");
            }
        }

        private System.Nullable<int> _hm_Unit;

        [Column("hm_Unit")]
        public virtual System.Nullable<int> hm_Unit
        {
            get
            {
                return _hm_Unit;
            }
            set
            {
                _hm_Unit = value;
                OnPropertyChanged("hm_Unit");
            }
        }

        private System.Nullable<int> _real_hours;

        [Column("real_hours")]
        public virtual System.Nullable<int> real_hours
        {
            get
            {
                return _real_hours;
            }
            set
            {
                _real_hours = value;
                OnPropertyChanged("real_hours");
            }
        }

        /// <summary>
        /// needs_explanation, real_hours and exporthandterm are nullable ints, not bools; any int
        /// is accepted and null remains distinct from 0.
        /// </summary>
        private System.Nullable<int> _needs_explanation;

        [Column("needs_explanation")]
        public virtual System.Nullable<int> needs_explanation
        {
            get
            {
                return _needs_explanation;
            }
            set
            {
                _needs_explanation = value;
                OnPropertyChanged("needs_explanation");
            }
        }

        /// <summary>
        /// FlexiFactor is a double and percentCalcCost below is a decimal: arithmetic with the
        /// double can leave binary rounding residue, e.g. 0.1 + 0.2 gives 0.30000000000000004,
        /// while decimal arithmetic keeps base-10 digits exact.
        /// </summary>
        private System.Nullable<double> _FlexiFactor;

        [Column("FlexiFactor")]
        public virtual System.Nullable<double> FlexiFactor
        {
            get
            {
                return _FlexiFactor;
            }
            set
            {
                _FlexiFactor = value;
                OnPropertyChanged("FlexiFactor");
            }
        }

        private System.Nullable<decimal> _percentCalcCost;

        [Column("percentCalcCost")]
        public virtual System.Nullable<decimal> percentCalcCost
        {
            get
            {
                return _percentCalcCost;
            }
            set
            {
                _percentCalcCost = value;
                OnPropertyChanged("percentCalcCost");
            }
        }

        private System.Nullable<int> _SalaryTypeGroupRef;

        [Column("SalaryTypeGroupRef")]
        public virtual System.Nullable<int> SalaryTypeGroupRef
        {
            get
            {
                return _SalaryTypeGroupRef;
            }
            set
            {
                _SalaryTypeGroupRef = value;
                OnPropertyChanged("SalaryTypeGroupRef");
            }
        }

        #endregion Properties


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skips the call when nothing subscribes; otherwise every handler runs synchronously
        /// inside the setter, so a handler that throws surfaces to the setter's caller after the
        /// field has already changed.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
