using Xceed.Wpf.DataGrid;
using Xceed.Wpf.DataGrid.Settings;

namespace Fennotor.Timereg.UI.Extensions
{
    public static class DataGridControlExtensions
    {
        /// <summary>
        /// The grid's settings (columns, sorting, grouping) in a new repository, ready to be stored.
        /// </summary>
        public static SettingsRepository GetUserSettings(this DataGridControl grid)
        {
            var settings = new SettingsRepository();
            grid.SaveUserSettings(settings, UserSettings.All);
            return settings;
        }
    }
}
