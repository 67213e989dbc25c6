/*
 * Holds the sync settings list for the settings window, loaded through an entity context on the
 * connection's config database. Settings change either by saving tracked entities or by raw SQL on
 * the connection. Setup must run before SyncSettings, UniT or Save are used, and SQL changes
 * bypass the context, so callers reload with Setup afterwards.
 */
using System.ComponentModel;
using System.Linq;
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Sync.InteropConnections;
using Fennotor.Timereg.Data.UniT;
using Caliburn.Micro;
namespace Fennotor.Sync.GUI
{
    public partial class FennotorSyncSettingsViewModel : Screen
    {
        private BindingList<FennotorSyncSettingItem> _SyncSettings = null;

        public IUniClientConnection Connection { get; protected set; }
        public FennotorSyncSettingItem SelectedItem { get; set; }
        public UniTDbContext UniT { get; protected set; }

        public FennotorSyncSettingsViewModel(IUniClientConnection connection)
        {
            this.Connection = connection;
        }

        /// <summary>
        /// (Re)loads the settings in a new UniT context, so rows changed by raw SQL show their
        /// stored values.
        /// </summary>
        public void Setup()
        {
            this.UniT = new UniTDbContext(this.Connection.GetDbConnection(UniInstanceConnection.UniConfig));

            // Maps type IDs to names. A setting whose type is missing gets an empty TypeName, and
            // a null SyncTypeRef becomes type 0.
            var syncTypes = this.UniT.SyncTypes.ToDictionary(x => x.ID, x => x.Name);
            // ToList runs the query first, so the projection with the dictionary lookup runs in
            // memory. A null Enable counts as disabled.
            this.SyncSettings = new BindingList<FennotorSyncSettingItem>(this.UniT.SyncSettings.ToList().Select(x => new FennotorSyncSettingItem
            {
                Enabled = x.Enable.GetValueOrDefault() != 0,
                Type = x.SyncTypeRef.GetValueOrDefault(),
                TypeName = syncTypes.TryGetValue(x.SyncTypeRef.GetValueOrDefault(), out var name) ? name : "",
                InstanceName = x.InstanceName,
                ClientNo = x.ClientNo.GetValueOrDefault(),
                ConnectionInfo = x.ConnectionInfo,
                SyncSetting = x
            }).ToList());
        }

        public BindingList<FennotorSyncSettingItem> SyncSettings 
        { 
            get { return this._SyncSettings; }
            set 
            {
                this._SyncSettings = value;
                // Notifies bindings, so a list replaced by Setup shows up in the view.
                this.NotifyOfPropertyChange(() => this.SyncSettings);
            }
        }

        public void DeleteSetting(int syncSettingId)
        {
            // Deletes dependent rows first: register status, then register settings, then status,
            // then the setting itself, each matched through its reference to the setting ID.
            this.Connection.Execute("DELETE FROM t..SyncRegisterStatus WHERE SyncRegisterSettingsRef IN (SELECT t..SyncRegisterSettings.ID FROM t..SyncRegisterSettings WHERE SyncSettingsRef = @1)", syncSettingId);
            this.Connection.Execute("DELETE FROM t..SyncRegisterSettings WHERE SyncSettingsRef = @1", syncSettingId);
            this.Connection.Execute("DELETE FROM t..SyncStatus WHERE SyncSettingsRef = @1", syncSettingId);
            this.Connection.Execute("DELETE FROM t..SyncSettings WHERE ID = @1", syncSettingId);
        }

        public void ReactivateSetting(int syncSettingId)
        {
            // Moves the setting to this connection. InstanceName becomes the connection's data
            // source and ClientNo the current client, with LastEdit stamped by the server clock.
            this.Connection.Execute("update t..SyncSettings set InstanceName=@2,LastEdit=GETDATE(),ClientNo=@3 WHERE ID = @1", syncSettingId, this.Connection.Connection.DataSource, this.Connection.ClientNo);
        }

        public void Save()
        {
            this.UniT.SaveChanges();
        }
    }
}
