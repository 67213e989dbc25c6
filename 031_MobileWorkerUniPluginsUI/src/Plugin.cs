/*
 * Holds one plugin's access settings as a bindable row. Each setter ignores an unchanged value,
 * stores the new one and raises PropertyChanged with a shared cached args object. The four data
 * setters also set IsChanged, the dirty flag that the view model reads to pick rows to save and
 * clears after loading or saving. Setting IsChanged raises its own notification but never marks
 * the plugin dirty.
 */
using System.ComponentModel;
using JetBrains.Annotations;

namespace MobileWorker.UniPlugins.UI
{
    public class Plugin : INotifyPropertyChanged
    {

        private int Id_;
        public int Id { get { return Id_; } 
    set
    {
        if (Id_ == value)
            return;
        Id_ = value; 
// The plugin is marked dirty before the Id notification is raised, so a handler already sees
// IsChanged as true.
IsChanged = true;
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
IsChanged = true;
        OnPropertyChanged(PropertyChangedArgs.Name);
    }
}

        private bool EnabledForAllUsers_;
        public bool EnabledForAllUsers { get { return EnabledForAllUsers_; } 
    set
    {
        if (EnabledForAllUsers_ == value)
            return;
        EnabledForAllUsers_ = value; 
IsChanged = true;
        OnPropertyChanged(PropertyChangedArgs.EnabledForAllUsers);
    }
}

        private int? EnabledForUserId_;
        public int? EnabledForUserId { get { return EnabledForUserId_; } 
    set
    {
        // Nullable.Equals counts two nulls as equal and a null against any number as different, so
        // both clearing and setting the user mark the plugin changed.
        if (System.Nullable.Equals(EnabledForUserId, value))
            return;
        EnabledForUserId_ = value; 
IsChanged = true;
        OnPropertyChanged(PropertyChangedArgs.EnabledForUserId);
    }
}

        private bool IsChanged_;
        [UsedImplicitly]
        public bool IsChanged { get { return IsChanged_; } 
    set
    {
        // A dirty flag that is already cleared raises nothing, so a reload does not notify for
        // rows that were never marked.
        if (IsChanged_ == value)
            return;
        IsChanged_ = value; 
OnPropertyChanged(PropertyChangedArgs.IsChanged);
    }
}

        public Plugin()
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
