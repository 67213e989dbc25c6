/*
 * Maps one row of Activities_Category_link, which pairs an activity reference with an employee
 * category reference. Each is a nullable int without a navigation property. Setters write the
 * field and then raise PropertyChanged with the property name.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Fennotor.Timereg.Data.UniT
{
	[Table("Activities_Category_link")]
	public class HourActivityCategoryLink: INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			var handler = PropertyChanged;
			if (handler != null) 
				handler(this, new PropertyChangedEventArgs(name));
		}
		int? _ActivityIdRef;
		[Column("ActivityIdRef", TypeName="int")]
		public virtual int? ActivityIdRef
		{
			get 
			{ 
				return this._ActivityIdRef; 
			}
			set 
			{
				this._ActivityIdRef = value; 
				OnPropertyChanged("ActivityIdRef");
			}
		}
	
		int? _EmployeeCategoryRef;
		[Column("EmployeeCategoryRef", TypeName="int")]
		public virtual int? EmployeeCategoryRef
		{
			get 
			{ 
				return this._EmployeeCategoryRef; 
			}
			set 
			{
				this._EmployeeCategoryRef = value; 
				OnPropertyChanged("EmployeeCategoryRef");
			}
		}
	
		int _ID;
		/// <summary>
		/// The ID is Identity-generated, so inserts leave it unset and the database supplies it;
		/// nothing in this class prevents the same activity and category pair from being stored
		/// twice.
		/// </summary>
		[Column("ID", TypeName="int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public virtual int ID
		{
			get 
			{ 
				return this._ID; 
			}
			set 
			{
				this._ID = value; 
				OnPropertyChanged("ID");
			}
		}
	}
}
