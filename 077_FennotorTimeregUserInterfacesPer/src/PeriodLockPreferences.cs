using Fennotor.Common.Utils.WPF;
using Xceed.Wpf.DataGrid.Settings;

namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    /// <summary>
    /// Contains all UI preferences for the user
    /// </summary>
    public class PeriodLockPreferences
    {
        public bool GroupByVisible { get; set; }
        public bool FilterRowVisible { get; set; }

        public WindowPreferences WindowPreferences { get; set; }

        public SettingsRepository GridSettings { get; set; }
    }
}
