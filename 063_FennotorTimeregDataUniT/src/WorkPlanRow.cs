/*
 * Maps one row of the WorkPlanRows table, holding a date, start and end times, a decimal duration,
 * a description, integer references to other records and the columns Dim1 to Dim10. Each setter
 * stores its value and then raises PropertyChanged with the property's name. The integer Ref
 * columns are the foreign keys that the navigation properties at the end resolve: WorkPlanRef to
 * WorkPlan, RecurrenceRef to Recurrence, and ParentRowRef to both ParentRow and ChildRows, which
 * lets rows form a tree. Every column except ID is nullable, so a row may lack any of these links.
 */
namespace Fennotor.Timereg.Data.UniT
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Collections.Generic;
			
	[Table("WorkPlanRows")]
	public class WorkPlanRow: INotifyPropertyChanged
	{		
		/// <summary>
		/// Listeners receive this instance as sender and the changed property's name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected void OnPropertyChanged(string name)
		{
			// Reading the delegate once into a local keeps the null check and the call on the same
			// delegate, so a concurrent unsubscribe cannot cause a null dereference.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
		
		
		
		/// <summary>
		/// Holds the key that the WorkPlan navigation below uses; setting this value and setting
		/// WorkPlan are separate assignments, and neither setter updates the other.
		/// </summary>
		[Column("WorkPlanRef")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> WorkPlanRef {
			get {
				return _WorkPlanRef;
			} 
			set {
				_WorkPlanRef = value;
				OnPropertyChanged("WorkPlanRef");
			}		
		}
		
		private Nullable<int> _WorkPlanRef;
		
		[Column("Type")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Type {
			get {
				return _Type;
			} 
			set {
				_Type = value;
				OnPropertyChanged("Type");
			}		
		}
		
		private Nullable<int> _Type;
		
		[Column("AdmUserRef")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> AdmUserRef {
			get {
				return _AdmUserRef;
			} 
			set {
				_AdmUserRef = value;
				OnPropertyChanged("AdmUserRef");
			}		
		}
		
		private Nullable<int> _AdmUserRef;
		
		/// <summary>
		/// Created and LastEdit are not filled in by the database (DatabaseGenerated None), so
		/// whatever the object holds at save time, including null, is the value written.
		/// </summary>
		[Column("Created")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual Nullable<DateTime> Created {
			get {
				return _Created;
			} 
			set {
				_Created = value;
				OnPropertyChanged("Created");
			}		
		}
		
		private Nullable<DateTime> _Created;
		
		[Column("LastEdit")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual Nullable<DateTime> LastEdit {
			get {
				return _LastEdit;
			} 
			set {
				_LastEdit = value;
				OnPropertyChanged("LastEdit");
			}		
		}
		
		private Nullable<DateTime> _LastEdit;
		
		/// <summary>
		/// The setter accepts any value; nothing here stops a row from naming itself as its own
		/// parent.
		/// </summary>
		[Column("ParentRowRef")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> ParentRowRef {
			get {
				return _ParentRowRef;
			} 
			set {
				_ParentRowRef = value;
				OnPropertyChanged("ParentRowRef");
			}		
		}
		
		private Nullable<int> _ParentRowRef;
		
		[Column("RecurrenceRef")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> RecurrenceRef {
			get {
				return _RecurrenceRef;
			} 
			set {
				_RecurrenceRef = value;
				OnPropertyChanged("RecurrenceRef");
			}		
		}
		
		private Nullable<int> _RecurrenceRef;
		
		/// <summary>
		/// MaxLength(200) bounds Description for validation and schema purposes; the setter stores
		/// longer strings unchanged.
		/// </summary>
		[Column("Description")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						[MaxLength(200)]
		public virtual string Description {
			get {
				return _Description;
			} 
			set {
				_Description = value;
				OnPropertyChanged("Description");
			}		
		}
		
		private string _Description;
		
		[Column("Date")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual Nullable<DateTime> Date {
			get {
				return _Date;
			} 
			set {
				_Date = value;
				OnPropertyChanged("Date");
			}		
		}
		
		private Nullable<DateTime> _Date;
		
		/// <summary>
		/// TimeStart and TimeEnd are full DateTime values, not time-of-day spans, and they are
		/// stored independently of Date and Duration; no setter keeps them consistent with each
		/// other.
		/// </summary>
		[Column("TimeStart")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual Nullable<DateTime> TimeStart {
			get {
				return _TimeStart;
			} 
			set {
				_TimeStart = value;
				OnPropertyChanged("TimeStart");
			}		
		}
		
		private Nullable<DateTime> _TimeStart;
		
		[Column("TimeEnd")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual Nullable<DateTime> TimeEnd {
			get {
				return _TimeEnd;
			} 
			set {
				_TimeEnd = value;
				OnPropertyChanged("TimeEnd");
			}		
		}
		
		private Nullable<DateTime> _TimeEnd;
		
		/// <summary>
		/// Duration is a decimal rather than a floating type, so fractional amounts are held
		/// exactly in base ten; for example, 7.5 stays exactly 7.5.
		/// </summary>
		[Column("Duration")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<decimal> Duration {
			get {
				return _Duration;
			} 
			set {
				_Duration = value;
				OnPropertyChanged("Duration");
			}		
		}
		
		private Nullable<decimal> _Duration;
		
		[Column("OrderRef")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> OrderRef {
			get {
				return _OrderRef;
			} 
			set {
				_OrderRef = value;
				OnPropertyChanged("OrderRef");
			}		
		}
		
		private Nullable<int> _OrderRef;
		
		[Column("EmployeeRef")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> EmployeeRef {
			get {
				return _EmployeeRef;
			} 
			set {
				_EmployeeRef = value;
				OnPropertyChanged("EmployeeRef");
			}		
		}
		
		private Nullable<int> _EmployeeRef;
		
		[Column("CustomerRef")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> CustomerRef {
			get {
				return _CustomerRef;
			} 
			set {
				_CustomerRef = value;
				OnPropertyChanged("CustomerRef");
			}		
		}
		
		private Nullable<int> _CustomerRef;
		
		[Column("ActivityRef")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> ActivityRef {
			get {
				return _ActivityRef;
			} 
			set {
				_ActivityRef = value;
				OnPropertyChanged("ActivityRef");
			}		
		}
		
		private Nullable<int> _ActivityRef;
		
		[Column("HourActivityRef")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> HourActivityRef {
			get {
				return _HourActivityRef;
			} 
			set {
				_HourActivityRef = value;
				OnPropertyChanged("HourActivityRef");
			}		
		}
		
		private Nullable<int> _HourActivityRef;
		
		/// <summary>
		/// Dim1 to Dim10 follow the same pattern: nullable integers mapped to columns of the same
		/// names, with no navigation property.
		/// </summary>
		[Column("Dim1")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Dim1 {
			get {
				return _Dim1;
			} 
			set {
				_Dim1 = value;
				OnPropertyChanged("Dim1");
			}		
		}
		
		private Nullable<int> _Dim1;
		
		[Column("Dim2")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Dim2 {
			get {
				return _Dim2;
			} 
			set {
				_Dim2 = value;
				OnPropertyChanged("Dim2");
			}		
		}
		
		private Nullable<int> _Dim2;
		
		[Column("Dim3")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Dim3 {
			get {
				return _Dim3;
			} 
			set {
				_Dim3 = value;
				OnPropertyChanged("Dim3");
			}		
		}
		
		private Nullable<int> _Dim3;
		
		[Column("Dim4")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Dim4 {
			get {
				return _Dim4;
			} 
			set {
				_Dim4 = value;
				OnPropertyChanged("Dim4");
			}		
		}
		
		private Nullable<int> _Dim4;
		
		[Column("Dim5")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Dim5 {
			get {
				return _Dim5;
			} 
			set {
				_Dim5 = value;
				OnPropertyChanged("Dim5");
			}		
		}
		
		private Nullable<int> _Dim5;
		
		[Column("Dim6")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Dim6 {
			get {
				return _Dim6;
			} 
			set {
				_Dim6 = value;
				OnPropertyChanged("Dim6");
			}		
		}
		
		private Nullable<int> _Dim6;
		
		[Column("Dim7")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Dim7 {
			get {
				return _Dim7;
			} 
			set {
				_Dim7 = value;
				OnPropertyChanged("Dim7");
			}		
		}
		
		private Nullable<int> _Dim7;
		
		[Column("Dim8")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Dim8 {
			get {
				return _Dim8;
			} 
			set {
				_Dim8 = value;
				OnPropertyChanged("Dim8");
			}		
		}
		
		private Nullable<int> _Dim8;
		
		[Column("Dim9")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Dim9 {
			get {
				return _Dim9;
			} 
			set {
				_Dim9 = value;
				OnPropertyChanged("Dim9");
			}		
		}
		
		private Nullable<int> _Dim9;
		
		[Column("Dim10")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Dim10 {
			get {
				return _Dim10;
			} 
			set {
				_Dim10 = value;
				OnPropertyChanged("Dim10");
			}		
		}
		
		private Nullable<int> _Dim10;
		
		/// <summary>
		/// ID is assigned by the database on insert; before that a new row's ID is 0, so a child
		/// that copies it into ParentRowRef before the save would store 0 rather than the final
		/// key.
		/// </summary>
		[Column("ID")]
		[Key]
	    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
						public virtual Int32 ID {
			get {
				return _ID;
			} 
			set {
				_ID = value;
				OnPropertyChanged("ID");
			}		
		}
		
		private Int32 _ID;
		
					/// <summary>
					/// Resolves through WorkPlanRef; the attribute's string must match that
					/// property's name exactly, or the mapping can no longer find the key.
					/// </summary>
					[ForeignKey("WorkPlanRef")]
			public virtual WorkPlan WorkPlan {
				get
				{
					return _WorkPlan;
				}
				set
				{
					_WorkPlan = value;
					OnPropertyChanged("WorkPlan");
				}
			}
			
			private WorkPlan _WorkPlan;
						/// <summary>
						/// Pairs with WorkPlanRecurrence.Rows, which names the same RecurrenceRef
						/// key, so a row appears in the Rows of the recurrence it references.
						/// </summary>
						[ForeignKey("RecurrenceRef")]
			public virtual WorkPlanRecurrence Recurrence {
				get
				{
					return _Recurrence;
				}
				set
				{
					_Recurrence = value;
					OnPropertyChanged("Recurrence");
				}
			}
			
			private WorkPlanRecurrence _Recurrence;
						/// <summary>
						/// ParentRow and ChildRows share ParentRowRef, forming one self-referencing
						/// one-to-many relation: a row whose ParentRowRef equals another row's ID
						/// is among that row's ChildRows. For example, row 7 with ParentRowRef 3
						/// has row 3 as its ParentRow and sits in row 3's ChildRows.
						/// </summary>
						[ForeignKey("ParentRowRef")]
			public virtual WorkPlanRow ParentRow {
				get
				{
					return _ParentRow;
				}
				set
				{
					_ParentRow = value;
					OnPropertyChanged("ParentRow");
				}
			}
			
			private WorkPlanRow _ParentRow;
						/// <summary>
						/// _ChildRows is null until a value is assigned, so code that adds children
						/// must create the collection first.
						/// </summary>
						[ForeignKey("ParentRowRef")]
			public virtual ICollection<WorkPlanRow> ChildRows {
				get
				{
					return _ChildRows;
				}
				set
				{
					_ChildRows = value;
					OnPropertyChanged("ChildRows");
				}
			}
			
			private ICollection<WorkPlanRow> _ChildRows;
					}
}
