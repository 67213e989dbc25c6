/*
 * Represents one row of the VARELNORDRE table as a mutable object that raises change
 * notifications. Data annotations map each property to a column of the same name, mark ID as a key
 * the database does not generate, cap the lengths of some strings, and link the row to an ORDRE
 * through the Ordrenr column. Every property setter writes its private backing field and then
 * calls OnPropertyChanged with the property's name, so listeners hear about each assignment. No
 * setter validates or converts its value. Null in the nullable properties stands for an empty
 * column, and length limits are left to whatever reads the attributes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Fennotor.Timereg.Data.UniC;
namespace Fennotor.Timereg.Data.UniC
{
	/// <summary>
	/// Column lookups resolve against the table named in the Table attribute rather than the class
	/// name. Both are VARELNORDRE here, so renaming the class alone would leave the mapping intact.
	/// </summary>
	[Table("VARELNORDRE")]
	public class VARELNORDRE : INotifyPropertyChanged
	{
		/// <summary>
		/// Backing fields hold all state, and each is read and written only by its own property.
		/// Nullable fields start as null and _ID starts at 0, so a freshly constructed row has no
		/// values until callers assign them.
		/// </summary>
		private int _ID;
		private int? _Ordrenr;
		private int? _Kundenr;
		private string _Varenr;
		private string _Varetekst;
		private string _ErstatnVareid;
		private decimal? _Antall;
		private decimal? _Antall_lev;
		private decimal? _Antall_fakt;
		private string _Enhet;
		private decimal? _InnPris;
		private decimal? _Kostnad;
		private int? _Kontonr;
		private int? _Momskode;
		private decimal? _Pris;
		private decimal? _Rabatt;
		private string _Serienr;
		private decimal? _LSum;
		private int? _Type;
		private int? _Status;
		private decimal? _Db;
		private decimal? _Netto;
		private decimal? _Mva;
		private int? _AB_ID;
		private int? _AB_AVREGNID;
		private string _GrpKode;
		private int? _kun_til_samlefaktura;
		private int? _dim1;
		private int? _dim2;
		private int? _dim3;
		private int? _dim4;
		private int? _dim5;
		private int? _dim6;
		private int? _dim7;
		private int? _dim8;
		private int? _dim9;
		private int? _dim10;
		private int? _Komp_lagertype;
		private int? _Komp_visningstype;
		private int? _Komp_pristype;
		private string _ValutaKode;
		private decimal? _ValutaLSum;
		private decimal? _ValutaPrice;
		private int? _Komp_level;
		private decimal? _Momsprosent;
		private int? _PlukkID;
		private int? _RenteJobbID;
		private int? _DeliveryLink;
		private string _itemnr;
		private DateTime? _leveringsdato;
		private int? _TrackingID;
		private decimal? _div1;
		private decimal? _weight_per_unit;
		private decimal? _weight_total;
		private double? _dimension_x;
		private double? _dimension_y;
		private double? _dimension_z;
		private double? _dimension_p;
		private double? _dimension_n;
		private int? _MS_GroupInvoiceRef;
		private int? _anbudtype;
		private int? _ExternalInvoiceRowID;
		private decimal? _Snittpris;
		private DateTime? _Registreringsdato;
		private int? _AvgMalId;
		private int? _AvgMalType;
		private int? _MiljoavgForID;
		private int? _fraktLinjeID;
		private decimal? _levOrg_ant;
		private int? _levTracknr;
		private int? _SC_JobNrRef;
		private int? _Selgerid;
		/// <summary>
		/// Holds the parent order object separately from _Ordrenr, and this class never copies one
		/// into the other. Code that sets both must keep them consistent itself.
		/// </summary>
		private ORDRE _ORDRE;
		/// <summary>
		/// Raised after every property assignment, including one that stores a value equal to the
		/// current one. Setting Antall to 5 twice raises the event twice, and handlers always see
		/// the new value already in the field.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Protected so derived classes can raise the event too. The name is passed through as
		/// given and is never checked against a real property.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			// Copying the delegate to a local first means a handler removed on another thread
			// between the null test and the call cannot turn the call into a null dereference.
			var pc = PropertyChanged;
			if (pc != null)
			{
				// Handlers run synchronously on the setter's thread. An exception from one
				// propagates out of the property setter after the backing field has already
				// changed, so the new value stays stored.
				pc(this, new PropertyChangedEventArgs(name));
			}
		}

		/// <summary>
		/// DatabaseGeneratedOption.None means the caller must choose ID before saving. Left unset,
		/// it stays 0, and two new rows both at 0 would claim the same key.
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
				// The names passed to OnPropertyChanged are string literals. Renaming a property
				// without editing its literal leaves listeners waiting on the old name.
				OnPropertyChanged("ID");
			}
		}
		/// <summary>
		/// The ForeignKey attribute on ORDRE names Ordrenr as its key column. Because it is
		/// nullable, a row can exist with no order at all.
		/// </summary>
		[Column("Ordrenr")]
		public virtual int? Ordrenr
		{
			get
			{
				return _Ordrenr;
			}
			set
			{
				_Ordrenr = value;
				OnPropertyChanged("Ordrenr");
			}
		}
		/// <summary>
		/// Every property is virtual, so a subclass can override its getter and setter. An override
		/// that does not call the base setter also skips the change notification.
		/// </summary>
		[Column("Kundenr")]
		public virtual int? Kundenr
		{
			get
			{
				return _Kundenr;
			}
			set
			{
				_Kundenr = value;
				OnPropertyChanged("Kundenr");
			}
		}
		/// <summary>
		/// MaxLength(20) is only metadata. The setter stores a 25-character Varenr in full and
		/// raises the event, and the limit matters only where validation or schema generation reads
		/// the attribute.
		/// </summary>
		[MaxLength(20)]
		[Column("Varenr")]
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
		[MaxLength(150)]
		[Column("Varetekst")]
		public virtual string Varetekst
		{
			get
			{
				return _Varetekst;
			}
			set
			{
				_Varetekst = value;
				OnPropertyChanged("Varetekst");
			}
		}
		[MaxLength(20)]
		[Column("ErstatnVareid")]
		public virtual string ErstatnVareid
		{
			get
			{
				return _ErstatnVareid;
			}
			set
			{
				_ErstatnVareid = value;
				OnPropertyChanged("ErstatnVareid");
			}
		}
		/// <summary>
		/// The decimal? properties keep base-ten values such as 0.1 exact. Null is distinct from 0,
		/// so arithmetic over these columns must handle null explicitly; adding a null value yields
		/// null.
		/// </summary>
		[Column("Antall")]
		public virtual decimal? Antall
		{
			get
			{
				return _Antall;
			}
			set
			{
				_Antall = value;
				OnPropertyChanged("Antall");
			}
		}
		[Column("Antall_lev")]
		public virtual decimal? Antall_lev
		{
			get
			{
				return _Antall_lev;
			}
			set
			{
				_Antall_lev = value;
				OnPropertyChanged("Antall_lev");
			}
		}
		[Column("Antall_fakt")]
		public virtual decimal? Antall_fakt
		{
			get
			{
				return _Antall_fakt;
			}
			set
			{
				_Antall_fakt = value;
				OnPropertyChanged("Antall_fakt");
			}
		}
		/// <summary>
		/// The length limits differ per column: 10 here and on ValutaKode, 20 on Varenr,
		/// ErstatnVareid, GrpKode and itemnr, 25 on Serienr and 150 on Varetekst.
		/// </summary>
		[MaxLength(10)]
		[Column("Enhet")]
		public virtual string Enhet
		{
			get
			{
				return _Enhet;
			}
			set
			{
				_Enhet = value;
				OnPropertyChanged("Enhet");
			}
		}
		[Column("InnPris")]
		public virtual decimal? InnPris
		{
			get
			{
				return _InnPris;
			}
			set
			{
				_InnPris = value;
				OnPropertyChanged("InnPris");
			}
		}
		[Column("Kostnad")]
		public virtual decimal? Kostnad
		{
			get
			{
				return _Kostnad;
			}
			set
			{
				_Kostnad = value;
				OnPropertyChanged("Kostnad");
			}
		}
		[Column("Kontonr")]
		public virtual int? Kontonr
		{
			get
			{
				return _Kontonr;
			}
			set
			{
				_Kontonr = value;
				OnPropertyChanged("Kontonr");
			}
		}
		[Column("Momskode")]
		public virtual int? Momskode
		{
			get
			{
				return _Momskode;
			}
			set
			{
				_Momskode = value;
				OnPropertyChanged("Momskode");
			}
		}
		[Column("Pris")]
		public virtual decimal? Pris
		{
			get
			{
				return _Pris;
			}
			set
			{
				_Pris = value;
				OnPropertyChanged("Pris");
			}
		}
		[Column("Rabatt")]
		public virtual decimal? Rabatt
		{
			get
			{
				return _Rabatt;
			}
			set
			{
				_Rabatt = value;
				OnPropertyChanged("Rabatt");
			}
		}
		[MaxLength(25)]
		[Column("Serienr")]
		public virtual string Serienr
		{
			get
			{
				return _Serienr;
			}
			set
			{
				_Serienr = value;
				OnPropertyChanged("Serienr");
			}
		}
		[Column("LSum")]
		public virtual decimal? LSum
		{
			get
			{
				return _LSum;
			}
			set
			{
				_LSum = value;
				OnPropertyChanged("LSum");
			}
		}
		/// <summary>
		/// Inside this class the bare name Type resolves to this int? property, so code here that
		/// needs System.Type has to qualify it.
		/// </summary>
		[Column("Type")]
		public virtual int? Type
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
		[Column("Status")]
		public virtual int? Status
		{
			get
			{
				return _Status;
			}
			set
			{
				_Status = value;
				OnPropertyChanged("Status");
			}
		}
		[Column("Db")]
		public virtual decimal? Db
		{
			get
			{
				return _Db;
			}
			set
			{
				_Db = value;
				OnPropertyChanged("Db");
			}
		}
		[Column("Netto")]
		public virtual decimal? Netto
		{
			get
			{
				return _Netto;
			}
			set
			{
				_Netto = value;
				OnPropertyChanged("Netto");
			}
		}
		[Column("Mva")]
		public virtual decimal? Mva
		{
			get
			{
				return _Mva;
			}
			set
			{
				_Mva = value;
				OnPropertyChanged("Mva");
			}
		}
		[Column("AB_ID")]
		public virtual int? AB_ID
		{
			get
			{
				return _AB_ID;
			}
			set
			{
				_AB_ID = value;
				OnPropertyChanged("AB_ID");
			}
		}
		[Column("AB_AVREGNID")]
		public virtual int? AB_AVREGNID
		{
			get
			{
				return _AB_AVREGNID;
			}
			set
			{
				_AB_AVREGNID = value;
				OnPropertyChanged("AB_AVREGNID");
			}
		}
		[MaxLength(20)]
		[Column("GrpKode")]
		public virtual string GrpKode
		{
			get
			{
				return _GrpKode;
			}
			set
			{
				_GrpKode = value;
				OnPropertyChanged("GrpKode");
			}
		}
		[Column("kun_til_samlefaktura")]
		public virtual int? kun_til_samlefaktura
		{
			get
			{
				return _kun_til_samlefaktura;
			}
			set
			{
				_kun_til_samlefaktura = value;
				OnPropertyChanged("kun_til_samlefaktura");
			}
		}
		/// <summary>
		/// dim1 through dim10 follow the same pattern, each mapped to a column of its exact
		/// lowercase name and raising the event under that same name.
		/// </summary>
		[Column("dim1")]
		public virtual int? dim1
		{
			get
			{
				return _dim1;
			}
			set
			{
				_dim1 = value;
				OnPropertyChanged("dim1");
			}
		}
		[Column("dim2")]
		public virtual int? dim2
		{
			get
			{
				return _dim2;
			}
			set
			{
				_dim2 = value;
				OnPropertyChanged("dim2");
			}
		}
		[Column("dim3")]
		public virtual int? dim3
		{
			get
			{
				return _dim3;
			}
			set
			{
				_dim3 = value;
				OnPropertyChanged("dim3");
			}
		}
		[Column("dim4")]
		public virtual int? dim4
		{
			get
			{
				return _dim4;
			}
			set
			{
				_dim4 = value;
				OnPropertyChanged("dim4");
			}
		}
		[Column("dim5")]
		public virtual int? dim5
		{
			get
			{
				return _dim5;
			}
			set
			{
				_dim5 = value;
				OnPropertyChanged("dim5");
			}
		}
		[Column("dim6")]
		public virtual int? dim6
		{
			get
			{
				return _dim6;
			}
			set
			{
				_dim6 = value;
				OnPropertyChanged("dim6");
			}
		}
		[Column("dim7")]
		public virtual int? dim7
		{
			get
			{
				return _dim7;
			}
			set
			{
				_dim7 = value;
				OnPropertyChanged("dim7");
			}
		}
		[Column("dim8")]
		public virtual int? dim8
		{
			get
			{
				return _dim8;
			}
			set
			{
				_dim8 = value;
				OnPropertyChanged("dim8");
			}
		}
		[Column("dim9")]
		public virtual int? dim9
		{
			get
			{
				return _dim9;
			}
			set
			{
				_dim9 = value;
				OnPropertyChanged("dim9");
			}
		}
		[Column("dim10")]
		public virtual int? dim10
		{
			get
			{
				return _dim10;
			}
			set
			{
				_dim10 = value;
				OnPropertyChanged("dim10");
			}
		}
		[Column("Komp_lagertype")]
		public virtual int? Komp_lagertype
		{
			get
			{
				return _Komp_lagertype;
			}
			set
			{
				_Komp_lagertype = value;
				OnPropertyChanged("Komp_lagertype");
			}
		}
		[Column("Komp_visningstype")]
		public virtual int? Komp_visningstype
		{
			get
			{
				return _Komp_visningstype;
			}
			set
			{
				_Komp_visningstype = value;
				OnPropertyChanged("Komp_visningstype");
			}
		}
		[Column("Komp_pristype")]
		public virtual int? Komp_pristype
		{
			get
			{
				return _Komp_pristype;
			}
			set
			{
				_Komp_pristype = value;
				OnPropertyChanged("Komp_pristype");
			}
		}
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
				_ValutaKode = value;
				OnPropertyChanged("ValutaKode");
			}
		}
		[Column("ValutaLSum")]
		public virtual decimal? ValutaLSum
		{
			get
			{
				return _ValutaLSum;
			}
			set
			{
				_ValutaLSum = value;
				OnPropertyChanged("ValutaLSum");
			}
		}
		[Column("ValutaPrice")]
		public virtual decimal? ValutaPrice
		{
			get
			{
				return _ValutaPrice;
			}
			set
			{
				_ValutaPrice = value;
				OnPropertyChanged("ValutaPrice");
			}
		}
		[Column("Komp_level")]
		public virtual int? Komp_level
		{
			get
			{
				return _Komp_level;
			}
			set
			{
				_Komp_level = value;
				OnPropertyChanged("Komp_level");
			}
		}
		[Column("Momsprosent")]
		public virtual decimal? Momsprosent
		{
			get
			{
				return _Momsprosent;
			}
			set
			{
				_Momsprosent = value;
				OnPropertyChanged("Momsprosent");
			}
		}
		[Column("PlukkID")]
		public virtual int? PlukkID
		{
			get
			{
				return _PlukkID;
			}
			set
			{
				_PlukkID = value;
				OnPropertyChanged("PlukkID");
			}
		}
		[Column("RenteJobbID")]
		public virtual int? RenteJobbID
		{
			get
			{
				return _RenteJobbID;
			}
			set
			{
				_RenteJobbID = value;
				OnPropertyChanged("RenteJobbID");
			}
		}
		[Column("DeliveryLink")]
		public virtual int? DeliveryLink
		{
			get
			{
				return _DeliveryLink;
			}
			set
			{
				_DeliveryLink = value;
				OnPropertyChanged("DeliveryLink");
			}
		}
		[MaxLength(20)]
		[Column("itemnr")]
		public virtual string itemnr
		{
			get
			{
				return _itemnr;
			}
			set
			{
				_itemnr = value;
				OnPropertyChanged("itemnr");
			}
		}
		/// <summary>
		/// leveringsdato and Registreringsdato are stored exactly as assigned. This class neither
		/// strips the time part nor converts between local and universal time.
		/// </summary>
		[Column("leveringsdato")]
		public virtual DateTime? leveringsdato
		{
			get
			{
				return _leveringsdato;
			}
			set
			{
				_leveringsdato = value;
				OnPropertyChanged("leveringsdato");
			}
		}
		[Column("TrackingID")]
		public virtual int? TrackingID
		{
			get
			{
				return _TrackingID;
			}
			set
			{
				_TrackingID = value;
				OnPropertyChanged("TrackingID");
			}
		}
		[Column("div1")]
		public virtual decimal? div1
		{
			get
			{
				return _div1;
			}
			set
			{
				_div1 = value;
				OnPropertyChanged("div1");
			}
		}
		[Column("weight_per_unit")]
		public virtual decimal? weight_per_unit
		{
			get
			{
				return _weight_per_unit;
			}
			set
			{
				_weight_per_unit = value;
				OnPropertyChanged("weight_per_unit");
			}
		}
		[Column("weight_total")]
		public virtual decimal? weight_total
		{
			get
			{
				return _weight_total;
			}
			set
			{
				_weight_total = value;
				OnPropertyChanged("weight_total");
			}
		}
		/// <summary>
		/// The dimension_* properties use double? rather than decimal?, so a value like 0.1 is
		/// approximated. Comparing them for exact equality after arithmetic can fail where the
		/// decimal properties would not.
		/// </summary>
		[Column("dimension_x")]
		public virtual double? dimension_x
		{
			get
			{
				return _dimension_x;
			}
			set
			{
				_dimension_x = value;
				OnPropertyChanged("dimension_x");
			}
		}
		[Column("dimension_y")]
		public virtual double? dimension_y
		{
			get
			{
				return _dimension_y;
			}
			set
			{
				_dimension_y = value;
				OnPropertyChanged("dimension_y");
			}
		}
		[Column("dimension_z")]
		public virtual double? dimension_z
		{
			get
			{
				return _dimension_z;
			}
			set
			{
				_dimension_z = value;
				OnPropertyChanged("dimension_z");
			}
		}
		[Column("dimension_p")]
		public virtual double? dimension_p
		{
			get
			{
				return _dimension_p;
			}
			set
			{
				_dimension_p = value;
				OnPropertyChanged("dimension_p");
			}
		}
		[Column("dimension_n")]
		public virtual double? dimension_n
		{
			get
			{
				return _dimension_n;
			}
			set
			{
				_dimension_n = value;
				OnPropertyChanged("dimension_n");
			}
		}
		[Column("MS_GroupInvoiceRef")]
		public virtual int? MS_GroupInvoiceRef
		{
			get
			{
				return _MS_GroupInvoiceRef;
			}
			set
			{
				_MS_GroupInvoiceRef = value;
				OnPropertyChanged("MS_GroupInvoiceRef");
			}
		}
		[Column("anbudtype")]
		public virtual int? anbudtype
		{
			get
			{
				return _anbudtype;
			}
			set
			{
				_anbudtype = value;
				OnPropertyChanged("anbudtype");
			}
		}
		[Column("ExternalInvoiceRowID")]
		public virtual int? ExternalInvoiceRowID
		{
			get
			{
				return _ExternalInvoiceRowID;
			}
			set
			{
				_ExternalInvoiceRowID = value;
				OnPropertyChanged("ExternalInvoiceRowID");
			}
		}
		[Column("Snittpris")]
		public virtual decimal? Snittpris
		{
			get
			{
				return _Snittpris;
			}
			set
			{
				_Snittpris = value;
				OnPropertyChanged("Snittpris");
			}
		}
		[Column("Registreringsdato")]
		public virtual DateTime? Registreringsdato
		{
			get
			{
				return _Registreringsdato;
			}
			set
			{
				_Registreringsdato = value;
				OnPropertyChanged("Registreringsdato");
			}
		}
		[Column("AvgMalId")]
		public virtual int? AvgMalId
		{
			get
			{
				return _AvgMalId;
			}
			set
			{
				_AvgMalId = value;
				OnPropertyChanged("AvgMalId");
			}
		}
		[Column("AvgMalType")]
		public virtual int? AvgMalType
		{
			get
			{
				return _AvgMalType;
			}
			set
			{
				_AvgMalType = value;
				OnPropertyChanged("AvgMalType");
			}
		}
		[Column("MiljoavgForID")]
		public virtual int? MiljoavgForID
		{
			get
			{
				return _MiljoavgForID;
			}
			set
			{
				_MiljoavgForID = value;
				OnPropertyChanged("MiljoavgForID");
			}
		}
		[Column("fraktLinjeID")]
		public virtual int? fraktLinjeID
		{
			get
			{
				return _fraktLinjeID;
			}
			set
			{
				_fraktLinjeID = value;
				OnPropertyChanged("fraktLinjeID");
			}
		}
		/// <summary>
		/// Another decimal? value with the same null rule as the other decimal columns. It is
		/// stored independently, and this class keeps no relation between it and any other
		/// quantity.
		/// </summary>
		[Column("levOrg_ant")]
		public virtual decimal? levOrg_ant
		{
			get
			{
				return _levOrg_ant;
			}
			set
			{
				_levOrg_ant = value;
				OnPropertyChanged("levOrg_ant");
			}
		}
		[Column("levTracknr")]
		public virtual int? levTracknr
		{
			get
			{
				return _levTracknr;
			}
			set
			{
				_levTracknr = value;
				OnPropertyChanged("levTracknr");
			}
		}
		[Column("SC_JobNrRef")]
		public virtual int? SC_JobNrRef
		{
			get
			{
				return _SC_JobNrRef;
			}
			set
			{
				_SC_JobNrRef = value;
				OnPropertyChanged("SC_JobNrRef");
			}
		}
		/// <summary>
		/// Selgerid, like every int? reference in this class, is a plain value with no ForeignKey
		/// attribute. No related object is attached for it; ORDRE is the only navigation property
		/// here.
		/// </summary>
		[Column("Selgerid")]
		public virtual int? Selgerid
		{
			get
			{
				return _Selgerid;
			}
			set
			{
				_Selgerid = value;
				OnPropertyChanged("Selgerid");
			}
		}
		/// <summary>
		/// Navigation to the parent ORDRE, tied to this row through Ordrenr by the ForeignKey
		/// attribute. Assigning it raises PropertyChanged only for "ORDRE"; no Ordrenr notification
		/// fires from this setter, and Ordrenr keeps its old value.
		/// </summary>
		[ForeignKey("Ordrenr")]
		public virtual ORDRE ORDRE
		{
			get
			{
				return _ORDRE;
			}
			set
			{
				_ORDRE = value;
				OnPropertyChanged("ORDRE");
			}
		}
	}
}
