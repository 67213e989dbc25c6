/*
 * Maps one row of the WorkPlanSubstituteCandidateLink table, pairing a WorkPlanRef with an
 * EmployeeRef under an identity ID, and raises PropertyChanged after each assignment. Unlike the
 * other entities it declares no navigation properties, so both references are plain nullable
 * integers.
 */
namespace Fennotor.Timereg.Data.UniT
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
			
	[Table("WorkPlanSubstituteCandidateLink")]
	public class WorkPlanSubstituteCandidateLink: INotifyPropertyChanged
	{		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
		
		
		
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
		/// There is no DatabaseGenerated or ForeignKey attribute here, so nothing in this class
		/// ties the value to a WorkPlan record; either reference may be null.
		/// </summary>
		[Column("WorkPlanRef")]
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
		
		[Column("EmployeeRef")]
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
		
		
	}
}
