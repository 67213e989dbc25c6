/*
 * Caches one PropertyChangedEventArgs per property name, so setters in Plugin, User and the main
 * view model can raise notifications without allocating. Plugin and User share the same Id and
 * Name instances. Each string must match the property it reports, and any new bindable property
 * needs an entry here.
 */
using System.ComponentModel;

namespace MobileWorker.UniPlugins.UI
{
    internal static class PropertyChangedArgs
    {
        internal static readonly PropertyChangedEventArgs EnabledForAllUsers = new PropertyChangedEventArgs("EnabledForAllUsers");
        internal static readonly PropertyChangedEventArgs EnabledForUserId = new PropertyChangedEventArgs("EnabledForUserId");
        internal static readonly PropertyChangedEventArgs Id = new PropertyChangedEventArgs("Id");
        internal static readonly PropertyChangedEventArgs IsChanged = new PropertyChangedEventArgs("IsChanged");
        internal static readonly PropertyChangedEventArgs Name = new PropertyChangedEventArgs("Name");
        internal static readonly PropertyChangedEventArgs Plugins = new PropertyChangedEventArgs("Plugins");
        internal static readonly PropertyChangedEventArgs SelectedPlugin = new PropertyChangedEventArgs("SelectedPlugin");
        internal static readonly PropertyChangedEventArgs Users = new PropertyChangedEventArgs("Users");
    }
}
