/*
 * Adds an attached property that, once true on a DataGridControl, makes Enter commit the edit and
 * move the current cell one column right. On the last column, it wraps to the first column of the
 * next row. Delete sets the selected index to the item view's current position. Setting the
 * property false detaches the key handler.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Xceed.Wpf.DataGrid;

namespace Fennotor.Common.Utils.Xceed
{
    public static class DataGridControlBehavior
    {
        public static readonly DependencyProperty MoveToNextColumnOnEnterProperty =
            DependencyProperty.RegisterAttached("MoveToNextColumnOnEnter", typeof(bool), typeof(DataGridControlBehavior),
            new UIPropertyMetadata(false, OnMoveToNextColumnOnEnterChanged));

        public static bool GetMoveToNextColumnOnEnter(DataGridControl dgc)
        {
            return (bool)dgc.GetValue(MoveToNextColumnOnEnterProperty);
        }

        public static void SetMoveToNextColumnOnEnter(DataGridControl dgc, bool value)
        {
            dgc.SetValue(MoveToNextColumnOnEnterProperty, value);
        }

        static void OnMoveToNextColumnOnEnterChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            DataGridControl dgc = depObj as DataGridControl;
            if (dgc == null)
                return;

            // The callback runs only when the value changes, so the handler is attached once per
            // switch to true and removed on the switch back.
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                dgc.PreviewKeyDown += new KeyEventHandler(dgc_PreviewKeyDown);
            }
            else
            {
                // A new delegate removes the old one because delegates to the same static method
                // compare equal.
                dgc.PreviewKeyDown -= new KeyEventHandler(dgc_PreviewKeyDown);
            }
        }

        static void dgc_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            DataGridControl dgc = sender as DataGridControl;

            // capture the Enter Key Press and move to the next column
            if (e.Key == Key.Enter) 
            {
                try
                {
                    // If committing throws a DataGridException, the current cell does not move.
                    dgc.EndEdit();
                }
                catch (DataGridException) { return; }
                // Move to next column
                var nextcol = dgc.CurrentColumn.Index + 1;
                // Example: on column index 2 of 4, nextcol is 3, so the cell moves right in the
                // same row; on index 3 the else branch moves down a row instead.
                if(nextcol < dgc.Columns.Count)
                {
                    var row = dgc.SelectedIndex;
                    // With no selected row, the last item is used; an empty grid has none, so
                    // nothing moves.
                    if(row < 0)
                        row = dgc.Items.Count - 1;
                    if(row < 0)
                        return;
                    dgc.SelectedIndex = row;
                    dgc.CurrentItem = dgc.Items[row];
                    dgc.CurrentColumn = dgc.Columns[nextcol];     
                }
                else // Move to next row
                {
                    var row = dgc.SelectedIndex + 1;
                    // With no selection, SelectedIndex -1 gives row 0, so the first item is
                    // chosen; on the last item nothing moves.
                    if (row < dgc.Items.Count)
                    {
                        dgc.SelectedIndex = row;
                        dgc.CurrentItem = dgc.Items[row];
                        dgc.CurrentColumn = dgc.Columns[0];                        
                    }
                }
            }
            else if (e.Key == Key.Delete)
            {
                dgc.SelectedIndex = dgc.Items.CurrentPosition;
            }
        }
    }
}
