/*
 * Templated control that shows notifications as toasts. It subscribes to whichever
 * NotificationsSource is set and adds each received item to a collection bound into the template's
 * items control. An item is removed after Duration or when it is clicked. Items are added on the
 * dispatcher thread, each with its own one-shot timer, so several toasts can show at once and each
 * expires on its own.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Fennotor.Timereg.Controls
{
    [TemplatePart(Name = "PART_ItemsControl", Type = typeof(ToastNotificationItemsControl))]
    public class ToastNotificationControl : Control
    {
        /// <summary>
        /// Serves as the template's ItemsSource; only code running on the dispatcher changes it.
        /// </summary>
        private readonly ObservableCollection<object> visibleItems = new ObservableCollection<object>();
        private INotificationsSource subscribedSource;
        public static readonly DependencyProperty NotificationsSourceProperty =
            DependencyProperty.Register("NotificationsSource", typeof(INotificationsSource), typeof(ToastNotificationControl),
                new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty DurationProperty =
            DependencyProperty.Register("Duration", typeof(TimeSpan), typeof(ToastNotificationControl),
                new FrameworkPropertyMetadata(TimeSpan.FromSeconds(2)));

        static ToastNotificationControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToastNotificationControl), new FrameworkPropertyMetadata(typeof(ToastNotificationControl)));
        }

        public ToastNotificationControl()
        {
            // A descriptor callback is used instead of a property-changed callback in the
            // metadata; it runs after each change of NotificationsSource, including a change to
            // null.
            System.ComponentModel.DependencyPropertyDescriptor.FromProperty(NotificationsSourceProperty, typeof(ToastNotificationControl))
                .AddValueChanged(this, NotificationsSource_Changed);
        }

        public INotificationsSource NotificationsSource
        {
            get { return (INotificationsSource) GetValue(NotificationsSourceProperty); }
            set { SetValue(NotificationsSourceProperty, value); }
        }

        public TimeSpan Duration
        {
            get { return (TimeSpan) GetValue(DurationProperty); }
            set { SetValue(DurationProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            // If the template lacks this part, nothing is displayed, but items are still added and
            // timed out.
            var itemsControl = GetTemplateChild("PART_ItemsControl") as ToastNotificationItemsControl;
            if (itemsControl != null)
            {
                itemsControl.SetValue(ItemsControl.ItemsSourceProperty, visibleItems);
                itemsControl.ItemClicked += toastNotificationItemsControl_ItemClicked;
            }
            base.OnApplyTemplate();
        }

        private void NotificationsSource_Changed(object sender, EventArgs eventArgs)
        {
            if (subscribedSource != null)
                subscribedSource.NotificationReceived -= NotificationsSource_NotificationReceived;
            subscribedSource = NotificationsSource;
            if (subscribedSource == null) return;
            subscribedSource.NotificationReceived += NotificationsSource_NotificationReceived;
        }

        private void NotificationsSource_NotificationReceived(object sender, NotificationEventArgs e)
        {
            // The event may be raised off the UI thread, so the collection change is queued onto
            // the dispatcher at Background priority.
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                visibleItems.Add(e.Item);
                // Duration is read as each toast is shown, so changing it affects only later
                // toasts.
                var timer = new System.Windows.Threading.DispatcherTimer { Interval = Duration };
                timer.Tick += (sender2, e2) =>
                {
                    (sender2 as DispatcherTimer).Stop();
                    // Remove drops only the first equal item. If the item was already clicked
                    // away, this does nothing, and a payload added twice loses one copy per timer.
                    visibleItems.Remove(e.Item);
                };
                timer.Start();
            }));
        }

        private void toastNotificationItemsControl_ItemClicked(object sender, ToastNotificationItemsControl.ItemClickedEventArgs e)
        {
            visibleItems.Remove(e.Item);
        }
    }
}
