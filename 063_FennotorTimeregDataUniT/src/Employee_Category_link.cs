/*
 * Maps one row of Employee_Category_link, which pairs an employee category reference with an
 * employee number reference. Both references are nullable ints with no navigation property.
 * Setters store the value and then raise PropertyChanged with the property name.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Fennotor.Timereg.Data.UniT
{
	[Table("Employee_Category_link")]
	public class Employee_Category_link: INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			var handler = PropertyChanged;
			if (handler != null) 
				handler(this, new PropertyChangedEventArgs(name));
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
	
		int? _EmployeeNumberRef;
		[Column("EmployeeNumberRef", TypeName="int")]
		public virtual int? EmployeeNumberRef
		{
			get 
			{ 
				return this._EmployeeNumberRef; 
			}
			set 
			{
				this._EmployeeNumberRef = value; 
				OnPropertyChanged("EmployeeNumberRef");
			}
		}
	
		int _ID;
		/// <summary>
		/// Unlike Employee_Category, this key is Identity-generated, so on insert the database
		/// supplies ID rather than the caller.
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
