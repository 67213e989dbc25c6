/*
 * Maps each row of the LN_TransType table to an Entity Framework entity that raises
 * PropertyChanged whenever one of its properties is set. Every property follows one pattern: a
 * private backing field, plus Column and length attributes that fix the column name, SQL type and
 * size. The setter stores the value and then notifies with the property name. The key is a string
 * the application assigns, and every other column is nullable. The entity is queried through the
 * LN_TransType set on UniYDbContext.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel;


namespace Fennotor.Timereg.Data.UniY
{
    /// <summary>
    /// The Table attribute pins the table name, so Entity Framework does not derive one from the
    /// class name by its default convention.
    /// </summary>
    [Table("LN_TransType")]
    public class LN_TransType : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no subscriber attached this does nothing; otherwise each handler receives this
        /// entity and the given name. The previous value is never compared, so assigning a property
        /// the value it already holds still notifies.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// The caller must supply the key, because DatabaseGeneratedOption.None stops the database
        /// from filling it. An entity whose ID is null cannot be saved. An ID longer than 10
        /// characters fails validation on SaveChanges.
        /// </summary>
        private String _ID;
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [MaxLength(10)]
        [Column("ID", TypeName = "varchar")]
        public virtual String ID
        {
            get { return _ID; }
            set
            {
                _ID = value;
                // As in every setter here, the name string must match the property name, since the
                // Column attribute does not feed it.
                OnPropertyChanged("ID");
            }
        }

        private String _Typename;
        /// <summary>
        /// Typename is checked against 100 characters on save. A 101-character name is rejected by
        /// validation before any insert or update is sent.
        /// </summary>
        [MaxLength(100)]
        [Column("Typename", TypeName = "varchar")]
        public virtual String Typename
        {
            get { return _Typename; }
            set
            {
                _Typename = value;
                OnPropertyChanged("Typename");
            }
        }

        private String _GF_Code;
        /// <summary>
        /// GF_Code has the same 10-character limit as the ID.
        /// </summary>
        [MaxLength(10)]
        [Column("GF_Code", TypeName = "varchar")]
        public virtual String GF_Code
        {
            get { return _GF_Code; }
            set
            {
                _GF_Code = value;
                OnPropertyChanged("GF_Code");
            }
        }

        private Int32? _LR_Account;
        /// <summary>
        /// Like every Int32? column in this class, a null here is stored as NULL rather than 0.
        /// Code reading these columns has to treat null and zero as different cases.
        /// </summary>
        [Column("LR_Account", TypeName = "int")]
        public virtual Int32? LR_Account
        {
            get { return _LR_Account; }
            set
            {
                _LR_Account = value;
                OnPropertyChanged("LR_Account");
            }
        }

        private Int32? _Grl_Pension;
        [Column("Grl_Pension", TypeName = "int")]
        public virtual Int32? Grl_Pension
        {
            get { return _Grl_Pension; }
            set
            {
                _Grl_Pension = value;
                OnPropertyChanged("Grl_Pension");
            }
        }

        private Int32? _Grl_Tax;
        [Column("Grl_Tax", TypeName = "int")]
        public virtual Int32? Grl_Tax
        {
            get { return _Grl_Tax; }
            set
            {
                _Grl_Tax = value;
                OnPropertyChanged("Grl_Tax");
            }
        }

        private Int32? _Grl_Vacation;
        [Column("Grl_Vacation", TypeName = "int")]
        public virtual Int32? Grl_Vacation
        {
            get { return _Grl_Vacation; }
            set
            {
                _Grl_Vacation = value;
                OnPropertyChanged("Grl_Vacation");
            }
        }

        private Int32? _Grl_AGA;
        [Column("Grl_AGA", TypeName = "int")]
        public virtual Int32? Grl_AGA
        {
            get { return _Grl_AGA; }
            set
            {
                _Grl_AGA = value;
                OnPropertyChanged("Grl_AGA");
            }
        }

        private Int32? _Grl_Payment;
        [Column("Grl_Payment", TypeName = "int")]
        public virtual Int32? Grl_Payment
        {
            get { return _Grl_Payment; }
            set
            {
                _Grl_Payment = value;
                OnPropertyChanged("Grl_Payment");
            }
        }

        private Int32? _Grl_SickPay;
        [Column("Grl_SickPay", TypeName = "int")]
        public virtual Int32? Grl_SickPay
        {
            get { return _Grl_SickPay; }
            set
            {
                _Grl_SickPay = value;
                OnPropertyChanged("Grl_SickPay");
            }
        }

        private Int32? _Grl_Union;
        [Column("Grl_Union", TypeName = "int")]
        public virtual Int32? Grl_Union
        {
            get { return _Grl_Union; }
            set
            {
                _Grl_Union = value;
                OnPropertyChanged("Grl_Union");
            }
        }

        private Int32? _UseTaxPercent;
        [Column("UseTaxPercent", TypeName = "int")]
        public virtual Int32? UseTaxPercent
        {
            get { return _UseTaxPercent; }
            set
            {
                _UseTaxPercent = value;
                OnPropertyChanged("UseTaxPercent");
            }
        }

        private Int32? _Grp_Div1;
        /// <summary>
        /// Grp_Div1 through Grp_Div5 each have their own attributes and backing fields. Changing
        /// the mapping of one leaves the other four as they are.
        /// </summary>
        [Column("Grp_Div1", TypeName = "int")]
        public virtual Int32? Grp_Div1
        {
            get { return _Grp_Div1; }
            set
            {
                _Grp_Div1 = value;
                OnPropertyChanged("Grp_Div1");
            }
        }

        private Int32? _Grp_Div2;
        [Column("Grp_Div2", TypeName = "int")]
        public virtual Int32? Grp_Div2
        {
            get { return _Grp_Div2; }
            set
            {
                _Grp_Div2 = value;
                OnPropertyChanged("Grp_Div2");
            }
        }

        private Int32? _Grp_Div3;
        [Column("Grp_Div3", TypeName = "int")]
        public virtual Int32? Grp_Div3
        {
            get { return _Grp_Div3; }
            set
            {
                _Grp_Div3 = value;
                OnPropertyChanged("Grp_Div3");
            }
        }

        private Int32? _Grp_Div4;
        [Column("Grp_Div4", TypeName = "int")]
        public virtual Int32? Grp_Div4
        {
            get { return _Grp_Div4; }
            set
            {
                _Grp_Div4 = value;
                OnPropertyChanged("Grp_Div4");
            }
        }

        private Int32? _Grp_Div5;
        [Column("Grp_Div5", TypeName = "int")]
        public virtual Int32? Grp_Div5
        {
            get { return _Grp_Div5; }
            set
            {
                _Grp_Div5 = value;
                OnPropertyChanged("Grp_Div5");
            }
        }

        private Int32? _Rounding;
        [Column("Rounding", TypeName = "int")]
        public virtual Int32? Rounding
        {
            get { return _Rounding; }
            set
            {
                _Rounding = value;
                OnPropertyChanged("Rounding");
            }
        }

        private Int32? _IsHours;
        /// <summary>
        /// The Is-prefixed columns, along with NoPostPayment and Always2Ledger, are int rather than
        /// bit. They can therefore hold any integer or NULL, not just 0 and 1.
        /// </summary>
        [Column("IsHours", TypeName = "int")]
        public virtual Int32? IsHours
        {
            get { return _IsHours; }
            set
            {
                _IsHours = value;
                OnPropertyChanged("IsHours");
            }
        }

        private Int32? _IsAGARef;
        [Column("IsAGARef", TypeName = "int")]
        public virtual Int32? IsAGARef
        {
            get { return _IsAGARef; }
            set
            {
                _IsAGARef = value;
                OnPropertyChanged("IsAGARef");
            }
        }

        private Int32? _IsPensionPart;
        [Column("IsPensionPart", TypeName = "int")]
        public virtual Int32? IsPensionPart
        {
            get { return _IsPensionPart; }
            set
            {
                _IsPensionPart = value;
                OnPropertyChanged("IsPensionPart");
            }
        }

        private Int32? _IsMonthly;
        [Column("IsMonthly", TypeName = "int")]
        public virtual Int32? IsMonthly
        {
            get { return _IsMonthly; }
            set
            {
                _IsMonthly = value;
                OnPropertyChanged("IsMonthly");
            }
        }

        private Int32? _NoPostPayment;
        [Column("NoPostPayment", TypeName = "int")]
        public virtual Int32? NoPostPayment
        {
            get { return _NoPostPayment; }
            set
            {
                _NoPostPayment = value;
                OnPropertyChanged("NoPostPayment");
            }
        }

        private Int32? _RateType;
        [Column("RateType", TypeName = "int")]
        public virtual Int32? RateType
        {
            get { return _RateType; }
            set
            {
                _RateType = value;
                OnPropertyChanged("RateType");
            }
        }

        private Double? _RateFactor;
        /// <summary>
        /// SQL Server float is an 8-byte double, the same as Double. RateFactor therefore
        /// round-trips unchanged, unlike the fixed-scale money columns.
        /// </summary>
        [Column("RateFactor", TypeName = "float")]
        public virtual Double? RateFactor
        {
            get { return _RateFactor; }
            set
            {
                _RateFactor = value;
                OnPropertyChanged("RateFactor");
            }
        }

        private Int32? _RateTypeColumn;
        [Column("RateTypeColumn", TypeName = "int")]
        public virtual Int32? RateTypeColumn
        {
            get { return _RateTypeColumn; }
            set
            {
                _RateTypeColumn = value;
                OnPropertyChanged("RateTypeColumn");
            }
        }

        private Decimal? _Rate;
        /// <summary>
        /// money keeps four decimal places and ranges over roughly plus or minus 922 trillion, so
        /// Rate values are bounded by that scale and range.
        /// </summary>
        [Column("Rate", TypeName = "money")]
        public virtual Decimal? Rate
        {
            get { return _Rate; }
            set
            {
                _Rate = value;
                OnPropertyChanged("Rate");
            }
        }

        private Int32? _SubAccount1_Plus;
        /// <summary>
        /// Each of the two sub-accounts has a pair of nullable int columns, Plus and Minus, that
        /// are set independently. Nothing here requires both or neither to be filled.
        /// </summary>
        [Column("SubAccount1_Plus", TypeName = "int")]
        public virtual Int32? SubAccount1_Plus
        {
            get { return _SubAccount1_Plus; }
            set
            {
                _SubAccount1_Plus = value;
                OnPropertyChanged("SubAccount1_Plus");
            }
        }

        private Int32? _SubAccount1_Minus;
        [Column("SubAccount1_Minus", TypeName = "int")]
        public virtual Int32? SubAccount1_Minus
        {
            get { return _SubAccount1_Minus; }
            set
            {
                _SubAccount1_Minus = value;
                OnPropertyChanged("SubAccount1_Minus");
            }
        }

        private Int32? _SubAccount2_Plus;
        [Column("SubAccount2_Plus", TypeName = "int")]
        public virtual Int32? SubAccount2_Plus
        {
            get { return _SubAccount2_Plus; }
            set
            {
                _SubAccount2_Plus = value;
                OnPropertyChanged("SubAccount2_Plus");
            }
        }

        private Int32? _SubAccount2_Minus;
        [Column("SubAccount2_Minus", TypeName = "int")]
        public virtual Int32? SubAccount2_Minus
        {
            get { return _SubAccount2_Minus; }
            set
            {
                _SubAccount2_Minus = value;
                OnPropertyChanged("SubAccount2_Minus");
            }
        }

        private String _SubAccount1_Text;
        /// <summary>
        /// SubAccount1_Text and SubAccount2_Text below are each limited to 50 characters when
        /// saved.
        /// </summary>
        [MaxLength(50)]
        [Column("SubAccount1_Text", TypeName = "varchar")]
        public virtual String SubAccount1_Text
        {
            get { return _SubAccount1_Text; }
            set
            {
                _SubAccount1_Text = value;
                OnPropertyChanged("SubAccount1_Text");
            }
        }

        private String _SubAccount2_Text;
        [MaxLength(50)]
        [Column("SubAccount2_Text", TypeName = "varchar")]
        public virtual String SubAccount2_Text
        {
            get { return _SubAccount2_Text; }
            set
            {
                _SubAccount2_Text = value;
                OnPropertyChanged("SubAccount2_Text");
            }
        }

        private Int32? _Always2Ledger;
        [Column("Always2Ledger", TypeName = "int")]
        public virtual Int32? Always2Ledger
        {
            get { return _Always2Ledger; }
            set
            {
                _Always2Ledger = value;
                OnPropertyChanged("Always2Ledger");
            }
        }

        private Int32? _DeductionCategory;
        [Column("DeductionCategory", TypeName = "int")]
        public virtual Int32? DeductionCategory
        {
            get { return _DeductionCategory; }
            set
            {
                _DeductionCategory = value;
                OnPropertyChanged("DeductionCategory");
            }
        }

        private Double? _Limit;
        /// <summary>
        /// Limit is a binary double, while LimitNewRate below is money with four fixed decimals.
        /// Comparing the two can therefore show small precision differences.
        /// </summary>
        [Column("Limit", TypeName = "float")]
        public virtual Double? Limit
        {
            get { return _Limit; }
            set
            {
                _Limit = value;
                OnPropertyChanged("Limit");
            }
        }

        private Int32? _LimitType;
        [Column("LimitType", TypeName = "int")]
        public virtual Int32? LimitType
        {
            get { return _LimitType; }
            set
            {
                _LimitType = value;
                OnPropertyChanged("LimitType");
            }
        }

        private Decimal? _LimitNewRate;
        [Column("LimitNewRate", TypeName = "money")]
        public virtual Decimal? LimitNewRate
        {
            get { return _LimitNewRate; }
            set
            {
                _LimitNewRate = value;
                OnPropertyChanged("LimitNewRate");
            }
        }

        private String _LimitNewType;
        /// <summary>
        /// LimitNewType uses the same 10-character maximum as the ID.
        /// </summary>
        [MaxLength(10)]
        [Column("LimitNewType", TypeName = "varchar")]
        public virtual String LimitNewType
        {
            get { return _LimitNewType; }
            set
            {
                _LimitNewType = value;
                OnPropertyChanged("LimitNewType");
            }
        }

        private String _StatisticsCode;
        [MaxLength(10)]
        [Column("StatisticsCode", TypeName = "varchar")]
        public virtual String StatisticsCode
        {
            get { return _StatisticsCode; }
            set
            {
                _StatisticsCode = value;
                OnPropertyChanged("StatisticsCode");
            }
        }

        private Decimal? _TR_CalcCostPercent;
        /// <summary>
        /// TR_CalcCostPercent is stored as money, so at most four decimal places survive the round
        /// trip.
        /// </summary>
        [Column("TR_CalcCostPercent", TypeName = "money")]
        public virtual Decimal? TR_CalcCostPercent
        {
            get { return _TR_CalcCostPercent; }
            set
            {
                _TR_CalcCostPercent = value;
                OnPropertyChanged("TR_CalcCostPercent");
            }
        }

        private Int32? _TR_SalaryTypeGroup;
        [Column("TR_SalaryTypeGroup", TypeName = "int")]
        public virtual Int32? TR_SalaryTypeGroup
        {
            get { return _TR_SalaryTypeGroup; }
            set
            {
                _TR_SalaryTypeGroup = value;
                OnPropertyChanged("TR_SalaryTypeGroup");
            }
        }

        private Double? _TR_FlexiFactor;
        /// <summary>
        /// TR_FlexiFactor is a double, stored exactly like RateFactor.
        /// </summary>
        [Column("TR_FlexiFactor", TypeName = "float")]
        public virtual Double? TR_FlexiFactor
        {
            get { return _TR_FlexiFactor; }
            set
            {
                _TR_FlexiFactor = value;
                OnPropertyChanged("TR_FlexiFactor");
            }
        }

        private String _TR_VareNr;
        /// <summary>
        /// TR_VareNr allows up to 20 characters on save.
        /// </summary>
        [MaxLength(20)]
        [Column("TR_VareNr", TypeName = "varchar")]
        public virtual String TR_VareNr
        {
            get { return _TR_VareNr; }
            set
            {
                _TR_VareNr = value;
                OnPropertyChanged("TR_VareNr");
            }
        }

        private Int32? _Dim1;
        /// <summary>
        /// Dim1 through Dim4 are plain nullable int columns. No navigation property or foreign-key
        /// attribute in this mapping ties them to Dimensjon, so any link between them is kept by
        /// the code that reads them.
        /// </summary>
        [Column("Dim1", TypeName = "int")]
        public virtual Int32? Dim1
        {
            get { return _Dim1; }
            set
            {
                _Dim1 = value;
                OnPropertyChanged("Dim1");
            }
        }

        private Int32? _Dim2;
        [Column("Dim2", TypeName = "int")]
        public virtual Int32? Dim2
        {
            get { return _Dim2; }
            set
            {
                _Dim2 = value;
                OnPropertyChanged("Dim2");
            }
        }

        private Int32? _Dim3;
        [Column("Dim3", TypeName = "int")]
        public virtual Int32? Dim3
        {
            get { return _Dim3; }
            set
            {
                _Dim3 = value;
                OnPropertyChanged("Dim3");
            }
        }

        private Int32? _Dim4;
        [Column("Dim4", TypeName = "int")]
        public virtual Int32? Dim4
        {
            get { return _Dim4; }
            set
            {
                _Dim4 = value;
                OnPropertyChanged("Dim4");
            }
        }

        private Int32? _Nettolonn;
        [Column("Nettolonn", TypeName = "int")]
        public virtual Int32? Nettolonn
        {
            get { return _Nettolonn; }
            set
            {
                _Nettolonn = value;
                OnPropertyChanged("Nettolonn");
            }
        }

        private String _UniSystemType;
        /// <summary>
        /// UniSystemType allows up to 20 characters on save.
        /// </summary>
        [MaxLength(20)]
        [Column("UniSystemType", TypeName = "varchar")]
        public virtual String UniSystemType
        {
            get { return _UniSystemType; }
            set
            {
                _UniSystemType = value;
                OnPropertyChanged("UniSystemType");
            }
        }

        private DateTime? _LastEdit;
        /// <summary>
        /// datetime cannot hold dates before 1753-01-01, so an earlier non-null value fails when
        /// written, while null is stored as NULL.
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
