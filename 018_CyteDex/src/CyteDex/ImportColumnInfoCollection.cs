/*
 * Stores ImportColumnInfo items keyed by Name. Adding a second item with a Name already present
 * throws ArgumentException.
 */
using System.Collections.ObjectModel;

namespace CyteDex
{
    public class ImportColumnInfoCollection : KeyedCollection<string, ImportColumnInfo>
    {
        protected override string GetKeyForItem(ImportColumnInfo item)
        {
            return item.Name;
        }
    }
}
