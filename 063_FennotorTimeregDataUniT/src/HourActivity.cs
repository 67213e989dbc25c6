/*
 * Maps one row of the Activities table, keyed by ActivityID, with mostly nullable columns. A
 * HourActivityType navigation is reached through the ActivityType column. Every property follows
 * one pattern: the setter writes the backing field, then raises PropertyChanged with the
 * property's name as a string literal. No column here carries a TypeName, so the provider infers
 * each database type from the CLR type. Every column is marked DatabaseGeneratedOption.None, so
 * all values come from the application.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Fennotor.Timereg.Data.UniT
{
	/// <summary>
	/// The class name differs from the table name, so this attribute is what points the mapping at
	/// Activities; without it the convention-based name would be used instead.
	/// </summary>
	[Table("Activities")]
	public class HourActivity: INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// The string passed in must match the property name exactly, or listeners filtering on
		/// that name will not react.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			var handler = PropertyChanged;
			if (handler != null) 
				handler(this, new PropertyChangedEventArgs(name));
		}
		int? _ActivityGroups;
		/// <summary>
		/// Nullable ints such as this one read as null when the column is NULL, which is distinct
		/// from zero; check HasValue before reading Value.
		/// </summary>
		[Column("ActivityGroups")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int? ActivityGroups
		{
			get 
			{ 
				return this._ActivityGroups; 
			}
			set 
			{
				this._ActivityGroups = value; 
				OnPropertyChanged("ActivityGroups");
			}
		}
	
		int _ActivityID;
		/// <summary>
		/// ActivityID is the key and is not generated by the database, so each new activity needs a
		/// unique ID chosen by the caller before insert; a duplicate conflicts with the primary
		/// key.
		/// </summary>
		[Column("ActivityID")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int ActivityID
		{
			get 
			{ 
				return this._ActivityID; 
			}
			set 
			{
				this._ActivityID = value; 
				OnPropertyChanged("ActivityID");
			}
		}
	
		string _ActivityName;
		/// <summary>
		/// MaxLength declares a 255-character limit that validation and schema generation read; the
		/// setter itself does not enforce it.
		/// </summary>
		[Column("ActivityName")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[MaxLength(255)]
		public virtual string ActivityName
		{
			get 
			{ 
				return this._ActivityName; 
			}
			set 
			{
				this._ActivityName = value; 
				OnPropertyChanged("ActivityName");
			}
		}
	
		int? _ActivityType;
		[Column("ActivityType")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int? ActivityType
		{
			get 
			{ 
				return this._ActivityType; 
			}
			set 
			{
				this._ActivityType = value; 
				OnPropertyChanged("ActivityType");
			}
		}
	
		short? _ExcludeFromStatistics;
		/// <summary>
		/// This and the other short? columns are stored as numbers, not bool, so code must test the
		/// numeric value, and null is a third state distinct from zero.
		/// </summary>
		[Column("ExcludeFromStatistics")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual short? ExcludeFromStatistics
		{
			get 
			{ 
				return this._ExcludeFromStatistics; 
			}
			set 
			{
				this._ExcludeFromStatistics = value; 
				OnPropertyChanged("ExcludeFromStatistics");
			}
		}
	
		string _Remarks;
		/// <summary>
		/// 2147483647 is int.MaxValue, so this MaxLength places no practical bound on Remarks.
		/// </summary>
		[Column("Remarks")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[MaxLength(2147483647)]
		public virtual string Remarks
		{
			get 
			{ 
				return this._Remarks; 
			}
			set 
			{
				this._Remarks = value; 
				OnPropertyChanged("Remarks");
			}
		}
	
		int? _StdArea;
		[Column("StdArea")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int? StdArea
		{
			get 
			{ 
				return this._StdArea; 
			}
			set 
			{
				this._StdArea = value; 
				OnPropertyChanged("StdArea");
			}
		}
	
		decimal? _StdArticlePrice;
		/// <summary>
		/// Prices and costs use decimal? so amounts keep exact base-10 digits instead of binary
		/// floating-point rounding; null is stored as NULL.
		/// </summary>
		[Column("StdArticlePrice")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual decimal? StdArticlePrice
		{
			get 
			{ 
				return this._StdArticlePrice; 
			}
			set 
			{
				this._StdArticlePrice = value; 
				OnPropertyChanged("StdArticlePrice");
			}
		}
	
		string _StdArticleRef;
		/// <summary>
		/// The 20-character limit matches ArticleRef, so a value that fits one fits the other.
		/// </summary>
		[Column("StdArticleRef")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[MaxLength(20)]
		public virtual string StdArticleRef
		{
			get 
			{ 
				return this._StdArticleRef; 
			}
			set 
			{
				this._StdArticleRef = value; 
				OnPropertyChanged("StdArticleRef");
			}
		}
	
		decimal? _StdCost;
		[Column("StdCost")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual decimal? StdCost
		{
			get 
			{ 
				return this._StdCost; 
			}
			set 
			{
				this._StdCost = value; 
				OnPropertyChanged("StdCost");
			}
		}
	
		int? _StdDepartment;
		[Column("StdDepartment")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int? StdDepartment
		{
			get 
			{ 
				return this._StdDepartment; 
			}
			set 
			{
				this._StdDepartment = value; 
				OnPropertyChanged("StdDepartment");
			}
		}
	
		decimal? _StdPayrollPrice;
		[Column("StdPayrollPrice")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual decimal? StdPayrollPrice
		{
			get 
			{ 
				return this._StdPayrollPrice; 
			}
			set 
			{
				this._StdPayrollPrice = value; 
				OnPropertyChanged("StdPayrollPrice");
			}
		}
	
		string _StdPayrollRef;
		/// <summary>
		/// Only four characters are allowed here; longer values are rejected by validation that
		/// reads MaxLength.
		/// </summary>
		[Column("StdPayrollRef")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[MaxLength(4)]
		public virtual string StdPayrollRef
		{
			get 
			{ 
				return this._StdPayrollRef; 
			}
			set 
			{
				this._StdPayrollRef = value; 
				OnPropertyChanged("StdPayrollRef");
			}
		}
	
		int? _StdProject;
		[Column("StdProject")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int? StdProject
		{
			get 
			{ 
				return this._StdProject; 
			}
			set 
			{
				this._StdProject = value; 
				OnPropertyChanged("StdProject");
			}
		}
	
		int? _StdResponsiblity;
		/// <summary>
		/// The Column attribute pins the database name, so the property can be renamed without
		/// touching the schema. The string passed to OnPropertyChanged must be renamed with it,
		/// though.
		/// </summary>
		[Column("StdResponsiblity")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int? StdResponsiblity
		{
			get 
			{ 
				return this._StdResponsiblity; 
			}
			set 
			{
				this._StdResponsiblity = value; 
				OnPropertyChanged("StdResponsiblity");
			}
		}
	
		int? _PriceCollectionRef;
		[Column("PriceCollectionRef")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int? PriceCollectionRef
		{
			get 
			{ 
				return this._PriceCollectionRef; 
			}
			set 
			{
				this._PriceCollectionRef = value; 
				OnPropertyChanged("PriceCollectionRef");
			}
		}
	
		short? _ToInvoice;
		[Column("ToInvoice")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual short? ToInvoice
		{
			get 
			{ 
				return this._ToInvoice; 
			}
			set 
			{
				this._ToInvoice = value; 
				OnPropertyChanged("ToInvoice");
			}
		}
	
		short? _GroupLevelInvoice;
		[Column("GroupLevelInvoice")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual short? GroupLevelInvoice
		{
			get 
			{ 
				return this._GroupLevelInvoice; 
			}
			set 
			{
				this._GroupLevelInvoice = value; 
				OnPropertyChanged("GroupLevelInvoice");
			}
		}
	
		int? _BigbookRef;
		[Column("BigbookRef")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int? BigbookRef
		{
			get 
			{ 
				return this._BigbookRef; 
			}
			set 
			{
				this._BigbookRef = value; 
				OnPropertyChanged("BigbookRef");
			}
		}
	
		string _ArticleRef;
		[Column("ArticleRef")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[MaxLength(20)]
		public virtual string ArticleRef
		{
			get 
			{ 
				return this._ArticleRef; 
			}
			set 
			{
				this._ArticleRef = value; 
				OnPropertyChanged("ArticleRef");
			}
		}
	
		short? _NotActive;
		[Column("NotActive")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual short? NotActive
		{
			get 
			{ 
				return this._NotActive; 
			}
			set 
			{
				this._NotActive = value; 
				OnPropertyChanged("NotActive");
			}
		}
	
		string _Salarytype;
		[Column("Salarytype")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[MaxLength(10)]
		public virtual string Salarytype
		{
			get 
			{ 
				return this._Salarytype; 
			}
			set 
			{
				this._Salarytype = value; 
				OnPropertyChanged("Salarytype");
			}
		}
	
		short? _PriceFromArticle;
		[Column("PriceFromArticle")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual short? PriceFromArticle
		{
			get 
			{ 
				return this._PriceFromArticle; 
			}
			set 
			{
				this._PriceFromArticle = value; 
				OnPropertyChanged("PriceFromArticle");
			}
		}
	
		short? _NeedExplaination;
		[Column("NeedExplaination")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual short? NeedExplaination
		{
			get 
			{ 
				return this._NeedExplaination; 
			}
			set 
			{
				this._NeedExplaination = value; 
				OnPropertyChanged("NeedExplaination");
			}
		}
	
		int? _ismachineactivity;
		[Column("ismachineactivity")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int? ismachineactivity
		{
			get 
			{ 
				return this._ismachineactivity; 
			}
			set 
			{
				this._ismachineactivity = value; 
				OnPropertyChanged("ismachineactivity");
			}
		}
	
		int? _WSActivateOnWeb;
		[Column("WSActivateOnWeb")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int? WSActivateOnWeb
		{
			get 
			{ 
				return this._WSActivateOnWeb; 
			}
			set 
			{
				this._WSActivateOnWeb = value; 
				OnPropertyChanged("WSActivateOnWeb");
			}
		}
	
		/// <summary>
		/// Nothing in this class updates LastEdit when other properties change; it holds only what
		/// is assigned to it.
		/// </summary>
		DateTime? _LastEdit;
		[Column("LastEdit")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual DateTime? LastEdit
		{
			get 
			{ 
				return this._LastEdit; 
			}
			set 
			{
				this._LastEdit = value; 
				OnPropertyChanged("LastEdit");
			}
		}
	
		int? _BudgetType;
		[Column("BudgetType")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int? BudgetType
		{
			get 
			{ 
				return this._BudgetType; 
			}
			set 
			{
				this._BudgetType = value; 
				OnPropertyChanged("BudgetType");
			}
		}
	
		HourActivityType _HourActivityType;
		/// <summary>
		/// ForeignKey names the ActivityType property as the key behind this reference, matching it
		/// to HourActivityType.ActivityType. Because ActivityType is nullable, an activity may have
		/// no type, and this navigation is then null. The setter stores only the object and does
		/// not copy its key into ActivityType, so in memory the two are held separately.
		/// </summary>
		[ForeignKey("ActivityType")]
		public virtual HourActivityType HourActivityType
		{
			get 
			{ 
				return this._HourActivityType; 
			}
			set 
			{
				this._HourActivityType = value; 
				OnPropertyChanged("HourActivityType");
			}
		}
	}
}
