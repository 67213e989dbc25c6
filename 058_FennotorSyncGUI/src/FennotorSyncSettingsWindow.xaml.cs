/*
 * Binds the sync settings window to its view model through Caliburn.Micro and handles its menu
 * actions. Edits and new settings go through a modal edit dialog, are written to the view model's
 * tracked entities and are then saved. Deletions and reactivations run SQL and then reload the
 * list with Setup.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Caliburn.Micro.Telerik;
using Fennotor.Timereg.Data.UniT;
using Fennotor.Interop.UniV3.UserConnections;
using Telerik.Windows.Controls;
using System.Data.Entity;

namespace Fennotor.Sync.GUI
{
    /// <summary>
    /// Interaction logic for FennotorSyncSettingsWindow.xaml
    /// </summary>
    public partial class FennotorSyncSettingsWindow : Window
    {
        public FennotorSyncSettingsViewModel ViewModel { get; protected set; }

        public FennotorSyncSettingsWindow(FennotorSyncSettingsViewModel viewModel)
        {
            InitializeComponent();
            this.ViewModel = viewModel;
            // Conventions are installed before binding, so Telerik DataControl elements get an
            // ItemsSource convention when Bind matches them to view model properties.
            TelerikConventions.Install();
            ViewModelBinder.Bind(this.ViewModel, this, null);
        }

        private void SyncSettings_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // SelectedItem becomes null when the change adds no item or the added item is not a
            // FennotorSyncSettingItem, and the menu handlers then do nothing.
            this.ViewModel.SelectedItem = e.AddedItems.FirstOrDefault() as FennotorSyncSettingItem;
        }

        private void miEditSetting_Click(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel.SelectedItem == null)
                return;
            
            var vm = new FennotorSyncEditSettingViewModel(this.ViewModel.Connection, this.ViewModel.SelectedItem);
            vm.SelectedType = this.ViewModel.SelectedItem.Type;
            vm.Setup();
            var w = new FennotorSyncEditSettingWindow(vm) { Owner = this };
            // On OK, the item's Enabled and ConnectionInfo are copied to its entity, with Enabled
            // stored as 1 or 0, and saved in the current context. The list is not reloaded.
            if (w.ShowDialog() == true)
            {
                var item = this.ViewModel.SelectedItem;
                var syncSetting = item.SyncSetting;
                syncSetting.Enable = (short)(item.Enabled ? 1 : 0);
                syncSetting.ConnectionInfo = item.ConnectionInfo;

                this.ViewModel.Save();
            }
        }

        private void NewSetting_Click(object sender, RoutedEventArgs e)
        {
            // Passes no item; the result is read back from vm.SettingItem.
            var vm = new FennotorSyncEditSettingViewModel(this.ViewModel.Connection, null);
            vm.Setup();
            var w = new FennotorSyncEditSettingWindow(vm) { Owner = this };
            if (w.ShowDialog() == true)
            {
                var item = vm.SettingItem;
                var syncSetting = item.SyncSetting;
                // With no entity yet, one is created and added to the current context. It is bound
                // to the chosen type and to this connection's data source and client, and stamped
                // with RegDate.
                if (syncSetting == null)
                {
                    syncSetting = this.ViewModel.UniT.SyncSettings.Create();
                    this.ViewModel.UniT.SyncSettings.Add(syncSetting);
                    syncSetting.SyncTypeRef = vm.SelectedType;
                    syncSetting.InstanceName = this.ViewModel.Connection.DataSource;
                    syncSetting.ClientNo = this.ViewModel.Connection.ClientNo;
                    syncSetting.RegDate = DateTime.Now;
                }
                syncSetting.Enable = (short)(item.Enabled ? 1 : 0);
                syncSetting.ConnectionInfo = item.ConnectionInfo;
                syncSetting.LastEdit = DateTime.Now;

                this.ViewModel.Save();
                // Save must run before Setup, since Setup replaces the context that tracks the new
                // entity. The reload then shows the stored row.
                this.ViewModel.Setup();
            }
        }

        private void miDeleteSetting_Click(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel.SelectedItem == null)
                return;

            // The default button is No, so pressing Enter does not delete.
            if (MessageBox.Show("Er du sikker på at du vil slette denne synkroniseringsinnstillingen?", "Slette innstilling", MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                this.ViewModel.DeleteSetting(this.ViewModel.SelectedItem.SyncSetting.ID);
                // The deletes run as SQL outside the context, so the list is reloaded to drop the
                // row.
                this.ViewModel.Setup();
            }
        }

        private void miReactivateSetting_Click(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel.SelectedItem == null)
                return;

            this.ViewModel.ReactivateSetting(this.ViewModel.SelectedItem.SyncSetting.ID);
            this.ViewModel.Setup();
        }
    }
}
