/*
 * Maps one row of the WorkPlanRecurrence table to an object whose setters store a value and then
 * raise PropertyChanged with the property's name, so listeners see every assignment. All scalar
 * columns except the identity key ID are nullable, so an unset column reads back as null rather
 * than a default. Rows holds the WorkPlanRow records whose RecurrenceRef equals this record's ID.
 */
namespace Fennotor.Timereg.Data.UniT
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Collections.Generic;
			
	[Table("WorkPlanRecurrence")]
	public class WorkPlanRecurrence: INotifyPropertyChanged
	{		
		/// <summary>
		/// Raised after each setter stores its value; it is null while nothing is subscribed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected void OnPropertyChanged(string name)
		{
			// Copying the delegate to a local first means a subscriber that removes itself between
			// the null check and the call cannot turn the call into a null dereference.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
		
		
		
		/// <summary>
		/// DatabaseGenerated None means the database does not fill this column in, so the
		/// property's value is what gets written.
		/// </summary>
		[Column("LastEdit")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual Nullable<DateTime> LastEdit {
			get {
				return _LastEdit;
			} 
			set {
				_LastEdit = value;
				// The event fires on every assignment, even when the new value equals the old one,
				// and the string must be kept equal to the property name when renaming.
				OnPropertyChanged("LastEdit");
			}		
		}
		
		private Nullable<DateTime> _LastEdit;
		
		[Column("Range")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Range {
			get {
				return _Range;
			} 
			set {
				_Range = value;
				OnPropertyChanged("Range");
			}		
		}
		
		private Nullable<int> _Range;
		
		[Column("DateStart")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual Nullable<DateTime> DateStart {
			get {
				return _DateStart;
			} 
			set {
				_DateStart = value;
				OnPropertyChanged("DateStart");
			}		
		}
		
		private Nullable<DateTime> _DateStart;
		
		[Column("DateEnd")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual Nullable<DateTime> DateEnd {
			get {
				return _DateEnd;
			} 
			set {
				_DateEnd = value;
				// The setter takes any value, including null or a date earlier than DateStart; no
				// relation between the two is checked here.
				OnPropertyChanged("DateEnd");
			}		
		}
		
		private Nullable<DateTime> _DateEnd;
		
		[Column("OccurrenceLimit")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> OccurrenceLimit {
			get {
				return _OccurrenceLimit;
			} 
			set {
				_OccurrenceLimit = value;
				OnPropertyChanged("OccurrenceLimit");
			}		
		}
		
		private Nullable<int> _OccurrenceLimit;
		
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
		
		[Column("Interval")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Interval {
			get {
				return _Interval;
			} 
			set {
				_Interval = value;
				OnPropertyChanged("Interval");
			}		
		}
		
		private Nullable<int> _Interval;
		
		[Column("Day")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Day {
			get {
				return _Day;
			} 
			set {
				_Day = value;
				OnPropertyChanged("Day");
			}		
		}
		
		private Nullable<int> _Day;
		
		[Column("Month")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Month {
			get {
				return _Month;
			} 
			set {
				_Month = value;
				OnPropertyChanged("Month");
			}		
		}
		
		private Nullable<int> _Month;
		
		[Column("WeekDay")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> WeekDay {
			get {
				return _WeekDay;
			} 
			set {
				_WeekDay = value;
				OnPropertyChanged("WeekDay");
			}		
		}
		
		private Nullable<int> _WeekDay;
		
		/// <summary>
		/// MaxLength(16) caps the text for validation and column sizing; the setter itself accepts
		/// any length.
		/// </summary>
		[Column("WeekDays")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						[MaxLength(16)]
		public virtual string WeekDays {
			get {
				return _WeekDays;
			} 
			set {
				_WeekDays = value;
				OnPropertyChanged("WeekDays");
			}		
		}
		
		private string _WeekDays;
		
		[Column("Number")]
				[DatabaseGenerated(DatabaseGeneratedOption.None)]
						public virtual Nullable<int> Number {
			get {
				return _Number;
			} 
			set {
				_Number = value;
				OnPropertyChanged("Number");
			}		
		}
		
		private Nullable<int> _Number;
		
		/// <summary>
		/// Identity means the database assigns ID on insert, so a new object holds 0 until the
		/// generated value is stored into it.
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
					/// The key named here is WorkPlanRow.RecurrenceRef, the same one that row's
					/// Recurrence navigation names, so both sides describe one relation; _Rows
					/// starts as null, not as an empty collection.
					/// </summary>
					[ForeignKey("RecurrenceRef")]
			public virtual ICollection<WorkPlanRow> Rows {
				get
				{
					return _Rows;
				}
				set
				{
					_Rows = value;
					OnPropertyChanged("Rows");
				}
			}
			
			private ICollection<WorkPlanRow> _Rows;
					}
}
