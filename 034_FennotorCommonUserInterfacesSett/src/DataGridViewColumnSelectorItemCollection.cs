using System;
using System.Linq;
using System.Windows.Forms;

namespace Fennotor.Common.UserInterfaces.Settings
{
    /// <summary>
    /// SelectorItemCollection subclass for Visible/Display order properties of a DataGridView
    /// </summary>
    public class DataGridViewColumnSelectorItemCollection : SelectorItemCollection
    {
        /// <summary>
        /// Apply settings to a data grid view (columns not existing are ignored)
        /// </summary>
        /// <param name="datagridview"></param>
        public void Apply(DataGridView datagridview)
        {
            // Display indexes count only columns that exist in the grid, so skipped names leave no
            // gaps: items A,X,B with no column X give A=0, B=1.
            int displayindex = 0;
            DataGridViewColumn col;
            foreach (SelectorItem item in this)
            {
                if (datagridview.Columns.Contains(item.Name))
                {
                    col = datagridview.Columns[item.Name];
                    col.Visible = item.Selected;
                    // Setting DisplayIndex in collection order makes each matching column take the
                    // next position from the left.
                    col.DisplayIndex = displayindex++;
                }
            }
        }
    }


}
