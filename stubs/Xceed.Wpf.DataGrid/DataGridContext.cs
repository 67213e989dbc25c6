// Compile/run stand-in for Xceed DataGrid for WPF (Xceed Software's product), written for this project.
using System.Collections.Generic;
using System.Windows.Data;

namespace Xceed.Wpf.DataGrid
{
    /// <summary>A grid's items and which of their groups are collapsed.</summary>
    public class DataGridContext
    {
        private readonly DataGridControl grid;
        private readonly HashSet<CollectionViewGroup> collapsedGroups = new HashSet<CollectionViewGroup>();

        internal DataGridContext(DataGridControl grid)
        {
            this.grid = grid;
        }

        public CollectionView Items => grid.Items;

        /// <summary>The innermost group holding the item, or null when the items are not grouped.</summary>
        public CollectionViewGroup GetParentGroupFromItem(object item)
        {
            return grid.Items.Groups == null ? null : FindGroup(grid.Items.Groups, item);
        }

        public void CollapseGroup(CollectionViewGroup group)
        {
            if (group != null)
                collapsedGroups.Add(group);
        }

        public void ExpandGroup(CollectionViewGroup group)
        {
            if (group != null)
                collapsedGroups.Remove(group);
        }

        private static CollectionViewGroup FindGroup(IEnumerable<object> groups, object item)
        {
            foreach (var entry in groups)
            {
                if (!(entry is CollectionViewGroup group))
                    continue;
                if (group.IsBottomLevel)
                {
                    if (group.Items.Contains(item))
                        return group;
                }
                else
                {
                    var inner = FindGroup(group.Items, item);
                    if (inner != null)
                        return inner;
                }
            }
            return null;
        }
    }
}
