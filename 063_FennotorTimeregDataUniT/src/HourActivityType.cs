/*
 * Maps one row of ActivityTypes, the table that HourActivity reaches through its ActivityType
 * foreign key. Each setter stores the value and then raises PropertyChanged with the property
 * name.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Fennotor.Timereg.Data.UniT
{
	[Table("ActivityTypes")]
	public class HourActivityType: INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			var handler = PropertyChanged;
			if (handler != null) 
				handler(this, new PropertyChangedEventArgs(name));
		}
		int _ActivityType;
		/// <summary>
		/// ActivityType is the key and is not database-generated, so each new type needs an
		/// explicit unique value. This is the value that HourActivity.ActivityType must hold to
		/// reference the row.
		/// </summary>
		[Column("ActivityType")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Key]
		public virtual int ActivityType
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
	
		string _Name;
		[Column("Name")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[MaxLength(100)]
		public virtual string Name
		{
			get 
			{ 
				return this._Name; 
			}
			set 
			{
				this._Name = value; 
				OnPropertyChanged("Name");
			}
		}
	
		int? _Statistic;
		[Column("Statistic")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int? Statistic
		{
			get 
			{ 
				return this._Statistic; 
			}
			set 
			{
				this._Statistic = value; 
				OnPropertyChanged("Statistic");
			}
		}
	}
}
