/*
 * Runs a two-step wizard: the type tab picks a sync type, and the connection tab hosts that type's
 * own settings control. Next on the type tab builds the settings object for the selected type.
 * Next on the connection tab copies that object's ConnectionInfo back to the view model and closes
 * with a true dialog result. When a type is already selected at load, the type step is skipped.
 */
namespace Fennotor.Sync.GUI
{
    using System;
    using System.Linq;
    using System.Windows;

    using Caliburn.Micro;

    using Fennotor.Sync.InteropConnections;
    using Fennotor.Timereg.Data.UniT;

    /// <summary>
    /// Interaction logic for FennotorSyncEditSettingWindow.xaml
    /// </summary>
    public partial class FennotorSyncEditSettingWindow : Window
    {
        public FennotorSyncEditSettingViewModel ViewModel { get; protected set; }

        IFennotorSyncConnectionSettings ConnectionSettings;

        public FennotorSyncEditSettingWindow(FennotorSyncEditSettingViewModel viewModel)
        {
            InitializeComponent();

            ViewModel = viewModel;

            // Caliburn.Micro ties the view model's properties and actions to this window's
            // controls by name.
            ViewModelBinder.Bind(ViewModel, this, null);
        }

        /// <summary>
        /// The settings class named by the type's assembly-qualified name is created by reflection.
        /// It needs a parameterless constructor and must implement IFennotorSyncConnectionSettings.
        /// </summary>
        void SetType(int type)
        {
            var context = new UniTDbContext(ViewModel.Connection.GetDbConnection(UniInstanceConnection.UniConfig));

            var syncType = context.SyncTypes.Where(x => x.ID == type).FirstOrDefault();

            var connectionSettingsType = Type.GetType(syncType.ConnectionSettingsAQN);

            var connectionSettings = Activator.CreateInstance(connectionSettingsType) as IFennotorSyncConnectionSettings;

            // The stored ConnectionInfo is handed to the new settings object so its control starts
            // from the current value.
            connectionSettings.ConnectionInfo = ViewModel.ConnectionInfo;

            // Kept for Next_Click, which reads the edited ConnectionInfo back from this same
            // instance.
            ConnectionSettings = connectionSettings;

            ConnectionScrollViewer.Content = connectionSettings.Control;

            tabConnection.IsSelected = true;
        }

        private void Next_Click(object sender, RoutedEventArgs e)
        {
            if (tabType.IsSelected)
            {
                // Type IDs below 1, such as the default 0, count as no choice, so Next does
                // nothing.
                if (ViewModel.SelectedType < 1)
                    return;

                SetType(ViewModel.SelectedType);
            }
            else if (tabConnection.IsSelected)
            {
                // Writing through the view model updates the setting item passed in by the caller.
                ViewModel.ConnectionInfo = ConnectionSettings.ConnectionInfo;

                DialogResult = true;
                Close();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (ViewModel.SelectedType >= 1)
                SetType(ViewModel.SelectedType);
        }
    }
}
