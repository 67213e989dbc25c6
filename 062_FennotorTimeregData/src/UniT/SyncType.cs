/*
 * Maps the SyncTypes table for Entity Framework with the same pattern as the other entities: each
 * setter stores its field, then raises PropertyChanged.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace Fennotor.Timereg.Data.UniT
{
    [Table("SyncTypes")]
    public class SyncType : INotifyPropertyChanged
    {
		int _ID;
		string _Name;
		string _ManagerAQN;
		string _ConnectionSettingsAQN;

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
		[Column(@"ID", TypeName="int")]
		public virtual int ID {
			get { return _ID; }
			set {
				_ID = value;
				OnPropertyChanged(nameof(ID));
			}
		}

		[MaxLength(50)]
		[Column(@"Name", TypeName="varchar")]
		public virtual string Name {
			get { return _Name; }
			set {
				_Name = value;
				OnPropertyChanged(nameof(Name));
			}
		}

		[MaxLength(255)]
		[Column(@"ManagerAQN", TypeName="varchar")]
		public virtual string ManagerAQN {
			get { return _ManagerAQN; }
			set {
				_ManagerAQN = value;
				OnPropertyChanged(nameof(ManagerAQN));
			}
		}

		[MaxLength(255)]
		[Column(@"ConnectionSettingsAQN", TypeName="varchar")]
		public virtual string ConnectionSettingsAQN {
			get { return _ConnectionSettingsAQN; }
			set {
				_ConnectionSettingsAQN = value;
				OnPropertyChanged(nameof(ConnectionSettingsAQN));
			}
		}

	}
}
