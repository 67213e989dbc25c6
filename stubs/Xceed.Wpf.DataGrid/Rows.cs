// Compile/run stand-in for Xceed DataGrid for WPF (Xceed Software's product), written for this project.
// These parts only exist so code and XAML can name them; they draw nothing of their own.
using System.Windows.Controls;

namespace Xceed.Wpf.DataGrid
{
    public class Row : Control
    {
    }

    public class ColumnManagerRow : Row
    {
    }

    public class FilterRow : Row
    {
    }

    public class GroupByControl : Control
    {
    }

    public class Cell : ContentControl
    {
    }
}

namespace Xceed.Wpf.DataGrid.Rows
{
    /// <summary>
    /// The row that shows one item. XAML finds it as xcdg:DataRow; it stands in its own CLR namespace
    /// so that code importing both System.Data and Xceed.Wpf.DataGrid (019's DataGridControlHelper)
    /// still means System.Data.DataRow by DataRow.
    /// </summary>
    public class DataRow : Xceed.Wpf.DataGrid.Row
    {
    }
}
