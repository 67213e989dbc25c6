// Compile/run stand-in for Telerik UI for WPF (Progress Telerik's product), written for this project.
// The grid keeps its columns and settings; it draws no rows.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewDataControl : DataControl
    {
        public bool AutoGenerateColumns { get; set; } = true;

        public ObservableCollection<GridViewColumn> Columns { get; } = new ObservableCollection<GridViewColumn>();
    }
}

namespace Telerik.Windows.Controls
{
    public class RadGridView : GridViewDataControl
    {
        public bool ShowGroupPanel { get; set; } = true;
    }

    public abstract class GridViewColumn : DependencyObject
    {
        public object Header { get; set; }
    }

    /// <summary>A column that shows one property of each item, named by its binding.</summary>
    public abstract class GridViewBoundColumnBase : GridViewColumn
    {
        public Binding DataMemberBinding { get; set; }
    }

    public class GridViewDataColumn : GridViewBoundColumnBase
    {
    }

    public class GridViewCheckBoxColumn : GridViewBoundColumnBase
    {
    }
}
