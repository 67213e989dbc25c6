// Compile/run stand-in for Xceed DataGrid for WPF (Xceed Software's product), written for this project.
using System.Collections.ObjectModel;
using System.Windows;

namespace Xceed.Wpf.DataGrid.Views
{
    /// <summary>How a grid would be laid out; here it only keeps its header templates.</summary>
    public abstract class ViewBase : DependencyObject
    {
        public bool UseDefaultHeadersFooters { get; set; } = true;

        public ObservableCollection<DataTemplate> FixedHeaders { get; } = new ObservableCollection<DataTemplate>();
    }

    public class TableView : ViewBase
    {
    }
}
