/*
 * Keyed by each info's Name, so adding a second info with the same name throws.
 */
using System.Collections.ObjectModel;

namespace Fennotor.Common.Utils.Xceed
{
    public class DataGridColumnInfoCollection : KeyedCollection<string, DataGridColumnInfo>
    {
        protected override string GetKeyForItem(DataGridColumnInfo item)
        {
            return item.Name;
        }
    }
}
