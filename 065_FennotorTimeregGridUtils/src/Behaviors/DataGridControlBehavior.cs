/*
 * Commits a pending edit in an Xceed DataGridControl when keyboard focus leaves it, switched on
 * per grid through an attached bool property. The setter wires a PreviewLostKeyboardFocus handler
 * that calls GridUtil.EnsureEndEdit when focus moves outside the grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Xceed.Wpf.DataGrid;

namespace Fennotor.Timereg.GridUtils.Behaviors
{
    public static class DataGridControlBehavior
    {
        public static readonly DependencyProperty EndEditOnFocusLostProperty = DependencyProperty.RegisterAttached(
            "EndEditOnFocusLost", typeof(bool), typeof(DataGridControl), new PropertyMetadata(false));

        public static bool GetEndEditOnFocusLost(DataGridControl element)
        {
            return (bool)element.GetValue(EndEditOnFocusLostProperty);
        }

        public static void SetEndEditOnFocusLost(DataGridControl element, bool value)
        {
            // The handler is attached or detached only when the value actually changes, so setting
            // true twice does not subscribe twice.
            var prevValue = GetEndEditOnFocusLost(element);
            if (value && !prevValue)
            {
                element.PreviewLostKeyboardFocus += DataGridControl_PreviewLostKeyboardFocus;
            }
            else if (!value && prevValue)
            {
                element.PreviewLostKeyboardFocus -= DataGridControl_PreviewLostKeyboardFocus;
            }
            element.SetValue(EndEditOnFocusLostProperty, value);
        }

        private static void DataGridControl_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var dataGrid = sender as DataGridControl;

            // Only ends edit if focus is lost from DataGridControl. Does not
            // check if focus is lost from classes that hold refererences to DataGridControl.
            var newFocus = e.NewFocus as Visual;
            // If focus moves to the grid itself or to any visual inside it, such as a cell editor,
            // the edit stays open. A null or non-visual target ends the edit.
            if (newFocus != null && (newFocus == dataGrid || dataGrid.IsAncestorOf(newFocus)))
                return;

            GridUtil.EnsureEndEdit(dataGrid);
        }
    }
}
