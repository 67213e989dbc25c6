/*
 * Exposes the register editor as a WPF control and converts its state to and from an XML string.
 * The constructor wires one view model to one view, and ConnectionInfo reads and writes that
 * shared view model.
 */
using System.Windows.Controls;
using Fennotor.Common.Utils;
using Fennotor.Sync.GUI;

namespace Fennotor.Sync.Custom.Settings
{
    public class CustomConnectionSettings : IFennotorSyncConnectionSettings
    {
        private CustomSyncSettingsViewModel viewModel;
        private UserControl control;

        public UserControl Control
        {
            get { return control; }
            private set { control = value; }
        }

        /// <summary>
        /// A serialized string representing CustomSyncSettings
        /// </summary>
        public string ConnectionInfo
        {
            get
            {
                // Save must run first so the edited register flags are copied into Settings;
                // otherwise the XML would hold the registers as last loaded.
                viewModel.Save();
                return viewModel.Settings.ToXmlString();
            }
            set
            {
                if (value == null)
                {
                    // The view model's lazy getter then supplies a fresh default settings object,
                    // so a null string resets the editor.
                    viewModel.Settings = null;
                    return;
                }

                viewModel.Settings = value.FromXmlString<CustomSyncSettings>();
                viewModel.Load();
            }
        }

        public CustomConnectionSettings()
        {
            viewModel = new CustomSyncSettingsViewModel();
            control = new CustomSyncSettingsView(viewModel);
        }
    }
}
