/*
 * Maps each row of the VARER table to one VARER object for Entity Framework and raises a change
 * notification whenever any mapped value is assigned. Every column sits in a private backing field
 * behind a virtual property whose setter stores the value first and then calls OnPropertyChanged
 * with the property's name. The attributes carry the whole schema: Table names the table, Key
 * marks Varenr as a primary key that code must supply, MaxLength bounds the varchar columns, and
 * Column fixes each column name and store type. Every property is either a string or a Nullable
 * value type, so a NULL column reads back as null rather than a default value. The class checks
 * nothing itself, so length limits are enforced only when Entity Framework validates on save.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
namespace Fennotor.Timereg.Data.UniC
{
	/// <summary>
	/// Table binds the class to VARER explicitly, so renaming the class does not move the mapping;
	/// the Column attributes below do the same for each property, so C# property names and column
	/// names can change independently.
	/// </summary>
	[Table("VARER")]
	public class VARER : INotifyPropertyChanged
	{
		/// <summary>
		/// Handlers run after the backing field has already been written, so a handler that reads
		/// the property sees the new value.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged for the given name, and only when at least one handler is
		/// attached. It never compares old and new values, so assigning the same value again still
		/// notifies. Each setter passes its name as a string literal, so renaming a property
		/// without changing its literal leaves listeners waiting for a name that never fires.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			// Without this test, raising the event with no subscribers would invoke a null
			// delegate and throw NullReferenceException.
			if (PropertyChanged != null)
			{
				// The sender is always this entity and the arguments carry only the property name,
				// not the old or new value, so a handler must read the property itself to learn
				// what changed.
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		
		/// <summary>
		/// Backing field for the key; it stays null on a new object until Varenr is assigned.
		/// </summary>
		private string _Varenr;
		/// <summary>
		/// Key makes Varenr the entity's identity: one context cannot track two VARER objects with
		/// the same Varenr, and updates and deletes find their row by this value alone.
		/// DatabaseGeneratedOption.None means the database never supplies it, so code must set it
		/// before adding the object. Changing it on an entity the context already tracks is
		/// rejected, because it is key information.
		/// </summary>
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		[MaxLength(20)]		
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
				// The literal has to match the property name exactly; this pattern repeats in
				// every setter below.
				OnPropertyChanged("Varenr");
			}
		}
		
		
		/// <summary>
		/// Because every mapped property is virtual, Entity Framework can subclass this type as a
		/// change-tracking proxy; making any one of them non-virtual rules that proxy out and
		/// leaves snapshot change tracking. Varenavn1, Varenavn2 and Varenavn3 each carry their own
		/// 60-character limit, and nothing here combines or checks them together.
		/// </summary>
		private string _Varenavn1;
		[MaxLength(60)]		
		[Column("Varenavn1", TypeName="varchar")]
		public virtual string Varenavn1
		{
			get
			{
				return _Varenavn1;
			}
			set
			{
				_Varenavn1 = value;
				OnPropertyChanged("Varenavn1");
			}
		}
		
		
		private string _Varenavn2;
		[MaxLength(60)]		
		[Column("Varenavn2", TypeName="varchar")]
		public virtual string Varenavn2
		{
			get
			{
				return _Varenavn2;
			}
			set
			{
				_Varenavn2 = value;
				OnPropertyChanged("Varenavn2");
			}
		}
		
		
		private string _Varenavn3;
		[MaxLength(60)]		
		[Column("Varenavn3", TypeName="varchar")]
		public virtual string Varenavn3
		{
			get
			{
				return _Varenavn3;
			}
			set
			{
				_Varenavn3 = value;
				OnPropertyChanged("Varenavn3");
			}
		}
		
		
		/// <summary>
		/// Only six characters are allowed here. The setter accepts any length, so a
		/// seven-character value is caught only by validation when changes are saved, not at
		/// assignment.
		/// </summary>
		private string _Enhet;
		[MaxLength(6)]		
		[Column("Enhet", TypeName="varchar")]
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
		
		
		/// <summary>
		/// Has the same 20-character varchar shape as Varenr, but no ForeignKey attribute or
		/// navigation property is declared, so Entity Framework treats it as plain text and checks
		/// no relation.
		/// </summary>
		private string _ErstatnVareid;
		[MaxLength(20)]		
		[Column("ErstatnVareid", TypeName="varchar")]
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
		/// A nullable int: a NULL column comes back as null, not 0, so code reading it must treat
		/// null and 0 as distinct cases. The int columns that follow behave the same way.
		/// </summary>
		private System.Nullable<int> _Status;
		[Column("Status", TypeName="int")]
		public virtual System.Nullable<int> Status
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
		
		
		private System.Nullable<int> _KomponentID;
		[Column("KomponentID", TypeName="int")]
		public virtual System.Nullable<int> KomponentID
		{
			get
			{
				return _KomponentID;
			}
			set
			{
				_KomponentID = value;
				OnPropertyChanged("KomponentID");
			}
		}
		
		
		/// <summary>
		/// Kontonr_avgpliktig through Kontonr_lager are independent nullable int columns with no
		/// relation declared between them; each must be set on its own.
		/// </summary>
		private System.Nullable<int> _Kontonr_avgpliktig;
		[Column("Kontonr_avgpliktig", TypeName="int")]
		public virtual System.Nullable<int> Kontonr_avgpliktig
		{
			get
			{
				return _Kontonr_avgpliktig;
			}
			set
			{
				_Kontonr_avgpliktig = value;
				OnPropertyChanged("Kontonr_avgpliktig");
			}
		}
		
		
		private System.Nullable<int> _Kontonr_avgpliktig2;
		[Column("Kontonr_avgpliktig2", TypeName="int")]
		public virtual System.Nullable<int> Kontonr_avgpliktig2
		{
			get
			{
				return _Kontonr_avgpliktig2;
			}
			set
			{
				_Kontonr_avgpliktig2 = value;
				OnPropertyChanged("Kontonr_avgpliktig2");
			}
		}
		
		
		private System.Nullable<int> _Kontonr_avgfritt;
		[Column("Kontonr_avgfritt", TypeName="int")]
		public virtual System.Nullable<int> Kontonr_avgfritt
		{
			get
			{
				return _Kontonr_avgfritt;
			}
			set
			{
				_Kontonr_avgfritt = value;
				OnPropertyChanged("Kontonr_avgfritt");
			}
		}
		
		
		private System.Nullable<int> _Kontonr_utenfor_avgift;
		[Column("Kontonr_utenfor_avgift", TypeName="int")]
		public virtual System.Nullable<int> Kontonr_utenfor_avgift
		{
			get
			{
				return _Kontonr_utenfor_avgift;
			}
			set
			{
				_Kontonr_utenfor_avgift = value;
				OnPropertyChanged("Kontonr_utenfor_avgift");
			}
		}
		
		
		private System.Nullable<int> _KontonrInkj;
		[Column("KontonrInkj", TypeName="int")]
		public virtual System.Nullable<int> KontonrInkj
		{
			get
			{
				return _KontonrInkj;
			}
			set
			{
				_KontonrInkj = value;
				OnPropertyChanged("KontonrInkj");
			}
		}
		
		
		private System.Nullable<int> _Kontonr_lager;
		[Column("Kontonr_lager", TypeName="int")]
		public virtual System.Nullable<int> Kontonr_lager
		{
			get
			{
				return _Kontonr_lager;
			}
			set
			{
				_Kontonr_lager = value;
				OnPropertyChanged("Kontonr_lager");
			}
		}
		
		
		private System.Nullable<int> _Momsind;
		[Column("Momsind", TypeName="int")]
		public virtual System.Nullable<int> Momsind
		{
			get
			{
				return _Momsind;
			}
			set
			{
				_Momsind = value;
				OnPropertyChanged("Momsind");
			}
		}
		
		
		/// <summary>
		/// money columns keep four decimal places, so a decimal such as 12.34567 comes back from
		/// the database with only four places. Every money-typed property below shares this scale.
		/// </summary>
		private System.Nullable<decimal> _Innpris_selvkost;
		[Column("Innpris_selvkost", TypeName="money")]
		public virtual System.Nullable<decimal> Innpris_selvkost
		{
			get
			{
				return _Innpris_selvkost;
			}
			set
			{
				_Innpris_selvkost = value;
				OnPropertyChanged("Innpris_selvkost");
			}
		}
		
		
		private System.Nullable<decimal> _kostnader;
		[Column("kostnader", TypeName="money")]
		public virtual System.Nullable<decimal> kostnader
		{
			get
			{
				return _kostnader;
			}
			set
			{
				_kostnader = value;
				OnPropertyChanged("kostnader");
			}
		}
		
		
		/// <summary>
		/// Stored as money like the amounts around it, so the four-place scale applies here as
		/// well.
		/// </summary>
		private System.Nullable<decimal> _kostnader_psnt;
		[Column("kostnader_psnt", TypeName="money")]
		public virtual System.Nullable<decimal> kostnader_psnt
		{
			get
			{
				return _kostnader_psnt;
			}
			set
			{
				_kostnader_psnt = value;
				OnPropertyChanged("kostnader_psnt");
			}
		}
		
		
		private System.Nullable<decimal> _Avanse;
		[Column("Avanse", TypeName="money")]
		public virtual System.Nullable<decimal> Avanse
		{
			get
			{
				return _Avanse;
			}
			set
			{
				_Avanse = value;
				OnPropertyChanged("Avanse");
			}
		}
		
		
		private System.Nullable<decimal> _Avanse_psnt;
		[Column("Avanse_psnt", TypeName="money")]
		public virtual System.Nullable<decimal> Avanse_psnt
		{
			get
			{
				return _Avanse_psnt;
			}
			set
			{
				_Avanse_psnt = value;
				OnPropertyChanged("Avanse_psnt");
			}
		}
		
		
		private System.Nullable<decimal> _Paslag;
		[Column("Paslag", TypeName="money")]
		public virtual System.Nullable<decimal> Paslag
		{
			get
			{
				return _Paslag;
			}
			set
			{
				_Paslag = value;
				OnPropertyChanged("Paslag");
			}
		}
		
		
		private System.Nullable<decimal> _Paslag_psnt;
		[Column("Paslag_psnt", TypeName="money")]
		public virtual System.Nullable<decimal> Paslag_psnt
		{
			get
			{
				return _Paslag_psnt;
			}
			set
			{
				_Paslag_psnt = value;
				OnPropertyChanged("Paslag_psnt");
			}
		}
		
		
		/// <summary>
		/// Pris1, Pris2 and Pris3 are three separate nullable money columns; nothing in the class
		/// derives one from another or from the columns above.
		/// </summary>
		private System.Nullable<decimal> _Pris1;
		[Column("Pris1", TypeName="money")]
		public virtual System.Nullable<decimal> Pris1
		{
			get
			{
				return _Pris1;
			}
			set
			{
				_Pris1 = value;
				OnPropertyChanged("Pris1");
			}
		}
		
		
		private System.Nullable<decimal> _Pris2;
		[Column("Pris2", TypeName="money")]
		public virtual System.Nullable<decimal> Pris2
		{
			get
			{
				return _Pris2;
			}
			set
			{
				_Pris2 = value;
				OnPropertyChanged("Pris2");
			}
		}
		
		
		private System.Nullable<decimal> _Pris3;
		[Column("Pris3", TypeName="money")]
		public virtual System.Nullable<decimal> Pris3
		{
			get
			{
				return _Pris3;
			}
			set
			{
				_Pris3 = value;
				OnPropertyChanged("Pris3");
			}
		}
		
		
		/// <summary>
		/// Held as a nullable int rather than a bit, so any int value, not only 0 and 1, can be
		/// stored and read back unchanged.
		/// </summary>
		private System.Nullable<int> _keep_paslag_nelfo;
		[Column("keep_paslag_nelfo", TypeName="int")]
		public virtual System.Nullable<int> keep_paslag_nelfo
		{
			get
			{
				return _keep_paslag_nelfo;
			}
			set
			{
				_keep_paslag_nelfo = value;
				OnPropertyChanged("keep_paslag_nelfo");
			}
		}
		
		
		/// <summary>
		/// The bit column maps to bool?, so it has three states: true, false and null.
		/// </summary>
		private System.Nullable<bool> _Serienr;
		[Column("Serienr", TypeName="bit")]
		public virtual System.Nullable<bool> Serienr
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
		
		
		private string _Varegruppe;
		[MaxLength(20)]		
		[Column("Varegruppe", TypeName="varchar")]
		public virtual string Varegruppe
		{
			get
			{
				return _Varegruppe;
			}
			set
			{
				_Varegruppe = value;
				OnPropertyChanged("Varegruppe");
			}
		}
		
		
		/// <summary>
		/// Vekt, Volum and Antall_pr_Kolli are also typed money, so the same four-place limit
		/// applies to them.
		/// </summary>
		private System.Nullable<decimal> _Vekt;
		[Column("Vekt", TypeName="money")]
		public virtual System.Nullable<decimal> Vekt
		{
			get
			{
				return _Vekt;
			}
			set
			{
				_Vekt = value;
				OnPropertyChanged("Vekt");
			}
		}
		
		
		private System.Nullable<decimal> _Volum;
		[Column("Volum", TypeName="money")]
		public virtual System.Nullable<decimal> Volum
		{
			get
			{
				return _Volum;
			}
			set
			{
				_Volum = value;
				OnPropertyChanged("Volum");
			}
		}
		
		
		private System.Nullable<decimal> _Antall_pr_Kolli;
		[Column("Antall_pr_Kolli", TypeName="money")]
		public virtual System.Nullable<decimal> Antall_pr_Kolli
		{
			get
			{
				return _Antall_pr_Kolli;
			}
			set
			{
				_Antall_pr_Kolli = value;
				OnPropertyChanged("Antall_pr_Kolli");
			}
		}
		
		
		/// <summary>
		/// dim1 through dim10 are ten independent nullable int columns. The class offers no indexed
		/// access, so code that handles them as a set has to name each one.
		/// </summary>
		private System.Nullable<int> _dim1;
		[Column("dim1", TypeName="int")]
		public virtual System.Nullable<int> dim1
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
		
		
		private System.Nullable<int> _dim2;
		[Column("dim2", TypeName="int")]
		public virtual System.Nullable<int> dim2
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
		
		
		private System.Nullable<int> _dim3;
		[Column("dim3", TypeName="int")]
		public virtual System.Nullable<int> dim3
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
		
		
		private System.Nullable<int> _dim4;
		[Column("dim4", TypeName="int")]
		public virtual System.Nullable<int> dim4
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
		
		
		private System.Nullable<int> _dim5;
		[Column("dim5", TypeName="int")]
		public virtual System.Nullable<int> dim5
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
		
		
		private System.Nullable<int> _dim6;
		[Column("dim6", TypeName="int")]
		public virtual System.Nullable<int> dim6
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
		
		
		private System.Nullable<int> _dim7;
		[Column("dim7", TypeName="int")]
		public virtual System.Nullable<int> dim7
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
		
		
		private System.Nullable<int> _dim8;
		[Column("dim8", TypeName="int")]
		public virtual System.Nullable<int> dim8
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
		
		
		private System.Nullable<int> _dim9;
		[Column("dim9", TypeName="int")]
		public virtual System.Nullable<int> dim9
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
		
		
		private System.Nullable<int> _dim10;
		[Column("dim10", TypeName="int")]
		public virtual System.Nullable<int> dim10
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
		
		
		/// <summary>
		/// The three Komp_ columns are plain nullable ints with no declared link to KomponentID or
		/// to each other.
		/// </summary>
		private System.Nullable<int> _Komp_lagertype;
		[Column("Komp_lagertype", TypeName="int")]
		public virtual System.Nullable<int> Komp_lagertype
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
		
		
		private System.Nullable<int> _Komp_visningstype;
		[Column("Komp_visningstype", TypeName="int")]
		public virtual System.Nullable<int> Komp_visningstype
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
		
		
		private System.Nullable<int> _Komp_pristype;
		[Column("Komp_pristype", TypeName="int")]
		public virtual System.Nullable<int> Komp_pristype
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
		
		
		/// <summary>
		/// text carries no MaxLength, so no length is checked on save. SQL Server's text type
		/// cannot be compared with = or used in ORDER BY, so a query that filters or sorts on this
		/// property fails in the database.
		/// </summary>
		private string _Produktbeskrivelse;
		[Column("Produktbeskrivelse", TypeName="text")]
		public virtual string Produktbeskrivelse
		{
			get
			{
				return _Produktbeskrivelse;
			}
			set
			{
				_Produktbeskrivelse = value;
				OnPropertyChanged("Produktbeskrivelse");
			}
		}
		
		
		/// <summary>
		/// Up to 255 characters; as with every varchar column here, text is stored non-Unicode.
		/// </summary>
		private string _PicturePath;
		[MaxLength(255)]		
		[Column("PicturePath", TypeName="varchar")]
		public virtual string PicturePath
		{
			get
			{
				return _PicturePath;
			}
			set
			{
				_PicturePath = value;
				OnPropertyChanged("PicturePath");
			}
		}
		
		
		/// <summary>
		/// PictureID, DocumentID and UserDocID are plain nullable ints; no relation to another
		/// entity is declared for them.
		/// </summary>
		private System.Nullable<int> _PictureID;
		[Column("PictureID", TypeName="int")]
		public virtual System.Nullable<int> PictureID
		{
			get
			{
				return _PictureID;
			}
			set
			{
				_PictureID = value;
				OnPropertyChanged("PictureID");
			}
		}
		
		
		private System.Nullable<int> _DocumentID;
		[Column("DocumentID", TypeName="int")]
		public virtual System.Nullable<int> DocumentID
		{
			get
			{
				return _DocumentID;
			}
			set
			{
				_DocumentID = value;
				OnPropertyChanged("DocumentID");
			}
		}
		
		
		private System.Nullable<int> _UserDocID;
		[Column("UserDocID", TypeName="int")]
		public virtual System.Nullable<int> UserDocID
		{
			get
			{
				return _UserDocID;
			}
			set
			{
				_UserDocID = value;
				OnPropertyChanged("UserDocID");
			}
		}
		
		
		private System.Nullable<int> _Webshop;
		[Column("Webshop", TypeName="int")]
		public virtual System.Nullable<int> Webshop
		{
			get
			{
				return _Webshop;
			}
			set
			{
				_Webshop = value;
				OnPropertyChanged("Webshop");
			}
		}
		
		
		private System.Nullable<int> _LagerType;
		[Column("LagerType", TypeName="int")]
		public virtual System.Nullable<int> LagerType
		{
			get
			{
				return _LagerType;
			}
			set
			{
				_LagerType = value;
				OnPropertyChanged("LagerType");
			}
		}
		
		
		private System.Nullable<int> _KoeType;
		[Column("KoeType", TypeName="int")]
		public virtual System.Nullable<int> KoeType
		{
			get
			{
				return _KoeType;
			}
			set
			{
				_KoeType = value;
				OnPropertyChanged("KoeType");
			}
		}
		
		
		/// <summary>
		/// float maps to double, so MinBeholdning, Bestillingskvantum and MaxLager hold binary
		/// floating-point values. A value such as 0.1 is stored only approximately, unlike the
		/// decimal money columns.
		/// </summary>
		private System.Nullable<double> _MinBeholdning;
		[Column("MinBeholdning", TypeName="float")]
		public virtual System.Nullable<double> MinBeholdning
		{
			get
			{
				return _MinBeholdning;
			}
			set
			{
				_MinBeholdning = value;
				OnPropertyChanged("MinBeholdning");
			}
		}
		
		
		private System.Nullable<double> _Bestillingskvantum;
		[Column("Bestillingskvantum", TypeName="float")]
		public virtual System.Nullable<double> Bestillingskvantum
		{
			get
			{
				return _Bestillingskvantum;
			}
			set
			{
				_Bestillingskvantum = value;
				OnPropertyChanged("Bestillingskvantum");
			}
		}
		
		
		private System.Nullable<double> _MaxLager;
		[Column("MaxLager", TypeName="float")]
		public virtual System.Nullable<double> MaxLager
		{
			get
			{
				return _MaxLager;
			}
			set
			{
				_MaxLager = value;
				OnPropertyChanged("MaxLager");
			}
		}
		
		
		/// <summary>
		/// smalldatetime keeps whole minutes only, so a time of 10:15:40 is stored as 10:16. Its
		/// range is also far narrower than DateTime, so DateTime.MinValue, which is the default for
		/// a non-null DateTime, fails on save. Leaving the property null avoids that.
		/// </summary>
		private System.Nullable<System.DateTime> _LastEdit;
		[Column("LastEdit", TypeName="smalldatetime")]
		public virtual System.Nullable<System.DateTime> LastEdit
		{
			get
			{
				return _LastEdit;
			}
			set
			{
				_LastEdit = value;
				OnPropertyChanged("LastEdit");
			}
		}
		
		
		/// <summary>
		/// Has the same 20-character shape as Varenr, but no relation to another VARER is declared,
		/// so Entity Framework neither loads nor checks a parent row.
		/// </summary>
		private string _VariansParent;
		[MaxLength(20)]		
		[Column("VariansParent", TypeName="varchar")]
		public virtual string VariansParent
		{
			get
			{
				return _VariansParent;
			}
			set
			{
				_VariansParent = value;
				OnPropertyChanged("VariansParent");
			}
		}
		
		
		/// <summary>
		/// vdim1 through vdim4 are separate 40-character varchar columns, each validated on its
		/// own.
		/// </summary>
		private string _vdim1;
		[MaxLength(40)]		
		[Column("vdim1", TypeName="varchar")]
		public virtual string vdim1
		{
			get
			{
				return _vdim1;
			}
			set
			{
				_vdim1 = value;
				OnPropertyChanged("vdim1");
			}
		}
		
		
		private string _vdim2;
		[MaxLength(40)]		
		[Column("vdim2", TypeName="varchar")]
		public virtual string vdim2
		{
			get
			{
				return _vdim2;
			}
			set
			{
				_vdim2 = value;
				OnPropertyChanged("vdim2");
			}
		}
		
		
		private string _vdim3;
		[MaxLength(40)]		
		[Column("vdim3", TypeName="varchar")]
		public virtual string vdim3
		{
			get
			{
				return _vdim3;
			}
			set
			{
				_vdim3 = value;
				OnPropertyChanged("vdim3");
			}
		}
		
		
		private string _vdim4;
		[MaxLength(40)]		
		[Column("vdim4", TypeName="varchar")]
		public virtual string vdim4
		{
			get
			{
				return _vdim4;
			}
			set
			{
				_vdim4 = value;
				OnPropertyChanged("vdim4");
			}
		}
		
		
		/// <summary>
		/// Valutainnpris and Valutakurs are both money, so a rate such as 1.234567 comes back with
		/// only four decimal places.
		/// </summary>
		private System.Nullable<decimal> _Valutainnpris;
		[Column("Valutainnpris", TypeName="money")]
		public virtual System.Nullable<decimal> Valutainnpris
		{
			get
			{
				return _Valutainnpris;
			}
			set
			{
				_Valutainnpris = value;
				OnPropertyChanged("Valutainnpris");
			}
		}
		
		
		/// <summary>
		/// Limited to ten characters and stored non-Unicode.
		/// </summary>
		private string _Valutakode;
		[MaxLength(10)]		
		[Column("Valutakode", TypeName="varchar")]
		public virtual string Valutakode
		{
			get
			{
				return _Valutakode;
			}
			set
			{
				_Valutakode = value;
				OnPropertyChanged("Valutakode");
			}
		}
		
		
		private System.Nullable<decimal> _Valutakurs;
		[Column("Valutakurs", TypeName="money")]
		public virtual System.Nullable<decimal> Valutakurs
		{
			get
			{
				return _Valutakurs;
			}
			set
			{
				_Valutakurs = value;
				OnPropertyChanged("Valutakurs");
			}
		}
		
		
		/// <summary>
		/// A nullable bit: true, false or null.
		/// </summary>
		private System.Nullable<bool> _NotPurchase;
		[Column("NotPurchase", TypeName="bit")]
		public virtual System.Nullable<bool> NotPurchase
		{
			get
			{
				return _NotPurchase;
			}
			set
			{
				_NotPurchase = value;
				OnPropertyChanged("NotPurchase");
			}
		}
		
		
		/// <summary>
		/// Another text column, so it has the same limits on comparison and sorting as
		/// Produktbeskrivelse, and no length check.
		/// </summary>
		private string _Kommentar;
		[Column("Kommentar", TypeName="text")]
		public virtual string Kommentar
		{
			get
			{
				return _Kommentar;
			}
			set
			{
				_Kommentar = value;
				OnPropertyChanged("Kommentar");
			}
		}
		
		
		private System.Nullable<decimal> _Snittpris;
		[Column("Snittpris", TypeName="money")]
		public virtual System.Nullable<decimal> Snittpris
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
		
		
		/// <summary>
		/// dimension_x, dimension_y, dimension_z and dimension_p are nullable doubles, with the
		/// same approximate storage as the other float columns.
		/// </summary>
		private System.Nullable<double> _dimension_x;
		[Column("dimension_x", TypeName="float")]
		public virtual System.Nullable<double> dimension_x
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
		
		
		private System.Nullable<double> _dimension_y;
		[Column("dimension_y", TypeName="float")]
		public virtual System.Nullable<double> dimension_y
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
		
		
		private System.Nullable<double> _dimension_z;
		[Column("dimension_z", TypeName="float")]
		public virtual System.Nullable<double> dimension_z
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
		
		
		private System.Nullable<double> _dimension_p;
		[Column("dimension_p", TypeName="float")]
		public virtual System.Nullable<double> dimension_p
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
		
		
		/// <summary>
		/// Stored as an int rather than a bit, so any int value round-trips and a test for true or
		/// false must decide what non-zero values mean.
		/// </summary>
		private System.Nullable<int> _IsFarligGods;
		[Column("IsFarligGods", TypeName="int")]
		public virtual System.Nullable<int> IsFarligGods
		{
			get
			{
				return _IsFarligGods;
			}
			set
			{
				_IsFarligGods = value;
				OnPropertyChanged("IsFarligGods");
			}
		}
		
		
		/// <summary>
		/// ArticleType and VariousFlag are plain nullable ints; the class places no limits on their
		/// values.
		/// </summary>
		private System.Nullable<int> _ArticleType;
		[Column("ArticleType", TypeName="int")]
		public virtual System.Nullable<int> ArticleType
		{
			get
			{
				return _ArticleType;
			}
			set
			{
				_ArticleType = value;
				OnPropertyChanged("ArticleType");
			}
		}
		
		
		private System.Nullable<int> _VariousFlag;
		[Column("VariousFlag", TypeName="int")]
		public virtual System.Nullable<int> VariousFlag
		{
			get
			{
				return _VariousFlag;
			}
			set
			{
				_VariousFlag = value;
				OnPropertyChanged("VariousFlag");
			}
		}
		
		
		private System.Nullable<int> _MiljoavgiftType;
		[Column("MiljoavgiftType", TypeName="int")]
		public virtual System.Nullable<int> MiljoavgiftType
		{
			get
			{
				return _MiljoavgiftType;
			}
			set
			{
				_MiljoavgiftType = value;
				OnPropertyChanged("MiljoavgiftType");
			}
		}
		
		
		/// <summary>
		/// Allows 50 characters, more than the 20 allowed for Varenr, so a value stored here is not
		/// bounded by the key's length.
		/// </summary>
		private string _MiljoAvgVarenr;
		[MaxLength(50)]		
		[Column("MiljoAvgVarenr", TypeName="varchar")]
		public virtual string MiljoAvgVarenr
		{
			get
			{
				return _MiljoAvgVarenr;
			}
			set
			{
				_MiljoAvgVarenr = value;
				OnPropertyChanged("MiljoAvgVarenr");
			}
		}
		
		
		/// <summary>
		/// A money column, so it has the same four-place scale as the other amounts.
		/// </summary>
		private System.Nullable<decimal> _MiljoAvgSats;
		[Column("MiljoAvgSats", TypeName="money")]
		public virtual System.Nullable<decimal> MiljoAvgSats
		{
			get
			{
				return _MiljoAvgSats;
			}
			set
			{
				_MiljoAvgSats = value;
				OnPropertyChanged("MiljoAvgSats");
			}
		}
		
		
		/// <summary>
		/// PrisInclMiljo, MiljoAvgGruppe and isBruttoNotAvanse are ints rather than bits, so any
		/// int value can be stored in them.
		/// </summary>
		private System.Nullable<int> _PrisInclMiljo;
		[Column("PrisInclMiljo", TypeName="int")]
		public virtual System.Nullable<int> PrisInclMiljo
		{
			get
			{
				return _PrisInclMiljo;
			}
			set
			{
				_PrisInclMiljo = value;
				OnPropertyChanged("PrisInclMiljo");
			}
		}
		
		
		private System.Nullable<int> _MiljoAvgGruppe;
		[Column("MiljoAvgGruppe", TypeName="int")]
		public virtual System.Nullable<int> MiljoAvgGruppe
		{
			get
			{
				return _MiljoAvgGruppe;
			}
			set
			{
				_MiljoAvgGruppe = value;
				OnPropertyChanged("MiljoAvgGruppe");
			}
		}
		
		
		private System.Nullable<int> _isBruttoNotAvanse;
		[Column("isBruttoNotAvanse", TypeName="int")]
		public virtual System.Nullable<int> isBruttoNotAvanse
		{
			get
			{
				return _isBruttoNotAvanse;
			}
			set
			{
				_isBruttoNotAvanse = value;
				OnPropertyChanged("isBruttoNotAvanse");
			}
		}
		
		
		/// <summary>
		/// pakrevdefelterid, kontonr_person and kontonr_no_mva are nullable ints with no declared
		/// relation to any other entity.
		/// </summary>
		private System.Nullable<int> _pakrevdefelterid;
		[Column("pakrevdefelterid", TypeName="int")]
		public virtual System.Nullable<int> pakrevdefelterid
		{
			get
			{
				return _pakrevdefelterid;
			}
			set
			{
				_pakrevdefelterid = value;
				OnPropertyChanged("pakrevdefelterid");
			}
		}
		
		
		private System.Nullable<int> _kontonr_person;
		[Column("kontonr_person", TypeName="int")]
		public virtual System.Nullable<int> kontonr_person
		{
			get
			{
				return _kontonr_person;
			}
			set
			{
				_kontonr_person = value;
				OnPropertyChanged("kontonr_person");
			}
		}
		
		
		private System.Nullable<int> _kontonr_no_mva;
		[Column("kontonr_no_mva", TypeName="int")]
		public virtual System.Nullable<int> kontonr_no_mva
		{
			get
			{
				return _kontonr_no_mva;
			}
			set
			{
				_kontonr_no_mva = value;
				OnPropertyChanged("kontonr_no_mva");
			}
		}
		
		
		/// <summary>
		/// varegruppe2 and ssbvaregruppe each take 20 characters, the same as Varegruppe, and are
		/// checked separately.
		/// </summary>
		private string _varegruppe2;
		[MaxLength(20)]		
		[Column("varegruppe2", TypeName="varchar")]
		public virtual string varegruppe2
		{
			get
			{
				return _varegruppe2;
			}
			set
			{
				_varegruppe2 = value;
				OnPropertyChanged("varegruppe2");
			}
		}
		
		
		private string _ssbvaregruppe;
		[MaxLength(20)]		
		[Column("ssbvaregruppe", TypeName="varchar")]
		public virtual string ssbvaregruppe
		{
			get
			{
				return _ssbvaregruppe;
			}
			set
			{
				_ssbvaregruppe = value;
				OnPropertyChanged("ssbvaregruppe");
			}
		}
		
		
		/// <summary>
		/// A third text column, so filtering or sorting on it fails in SQL Server just as it does
		/// for the other text columns.
		/// </summary>
		private string _kortbeskrivelse;
		[Column("kortbeskrivelse", TypeName="text")]
		public virtual string kortbeskrivelse
		{
			get
			{
				return _kortbeskrivelse;
			}
			set
			{
				_kortbeskrivelse = value;
				OnPropertyChanged("kortbeskrivelse");
			}
		}
		
		
		/// <summary>
		/// smallint maps to short?, so only values from -32768 to 32767 fit, and an int needs an
		/// explicit cast before assignment.
		/// </summary>
		private System.Nullable<short> _allowcomments;
		[Column("allowcomments", TypeName="smallint")]
		public virtual System.Nullable<short> allowcomments
		{
			get
			{
				return _allowcomments;
			}
			set
			{
				_allowcomments = value;
				OnPropertyChanged("allowcomments");
			}
		}
		
		
		/// <summary>
		/// Holds at most three characters; a longer value fails validation on save.
		/// </summary>
		private string _landkode;
		[MaxLength(3)]		
		[Column("landkode", TypeName="varchar")]
		public virtual string landkode
		{
			get
			{
				return _landkode;
			}
			set
			{
				_landkode = value;
				OnPropertyChanged("landkode");
			}
		}
		
		
		/// <summary>
		/// Also a smallint, so it has the same short range and casting need as allowcomments.
		/// </summary>
		private System.Nullable<short> _individual_varians_price;
		[Column("individual_varians_price", TypeName="smallint")]
		public virtual System.Nullable<short> individual_varians_price
		{
			get
			{
				return _individual_varians_price;
			}
			set
			{
				_individual_varians_price = value;
				OnPropertyChanged("individual_varians_price");
			}
		}
		
		
		/// <summary>
		/// NOBB_modulnr and NELFO_blokknr are nullable ints with no range limit beyond that of int.
		/// </summary>
		private System.Nullable<int> _NOBB_modulnr;
		[Column("NOBB_modulnr", TypeName="int")]
		public virtual System.Nullable<int> NOBB_modulnr
		{
			get
			{
				return _NOBB_modulnr;
			}
			set
			{
				_NOBB_modulnr = value;
				OnPropertyChanged("NOBB_modulnr");
			}
		}
		
		
		private System.Nullable<int> _NELFO_blokknr;
		[Column("NELFO_blokknr", TypeName="int")]
		public virtual System.Nullable<int> NELFO_blokknr
		{
			get
			{
				return _NELFO_blokknr;
			}
			set
			{
				_NELFO_blokknr = value;
				OnPropertyChanged("NELFO_blokknr");
			}
		}
		
		
		/// <summary>
		/// Up to 50 characters, stored non-Unicode.
		/// </summary>
		private string _Fabrikat;
		[MaxLength(50)]		
		[Column("Fabrikat", TypeName="varchar")]
		public virtual string Fabrikat
		{
			get
			{
				return _Fabrikat;
			}
			set
			{
				_Fabrikat = value;
				OnPropertyChanged("Fabrikat");
			}
		}
		
		
		/// <summary>
		/// Inside this class, the bare name Type resolves to this string property, not to
		/// System.Type, so code added here that needs the reflection type must write System.Type in
		/// full.
		/// </summary>
		private string _Type;
		[MaxLength(50)]		
		[Column("Type", TypeName="varchar")]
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
		/// The last mapped column, a nullable int like the others.
		/// </summary>
		private System.Nullable<int> _Nobb_artikkelnr;
		[Column("Nobb_artikkelnr", TypeName="int")]
		public virtual System.Nullable<int> Nobb_artikkelnr
		{
			get
			{
				return _Nobb_artikkelnr;
			}
			set
			{
				_Nobb_artikkelnr = value;
				OnPropertyChanged("Nobb_artikkelnr");
			}
		}
		
	
		/// <summary>
		/// Entity Framework creates objects through a parameterless constructor when it reads rows,
		/// and a change-tracking proxy needs it to be public or protected. Adding a constructor
		/// with parameters and dropping this one would stop rows from loading. Every field starts
		/// null, so a new object has no key until Varenr is set.
		/// </summary>
		public VARER()
		{
		}
	}
}
