/*
 * Opens the sync settings window for one connection. Setup builds a view model on the connection,
 * loads it and wraps it in a window, which Show then displays without blocking.
 */
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Sync.GUI
{
    public class FennotorSyncSettings
    {
        public IUniClientConnection Connection { get; protected set; }
        public FennotorSyncSettingsViewModel ViewModel { get; protected set; }
        public FennotorSyncSettingsWindow Window { get; protected set; }

        public FennotorSyncSettings(IUniClientConnection connection)
        {
            this.Connection = connection;
        }

        public bool Setup()
        {
            this.ViewModel = new FennotorSyncSettingsViewModel(this.Connection);
            this.ViewModel.Setup();
            this.Window = new FennotorSyncSettingsWindow(this.ViewModel);
            return true;
        }

        /// <summary>
        /// Each call runs Setup again, so each Show opens a new window with freshly loaded
        /// settings.
        /// </summary>
        public bool Show()
        {
            if (!this.Setup())
                return false;

            this.Window.Show();
            return true;
        }
    }
}
