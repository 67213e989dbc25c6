/*
 * Bindable user row offered as a choice in the view model's user list. Its setters skip unchanged
 * values and raise PropertyChanged with the shared cached args, but unlike Plugin it keeps no
 * dirty flag, so edits to a User are never tracked for saving.
 */
using System.ComponentModel;

namespace MobileWorker.UniPlugins.UI
{
    public class User : INotifyPropertyChanged
    {

        private int Id_;
        public int Id { get { return Id_; } 
    set
    {
        if (Id_ == value)
            return;
        Id_ = value; 
OnPropertyChanged(PropertyChangedArgs.Id);
    }
}

        private string Name_;
        public string Name { get { return Name_; } 
    set
    {
        if (string.Equals(Name_, value, System.StringComparison.Ordinal))
            return;
        Name_ = value; 
OnPropertyChanged(PropertyChangedArgs.Name);
    }
}

        public User()
        {
        }

        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
