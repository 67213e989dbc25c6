/*
 * Maps one row of the Employee_Category table to an object that raises PropertyChanged whenever a
 * mapped property is set. Each setter writes its private backing field first and then reports its
 * own property name. Listeners therefore see every assignment, including one that repeats the
 * current value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Fennotor.Timereg.Data.UniT
{
	[Table("Employee_Category")]
	public class Employee_Category: INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			// Copying the delegate to a local first means a subscriber removed between the null
			// check and the call cannot cause a null invocation.
			var handler = PropertyChanged;
			if (handler != null) 
				handler(this, new PropertyChangedEventArgs(name));
		}
		int _ID;
		/// <summary>
		/// The key uses DatabaseGeneratedOption.None, so the caller must assign a unique ID before
		/// inserting; the database will not produce one.
		/// </summary>
		[Column("ID", TypeName="int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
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
	
		string _CategoryName;
		[Column("CategoryName", TypeName="varchar")]
		[MaxLength(255)]
		public virtual string CategoryName
		{
			get 
			{ 
				return this._CategoryName; 
			}
			set 
			{
				this._CategoryName = value; 
				OnPropertyChanged("CategoryName");
			}
		}
	
		short? _CategoryType;
		[Column("CategoryType", TypeName="smallint")]
		public virtual short? CategoryType
		{
			get 
			{ 
				return this._CategoryType; 
			}
			set 
			{
				this._CategoryType = value; 
				OnPropertyChanged("CategoryType");
			}
		}
	
		DateTime? _LastEdit;
		[Column("LastEdit", TypeName="datetime")]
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
	}
}
