/*
 * Hosts the settings editor UI and binds it to the view model it is given.
 */
using System.Windows;
using System.Windows.Controls;
using Fennotor.Sync.GUI;

namespace Fennotor.Sync.Custom.Settings
{
    public partial class CustomSyncSettingsView : UserControl
    {
        private CustomSyncSettingsViewModel viewModel;

        public CustomSyncSettingsView(CustomSyncSettingsViewModel viewModel)
        {
            this.viewModel = viewModel;

            InitializeComponent();

            // This is set after InitializeComponent, so bindings resolve against the shared
            // instance.
            DataContext = this.viewModel;
        }
    }
}
