/*
 * Commits the current edit of a grid and reports success as a bool. A DataGridException shows a
 * warning box and returns false, while an InvalidOperationException returns false without a
 * message.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Xceed.Wpf.DataGrid;

namespace Fennotor.Timereg.GridUtils
{
    public static class GridUtil
    {
        public static bool EnsureEndEdit(DataGridControl dataGrid)
        {
            try
            {
                dataGrid.EndEdit();
            }
            catch (DataGridException)
            {
                MessageBox.Show("Ugyldig verdi i grid.", "Ugyldig verdi i grid", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            return true;
        }

        public static bool EnsureEndEdit()
        {
            var elem = Keyboard.FocusedElement as DependencyObject;
            // Walks up the visual tree from the focused element. The exact-type check means
            // subclasses of DataGridControl are passed over.
            while (elem != null && elem.GetType() != typeof(DataGridControl))
            {
                elem = VisualTreeHelper.GetParent(elem);
            }

            // If no grid holds focus there is nothing to commit, so the call counts as success.
            if (elem == null)
                return true;
            return EnsureEndEdit(elem as DataGridControl);
        }
    }
}
