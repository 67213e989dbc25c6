/*
 * Holds display preferences: whether the group-by area and the filter row are visible, plus window
 * preferences and the grid's settings repository.
 */
using Fennotor.Common.Utils.WPF;
using Xceed.Wpf.DataGrid.Settings;


namespace EvmeRio.GUI
{
    public class TransImportPreferences
    {
        public bool GroupByVisible { get; set; }
        public bool FilterRowVisible { get; set; }
        public WindowPreferences WindowPreferences { get; set; }
        public SettingsRepository GridSettings { get; set; }
    }

}
