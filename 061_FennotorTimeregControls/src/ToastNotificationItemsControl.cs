using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Fennotor.Timereg.Controls
{
    /// <summary>
    /// Lists the visible toasts of a ToastNotificationControl and reports which one the user
    /// clicked.
    /// </summary>
    public class ToastNotificationItemsControl : ItemsControl
    {
        public event EventHandler<ItemClickedEventArgs> ItemClicked;

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            var container = ContainerFromElement((DependencyObject) e.OriginalSource);
            if (container != null)
            {
                ItemClicked?.Invoke(this, new ItemClickedEventArgs(ItemContainerGenerator.ItemFromContainer(container)));
            }
            base.OnMouseLeftButtonUp(e);
        }

        public class ItemClickedEventArgs : EventArgs
        {
            public ItemClickedEventArgs(object item)
            {
                Item = item;
            }

            public object Item { get; }
        }
    }
}
