/*
 * Maps one row of the OrderContract table to an object whose properties each store into a private
 * backing field and then raise PropertyChanged with the property's name, so any listener learns of
 * every assignment. Column attributes tie each property to a column of the same name, Key with
 * DatabaseGenerated(None) makes ID a primary key the caller must supply, and MaxLength gives
 * string limits as metadata. Setters neither check nor convert values; the only behaviour is this
 * store-then-notify pattern.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fennotor.Timereg.Data.UniC {
    [Table("OrderContract")]
    public class OrderContract : INotifyPropertyChanged
    {
    /// <summary>
    /// The properties below are the only members that write these fields, and each write is
    /// followed by a notification.
    /// </summary>
    private int _ID;
    private string _Name;
    private string _Description;
    /// <summary>
    /// Nullable value types let a database NULL come back as null rather than as 0 or a default
    /// date.
    /// </summary>
    private int? _Dim1;
    private int? _Dim2;
    private int? _Dim3;
    private int? _Dim4;
    private int? _Dim5;
    private int? _Dim6;
    private int? _Dim7;
    private int? _Dim8;
    private int? _Dim9;
    private int? _Dim10;
    private int? _ContractType;
    private string _InvoiceText;
    private int? _MainCustomerNo;
    private int? _MainDiscountGroupNo;
    private int? _SystemStatus;
    private int? _UserDefinedStatus;
    private int? _Responsible;
    private int? _CaseWorker;
    private string _MainCustomerReference;
    private string _WorkPlace;
    private DateTime? _DateCreated;
    private DateTime? _StartDate;
    private DateTime? _FinishDate;
    private decimal? _ExpectedMargin;
    private decimal? _ExpectedTotal;
    private decimal? _PercentFinished;
    private int? _MS_PriceCollectionRef;
    private string _CreatedBy;
    private int? _Internal;
    private decimal? _Valutakurs;
    private int? _ValutakursLock;
    private string _ValutaKode;

    /// <summary>
    /// Raised after the backing field is already updated, so a handler reading the property sees
    /// the new value.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged(string name)
    {
        // PropertyChanged is null while no handler is subscribed; without this check any set made
        // before someone listens would throw a NullReferenceException.
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }	
		
    /// <summary>
    /// With DatabaseGeneratedOption.None the store does not produce ID, so a new OrderContract
    /// needs a unique ID from the caller before insert; left unset, the default 0 is sent.
    /// </summary>
    [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
    [Column("ID")]
    public virtual int ID
    {
    	get
    	{
    		return _ID;
    	}
    	set
    	{
    		// There is no equality check, so assigning the value a property already holds still
    		// raises PropertyChanged, and listeners must tolerate repeated notifications.
    		_ID=value;
    		// The literal must match the property name exactly; renaming a property without
    		// changing its string sends listeners a name they cannot match, and the same holds for
    		// every setter below.
    		OnPropertyChanged("ID");
    	}
    }

    /// <summary>
    /// MaxLength is metadata only: the setter accepts any length, so a 101-character Name is kept
    /// in memory and is caught only where these annotations are validated.
    /// </summary>
    [MaxLength(100)]
    [Column("Name")]
    public virtual string Name
    {
    	get
    	{
    		return _Name;
    	}
    	set
    	{
    		_Name=value;
    		OnPropertyChanged("Name");
    	}
    }

    /// <summary>
    /// 2147483647 is int.MaxValue, so this limit allows effectively unbounded text; InvoiceText
    /// uses the same value.
    /// </summary>
    [MaxLength(2147483647)]
    [Column("Description")]
    public virtual string Description
    {
    	get
    	{
    		return _Description;
    	}
    	set
    	{
    		_Description=value;
    		OnPropertyChanged("Description");
    	}
    }

    /// <summary>
    /// Dim1 through Dim10 follow one identical pattern, each mapping to its same-named column and
    /// accepting null.
    /// </summary>
    [Column("Dim1")]
    public virtual int? Dim1
    {
    	get
    	{
    		return _Dim1;
    	}
    	set
    	{
    		_Dim1=value;
    		OnPropertyChanged("Dim1");
    	}
    }

    [Column("Dim2")]
    public virtual int? Dim2
    {
    	get
    	{
    		return _Dim2;
    	}
    	set
    	{
    		_Dim2=value;
    		OnPropertyChanged("Dim2");
    	}
    }

    [Column("Dim3")]
    public virtual int? Dim3
    {
    	get
    	{
    		return _Dim3;
    	}
    	set
    	{
    		_Dim3=value;
    		OnPropertyChanged("Dim3");
    	}
    }

    [Column("Dim4")]
    public virtual int? Dim4
    {
    	get
    	{
    		return _Dim4;
    	}
    	set
    	{
    		_Dim4=value;
    		OnPropertyChanged("Dim4");
    	}
    }

    [Column("Dim5")]
    public virtual int? Dim5
    {
    	get
    	{
    		return _Dim5;
    	}
    	set
    	{
    		_Dim5=value;
    		OnPropertyChanged("Dim5");
    	}
    }

    [Column("Dim6")]
    public virtual int? Dim6
    {
    	get
    	{
    		return _Dim6;
    	}
    	set
    	{
    		_Dim6=value;
    		OnPropertyChanged("Dim6");
    	}
    }

    [Column("Dim7")]
    public virtual int? Dim7
    {
    	get
    	{
    		return _Dim7;
    	}
    	set
    	{
    		_Dim7=value;
    		OnPropertyChanged("Dim7");
    	}
    }

    [Column("Dim8")]
    public virtual int? Dim8
    {
    	get
    	{
    		return _Dim8;
    	}
    	set
    	{
    		_Dim8=value;
    		OnPropertyChanged("Dim8");
    	}
    }

    [Column("Dim9")]
    public virtual int? Dim9
    {
    	get
    	{
    		return _Dim9;
    	}
    	set
    	{
    		_Dim9=value;
    		OnPropertyChanged("Dim9");
    	}
    }

    [Column("Dim10")]
    public virtual int? Dim10
    {
    	get
    	{
    		return _Dim10;
    	}
    	set
    	{
    		_Dim10=value;
    		OnPropertyChanged("Dim10");
    	}
    }

    /// <summary>
    /// ContractType, SystemStatus and UserDefinedStatus are plain nullable integers; the class
    /// gives no meaning to particular values and accepts any integer.
    /// </summary>
    [Column("ContractType")]
    public virtual int? ContractType
    {
    	get
    	{
    		return _ContractType;
    	}
    	set
    	{
    		_ContractType=value;
    		OnPropertyChanged("ContractType");
    	}
    }

    [MaxLength(2147483647)]
    [Column("InvoiceText")]
    public virtual string InvoiceText
    {
    	get
    	{
    		return _InvoiceText;
    	}
    	set
    	{
    		_InvoiceText=value;
    		OnPropertyChanged("InvoiceText");
    	}
    }

    [Column("MainCustomerNo")]
    public virtual int? MainCustomerNo
    {
    	get
    	{
    		return _MainCustomerNo;
    	}
    	set
    	{
    		_MainCustomerNo=value;
    		OnPropertyChanged("MainCustomerNo");
    	}
    }

    [Column("MainDiscountGroupNo")]
    public virtual int? MainDiscountGroupNo
    {
    	get
    	{
    		return _MainDiscountGroupNo;
    	}
    	set
    	{
    		_MainDiscountGroupNo=value;
    		OnPropertyChanged("MainDiscountGroupNo");
    	}
    }

    [Column("SystemStatus")]
    public virtual int? SystemStatus
    {
    	get
    	{
    		return _SystemStatus;
    	}
    	set
    	{
    		_SystemStatus=value;
    		OnPropertyChanged("SystemStatus");
    	}
    }

    [Column("UserDefinedStatus")]
    public virtual int? UserDefinedStatus
    {
    	get
    	{
    		return _UserDefinedStatus;
    	}
    	set
    	{
    		_UserDefinedStatus=value;
    		OnPropertyChanged("UserDefinedStatus");
    	}
    }

    [Column("Responsible")]
    public virtual int? Responsible
    {
    	get
    	{
    		return _Responsible;
    	}
    	set
    	{
    		_Responsible=value;
    		OnPropertyChanged("Responsible");
    	}
    }

    [Column("CaseWorker")]
    public virtual int? CaseWorker
    {
    	get
    	{
    		return _CaseWorker;
    	}
    	set
    	{
    		_CaseWorker=value;
    		OnPropertyChanged("CaseWorker");
    	}
    }

    [MaxLength(60)]
    [Column("MainCustomerReference")]
    public virtual string MainCustomerReference
    {
    	get
    	{
    		return _MainCustomerReference;
    	}
    	set
    	{
    		_MainCustomerReference=value;
    		OnPropertyChanged("MainCustomerReference");
    	}
    }

    [MaxLength(100)]
    [Column("WorkPlace")]
    public virtual string WorkPlace
    {
    	get
    	{
    		return _WorkPlace;
    	}
    	set
    	{
    		_WorkPlace=value;
    		OnPropertyChanged("WorkPlace");
    	}
    }

    /// <summary>
    /// Dates are stored as given, with no time zone or date-only normalization, so any time part
    /// the caller sets is kept.
    /// </summary>
    [Column("DateCreated")]
    public virtual DateTime? DateCreated
    {
    	get
    	{
    		return _DateCreated;
    	}
    	set
    	{
    		_DateCreated=value;
    		OnPropertyChanged("DateCreated");
    	}
    }

    [Column("StartDate")]
    public virtual DateTime? StartDate
    {
    	get
    	{
    		return _StartDate;
    	}
    	set
    	{
    		_StartDate=value;
    		OnPropertyChanged("StartDate");
    	}
    }

    /// <summary>
    /// Nothing here requires FinishDate to be on or after StartDate, or either to follow
    /// DateCreated.
    /// </summary>
    [Column("FinishDate")]
    public virtual DateTime? FinishDate
    {
    	get
    	{
    		return _FinishDate;
    	}
    	set
    	{
    		_FinishDate=value;
    		OnPropertyChanged("FinishDate");
    	}
    }

    /// <summary>
    /// ExpectedMargin, ExpectedTotal and PercentFinished are independent: setting one neither reads
    /// nor recalculates the others.
    /// </summary>
    [Column("ExpectedMargin")]
    public virtual decimal? ExpectedMargin
    {
    	get
    	{
    		return _ExpectedMargin;
    	}
    	set
    	{
    		_ExpectedMargin=value;
    		OnPropertyChanged("ExpectedMargin");
    	}
    }

    [Column("ExpectedTotal")]
    public virtual decimal? ExpectedTotal
    {
    	get
    	{
    		return _ExpectedTotal;
    	}
    	set
    	{
    		_ExpectedTotal=value;
    		OnPropertyChanged("ExpectedTotal");
    	}
    }

    /// <summary>
    /// No range is enforced, so negative values or values above 100 are stored unchanged.
    /// </summary>
    [Column("PercentFinished")]
    public virtual decimal? PercentFinished
    {
    	get
    	{
    		return _PercentFinished;
    	}
    	set
    	{
    		_PercentFinished=value;
    		OnPropertyChanged("PercentFinished");
    	}
    }

    [Column("MS_PriceCollectionRef")]
    public virtual int? MS_PriceCollectionRef
    {
    	get
    	{
    		return _MS_PriceCollectionRef;
    	}
    	set
    	{
    		_MS_PriceCollectionRef=value;
    		OnPropertyChanged("MS_PriceCollectionRef");
    	}
    }

    /// <summary>
    /// Up to 50 characters under validation; the setter itself stores a longer string unchanged.
    /// </summary>
    [MaxLength(50)]
    [Column("CreatedBy")]
    public virtual string CreatedBy
    {
    	get
    	{
    		return _CreatedBy;
    	}
    	set
    	{
    		_CreatedBy=value;
    		OnPropertyChanged("CreatedBy");
    	}
    }

    /// <summary>
    /// Internal is an int? rather than a bool, so any integer or null round-trips without
    /// interpretation.
    /// </summary>
    [Column("Internal")]
    public virtual int? Internal
    {
    	get
    	{
    		return _Internal;
    	}
    	set
    	{
    		_Internal=value;
    		OnPropertyChanged("Internal");
    	}
    }

    /// <summary>
    /// Valutakurs and ValutakursLock are separate columns: setting one neither reads nor changes
    /// the other, so any rule linking them lives outside this class.
    /// </summary>
    [Column("Valutakurs")]
    public virtual decimal? Valutakurs
    {
    	get
    	{
    		return _Valutakurs;
    	}
    	set
    	{
    		_Valutakurs=value;
    		OnPropertyChanged("Valutakurs");
    	}
    }

    [Column("ValutakursLock")]
    public virtual int? ValutakursLock
    {
    	get
    	{
    		return _ValutakursLock;
    	}
    	set
    	{
    		_ValutakursLock=value;
    		OnPropertyChanged("ValutakursLock");
    	}
    }

    /// <summary>
    /// Up to 10 characters under validation; as with the other strings, null and the empty string
    /// are both accepted by the setter.
    /// </summary>
    [MaxLength(10)]
    [Column("ValutaKode")]
    public virtual string ValutaKode
    {
    	get
    	{
    		return _ValutaKode;
    	}
    	set
    	{
    		_ValutaKode=value;
    		OnPropertyChanged("ValutaKode");
    	}
    }
    }
}
