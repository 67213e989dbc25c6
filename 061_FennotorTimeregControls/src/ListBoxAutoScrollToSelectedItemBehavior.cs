/*
 * Attached boolean behavior that scrolls a ListBox to its selected item whenever the selection
 * changes. Turning it on registers a value-changed callback for SelectedItem through a property
 * descriptor, and turning it off removes that callback. Targets that are not a ListBox are
 * ignored.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Fennotor.Timereg.Controls
{
    public static class ListBoxAutoScrollToSelectedItemBehavior
    {
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled",
            typeof(bool),
            typeof(ListBoxAutoScrollToSelectedItemBehavior),
            new PropertyMetadata(false, IsEnabledPropertyChanged));

        public static void SetIsEnabled(UIElement element, bool value)
        {
            element.SetValue(IsEnabledProperty, value);
        }
        public static bool GetIsEnabled(UIElement element)
        {
            return (bool)element.GetValue(IsEnabledProperty);
        }

        private static void IsEnabledPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var listBox = d as ListBox;
            if (listBox == null) return;

            var descriptor = DependencyPropertyDescriptor.FromProperty(ListBox.SelectedItemProperty, typeof(ListBox));

            // Setting false on a list that never enabled the behavior just calls
            // RemoveValueChanged with nothing registered.
            if ((bool)e.NewValue)
            {
                descriptor.AddValueChanged(listBox, SelectedItem_Changed);
            }
            else
            {
                descriptor.RemoveValueChanged(listBox, SelectedItem_Changed);
            }
        }

        /// <summary>
        /// The sender is the ListBox the callback was registered for, and ScrollIntoView brings its
        /// newly selected item into view.
        /// </summary>
        private static void SelectedItem_Changed(object sender, EventArgs e)
        {
            (sender as ListBox).ScrollIntoView((sender as ListBox).SelectedItem);
        }

    }
}
