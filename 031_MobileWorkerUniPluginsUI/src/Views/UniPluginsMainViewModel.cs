/*
 * Loads plugins with their access settings, plus the user list, from the database, exposes them
 * for binding, and writes back or deletes plugins. The constructor fills Users once, and Refresh
 * then replaces Plugins with freshly loaded rows whose IsChanged flags are cleared. Edits made
 * through bindings set Plugin.IsChanged, and Save updates only those rows. Delete removes the
 * selected plugin together with its layout, event handler and access rows, then reloads. Each
 * query opens its own connection from the injected connection info.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Dapper;
using JetBrains.Annotations;
using Fennotor.Common.Utils.WPF;
using Fennotor.Connections.Uni;
using Fennotor.Connections.Uni.Extensions;

namespace MobileWorker.UniPlugins.UI.Views
{
    public class UniPluginsMainViewModel : INotifyPropertyChanged
    {
        private readonly IUniConnectionInfo _connectionInfo;

        public UniPluginsMainViewModel(
            IUniConnectionInfo connectionInfo)
        {
            _connectionInfo = connectionInfo;

            SaveCommand = new DelegateCommand(Save, CanSave);
            DeleteCommand = new DelegateCommand(Delete, CanDelete);

            // Users is loaded only here, while Refresh reloads only Plugins, so the user list
            // stays as it was when the view opened.
            Initialize();
            Refresh();
        }


        private ObservableCollection<Plugin> Plugins_;
        public ObservableCollection<Plugin> Plugins { get { return Plugins_; } 
    private set
    {
        // ObservableCollection compares by reference, so the new collection assigned on each
        // Refresh always raises the notification.
        if (Equals(Plugins, value))
            return;
        Plugins_ = value; 
OnPropertyChanged(PropertyChangedArgs.Plugins);
    }
}


        private ObservableCollection<User> Users_;
        public ObservableCollection<User> Users { get { return Users_; } 
    private set
    {
        if (Equals(Users, value))
            return;
        Users_ = value; 
OnPropertyChanged(PropertyChangedArgs.Users);
    }
}

        private Plugin SelectedPlugin_;
        public Plugin SelectedPlugin { get { return SelectedPlugin_; } 
    set
    {
        if (Equals(SelectedPlugin_, value))
            return;
        SelectedPlugin_ = value; 
OnPropertyChanged(PropertyChangedArgs.SelectedPlugin);
    }
}
        public ICommand SaveCommand { get; }

        public ICommand DeleteCommand { get; }

        private bool CanDelete(object o)
        {
            // A Plugin passed as the command parameter decides; otherwise the current selection
            // does.
            return (o as Plugin ?? SelectedPlugin) != null;
        }

        private void Delete(object o)
        {
            // The prompt and the delete both act on SelectedPlugin, not on the command parameter;
            // any answer but Yes leaves the database untouched.
            if (MessageBox.Show($"Er du sikker på at du vil slette følgende plugin?\r\n{SelectedPlugin.Name}", "",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;

            using (var conn = _connectionInfo.OpenConnection())
            {
                // Layouts are deleted first and their ids captured, because those ids find the
                // items to delete, whose captured ids in turn find the props; then event handlers,
                // access rows and the plugin row go, all inside one transaction.
                conn.Execute(@"
DECLARE @PluginLayoutsDeleted TABLE (ID int);
DECLARE @PluginLayoutItemsDeleted TABLE (ID int);

BEGIN TRANSACTION;

DELETE FROM c..[PluginLayout] OUTPUT deleted.Id INTO @PluginLayoutsDeleted(ID)
  WHERE PluginID = @PluginId;

DELETE item OUTPUT deleted.Id INTO @PluginLayoutItemsDeleted(ID) FROM c..[PluginLayoutItem] AS item
  WHERE EXISTS(SELECT * FROM @PluginLayoutsDeleted WHERE ID = item.layoutId);

DELETE prop FROM c..[PluginLayoutProp] AS prop WHERE EXISTS(SELECT * FROM @PluginLayoutItemsDeleted WHERE ID = prop.itemId);
DELETE FROM c..[PluginEventhandler] WHERE PluginID = @PluginId;
DELETE FROM c..[PluginAccess] WHERE PluginID = @PluginId;
DELETE FROM c..[Plugin] WHERE ID = @PluginId;

COMMIT TRANSACTION;
", new
                {
                    PluginId = SelectedPlugin.Id,
                });
            }
            // Refresh replaces every row from the database, so unsaved edits to other plugins are
            // discarded.
            Refresh();
        }

        private bool CanSave(object o)
        {
            return true;
        }

        private void Save(object o)
        {
            Save();
        }

        private void Initialize()
        {
            // A placeholder user with Id -1 and an empty name heads the list so that no user can
            // be chosen; Save stores such a choice as NULL.
            var users = new[]
            {
                new User
                {
                    Id = -1,
                    Name = string.Empty
                }
            }.Concat(GetUsers()).ToList();

            Users = new ObservableCollection<User>(users);
        }

        private System.Collections.Generic.IEnumerable<User> GetUsers()
        {
            using (var conn = _connectionInfo.OpenConnection())
            {
                // Buffering reads all rows before the using block disposes the connection.
                return conn.Query<User>(@"SELECT ID AS Id, Name AS Name FROM uniadmin..adm_User ORDER BY ID ASC;", buffered: true);
            }
        }

        public void Refresh()
        {
            var plugins = GetPlugins().ToList();
            // Dapper fills rows through the setters, which mark every loaded plugin as changed, so
            // the flags are cleared before the list is shown.
            foreach (var plugin in plugins)
                plugin.IsChanged = false;
            Plugins = new ObservableCollection<Plugin>(plugins);
        }

        public void Save()
        {
            // The changed rows are taken before any flag is cleared in the loop.
            var changedPlugins = Plugins.Where(p => p.IsChanged).ToArray();
            using (var conn = _connectionInfo.OpenConnection())
            {
                foreach (var plugin in changedPlugins)
                {
                    // Only an UPDATE is issued, which is enough because GetPlugins lists only
                    // plugins with an access row. UserId > 0 is false for null, 0 and the -1
                    // placeholder: -1 writes NULL, 7 writes 7.
                    conn.Execute("UPDATE c..PluginAccess SET AllUsers = @AllUsers, UserID = @UserId WHERE PluginID = @PluginId;", new
                    {
                        PluginId = plugin.Id,
                        AllUsers = plugin.EnabledForAllUsers ? 1 : 0,
                        UserId = plugin.EnabledForUserId > 0 ? plugin.EnabledForUserId : null
                    });
                    
                    // Each flag is cleared right after its own UPDATE, so if a later row throws,
                    // the earlier rows stay clean and the rest stay dirty.
                    plugin.IsChanged = false;
                }
            }
        }

        public bool HasChanges()
        {
            // True when any row has been edited since the last Refresh or Save; an empty list
            // gives false.
            return Plugins.Any(p => p.IsChanged);
        }

        private System.Collections.Generic.IEnumerable<Plugin> GetPlugins()
        {
            using (var conn = _connectionInfo.OpenConnection())
            {
                // The inner join leaves out plugins without a PluginAccess row, and lists a plugin
                // once for each access row it has.
                return conn.Query<Plugin>(@"
SELECT p.ID AS Id,
       p.Name AS Name,
       pa.AllUsers AS EnabledForAllUsers,
       pa.UserID AS EnabledForUserId
FROM c..Plugin AS p
INNER JOIN c..PluginAccess AS pa ON pa.PluginID = p.ID;", buffered: true);
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
