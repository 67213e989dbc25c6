/*
 * Maps one row of the SyncStatus table for Entity Framework and reports every property assignment
 * through INotifyPropertyChanged. Each setter stores the value in its backing field first and only
 * then raises PropertyChanged with the property's name, so a handler that reads the property back
 * sees the new value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace Fennotor.Timereg.Data.UniT
{
    [Table(nameof(SyncStatus))]
    public class SyncStatus : INotifyPropertyChanged
    {
		int _ID;
		int? _SyncSettingsRef;
		short? _CurrentlyActive;
		string _ClientIdentifier;
		DateTime? _LastActivity;
		DateTime? _LastCompleted;

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises the event only when a handler is attached; with none, a setter just stores its
		/// value. Setters call it on every assignment, even one that repeats the current value.
		/// </summary>
		protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		[Column(@"ID", TypeName="int")]
		public virtual int ID {
			get { return _ID; }
			set {
				_ID = value;
				OnPropertyChanged(nameof(ID));
			}
		}

		[Column(@"SyncSettingsRef", TypeName="int")]
		public virtual int? SyncSettingsRef {
			get { return _SyncSettingsRef; }
			set {
				_SyncSettingsRef = value;
				OnPropertyChanged(nameof(SyncSettingsRef));
			}
		}

		[Column(@"CurrentlyActive", TypeName="smallint")]
		public virtual short? CurrentlyActive {
			get { return _CurrentlyActive; }
			set {
				_CurrentlyActive = value;
				OnPropertyChanged(nameof(CurrentlyActive));
			}
		}

		[MaxLength(255)]
		[Column(@"ClientIdentifier", TypeName="varchar")]
		public virtual string ClientIdentifier {
			get { return _ClientIdentifier; }
			set {
				_ClientIdentifier = value;
				OnPropertyChanged(nameof(ClientIdentifier));
			}
		}

		[Column(@"LastActivity", TypeName="datetime")]
		public virtual DateTime? LastActivity {
			get { return _LastActivity; }
			set {
				_LastActivity = value;
				OnPropertyChanged(nameof(LastActivity));
			}
		}

		[Column(@"LastCompleted", TypeName="datetime")]
		public virtual DateTime? LastCompleted {
			get { return _LastCompleted; }
			set {
				_LastCompleted = value;
				OnPropertyChanged(nameof(LastCompleted));
			}
		}

	}
}
