/*
 * Backs the edit dialog for one sync setting as a Caliburn.Micro screen. It keeps the client
 * connection and the setting item being edited, and Setup fills SyncTypes from the UniConfig
 * database. ConnectionInfo reads and writes straight through to the setting item, so edits land on
 * the caller's own object. SyncTypes and SelectedType raise change notifications so that bound
 * controls refresh.
 */
namespace Fennotor.Sync.GUI
{
    using System;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;

    using Fennotor.Sync.InteropConnections;
    using Fennotor.Timereg.Data.UniT;

    public class FennotorSyncEditSettingViewModel : Caliburn.Micro.Screen
    {
        public Fennotor.Interop.UniV3.UserConnections.IUniClientConnection Connection { get; protected set; }

        private ObservableCollection<FennotorSyncTypeItem> _SyncTypes;
        public FennotorSyncSettingItem SettingItem { get; protected set; }


        /// <summary>
        /// Forwards to SettingItem without copying. If the constructor got a null item, Setup has
        /// to run first to create one.
        /// </summary>
        public string ConnectionInfo
        {
            get
            {
                return SettingItem.ConnectionInfo;
            }
            set
            {
                SettingItem.ConnectionInfo = value;
            }
        }

        public FennotorSyncEditSettingViewModel(Fennotor.Interop.UniV3.UserConnections.IUniClientConnection connection, FennotorSyncSettingItem settingItem)
        {
            Connection = connection;
            SettingItem = settingItem;
        }

        public void Setup()
        {
            // A missing item is replaced by a new enabled item with type 0 and an empty type name.
            if (SettingItem == null) SettingItem = new FennotorSyncSettingItem { Enabled = true, Type = 0, TypeName = "" };

            var context = new UniTDbContext(Connection.GetDbConnection(UniInstanceConnection.UniConfig));

            // Each sync type row's Name becomes the item's Description. The query runs only when
            // Setup is called, so the list reflects the database at that moment.
            SyncTypes = new ObservableCollection<FennotorSyncTypeItem>(context.SyncTypes.Select(x => new FennotorSyncTypeItem { ID = x.ID, Description = x.Name }));
        }

        public ObservableCollection<FennotorSyncTypeItem> SyncTypes
        {
            get
            {
                return _SyncTypes;
            }
            set
            {
                _SyncTypes = value;
                NotifyOfPropertyChange(() => SyncTypes);
            }
        }

        private int _SelectedType;

        public int SelectedType
        {
            get
            {
                return _SelectedType;
            }
            set
            {
                _SelectedType = value;

                NotifyOfPropertyChange(() => SelectedType);
            }
        }
    }
}
