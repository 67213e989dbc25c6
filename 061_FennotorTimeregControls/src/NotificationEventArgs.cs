/*
 * Event data carrying one notification payload as an untyped object for display.
 */
using System;
using System.Windows;

namespace Fennotor.Timereg.Controls
{
    public class NotificationEventArgs : EventArgs
    {
        public NotificationEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }
}
