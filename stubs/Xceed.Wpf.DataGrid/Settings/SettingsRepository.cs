// Compile/run stand-in for Xceed DataGrid for WPF (Xceed Software's product), written for this project.
// The repository keeps each column's layout so saved settings can be stored as XML and loaded back.
using System;
using System.Collections.Generic;

namespace Xceed.Wpf.DataGrid.Settings
{
    [Flags]
    public enum UserSettings
    {
        All = ~0,
    }

    public class SettingsRepository
    {
        public List<ColumnSettings> Columns { get; set; } = new List<ColumnSettings>();
    }

    public class ColumnSettings
    {
        public string FieldName { get; set; }

        public bool Visible { get; set; }

        public int VisiblePosition { get; set; }

        public double Width { get; set; }
    }
}
