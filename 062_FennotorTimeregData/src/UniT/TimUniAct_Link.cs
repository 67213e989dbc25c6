/*
 * Maps the TimUniAct_Link table for Entity Framework. Each row pairs a uniActTypeRef key with an
 * optional timActRef, a FromTime and ToTime, three smallint fields and a LastEdit time. Each
 * setter stores its field and then raises PropertyChanged, so subscribers see every assignment,
 * including one that repeats the current value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace Fennotor.Timereg.Data.UniT
{
    [Table("TimUniAct_Link")]
	public class TimUniAct_Link : INotifyPropertyChanged
	{
		int _uniActTypeRef;
		int? _timActRef;
		DateTime? _FromTime;
		DateTime? _ToTime;
		short? _UseInTouch;
		short? _UseAsTemplateInWeb;
		short? _LockTimeInterval;
		DateTime? _LastEdit;

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Column(@"uniActTypeRef", TypeName = "int")]
		public virtual int uniActTypeRef
		{
			get { return _uniActTypeRef; }
			set
			{
				_uniActTypeRef = value;
				OnPropertyChanged(nameof(uniActTypeRef));
			}
		}

		/// <summary>
		/// Nullable, so a row may carry no timActRef; it then reads as null.
		/// </summary>
		[Column(@"timActRef", TypeName = "int")]
		public virtual int? timActRef
		{
			get { return _timActRef; }
			set
			{
				_timActRef = value;
				OnPropertyChanged(nameof(timActRef));
			}
		}

		[Column(@"FromTime", TypeName = "datetime")]
		public virtual DateTime? FromTime
		{
			get { return _FromTime; }
			set
			{
				_FromTime = value;
				OnPropertyChanged(nameof(FromTime));
			}
		}

		[Column(@"ToTime", TypeName = "datetime")]
		public virtual DateTime? ToTime
		{
			get { return _ToTime; }
			set
			{
				_ToTime = value;
				OnPropertyChanged(nameof(ToTime));
			}
		}

		/// <summary>
		/// The three smallint columns map to short?, so a stored NULL reads as null and any value
		/// set must fit in -32768 to 32767.
		/// </summary>
		[Column(@"UseInTouch", TypeName = "smallint")]
		public virtual short? UseInTouch
		{
			get { return _UseInTouch; }
			set
			{
				_UseInTouch = value;
				OnPropertyChanged(nameof(UseInTouch));
			}
		}

		[Column(@"UseAsTemplateInWeb", TypeName = "smallint")]
		public virtual short? UseAsTemplateInWeb
		{
			get { return _UseAsTemplateInWeb; }
			set
			{
				_UseAsTemplateInWeb = value;
				OnPropertyChanged(nameof(UseAsTemplateInWeb));
			}
		}

		[Column(@"LockTimeInterval", TypeName = "smallint")]
		public virtual short? LockTimeInterval
		{
			get { return _LockTimeInterval; }
			set
			{
				_LockTimeInterval = value;
				OnPropertyChanged(nameof(LockTimeInterval));
			}
		}

		[Column(@"LastEdit", TypeName = "datetime")]
		public virtual DateTime? LastEdit
		{
			get { return _LastEdit; }
			set
			{
				_LastEdit = value;
				OnPropertyChanged(nameof(LastEdit));
			}
		}
	}
}
