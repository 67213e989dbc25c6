/*
 * Contract for objects that raise an event carrying each new notification item.
 */
using System;

namespace Fennotor.Timereg.Controls
{
    public interface INotificationsSource
    {
        event EventHandler<NotificationEventArgs> NotificationReceived;
    }
}
