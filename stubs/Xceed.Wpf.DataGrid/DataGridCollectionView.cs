// Compile/run stand-in for Xceed DataGrid for WPF (Xceed Software's product), written for this project.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Data;

namespace Xceed.Wpf.DataGrid
{
    /// <summary>A list view over the source the grid shows.</summary>
    public class DataGridCollectionView : ListCollectionView
    {
        public DataGridCollectionView(IEnumerable collection)
            : base(collection as IList ?? ToList(collection))
        {
        }

        private static IList ToList(IEnumerable collection)
        {
            var list = new ArrayList();
            foreach (var item in collection)
                list.Add(item);
            return list;
        }
    }

    /// <summary>A CollectionViewSource that also keeps the item properties the project adds.</summary>
    public class DataGridCollectionViewSource : CollectionViewSource
    {
        public ObservableCollection<DataGridItemProperty> ItemProperties { get; } = new ObservableCollection<DataGridItemProperty>();
    }

    /// <summary>A named property of the items, shown through a converter.</summary>
    public class DataGridItemProperty
    {
        public string Name { get; set; }

        public IValueConverter Converter { get; set; }
    }
}
