using System;
using System.Collections.Generic;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Data
{
    /// <summary>
    /// Sent with "PushedNotificationsReceived" once a push sync has stored its requests: the
    /// requests handled and how the push reached the app.
    /// </summary>
    public class PushNotificationHandledEventArgs : EventArgs
    {
        public PushNotificationHandledEventArgs(List<DevicePushRequestInfo> requests, PushNotificationState state)
        {
            Requests = requests;
            State = state;
        }

        public List<DevicePushRequestInfo> Requests { get; }

        public PushNotificationState State { get; }

        public bool PushNotificationWasClicked() => State == PushNotificationState.NotificationClicked;
    }

    /// <summary>
    /// Asks the main page ("SwitchToTab") to show one of its tabs.
    /// </summary>
    public class SwitchToTabEventArgs : EventArgs
    {
        public SwitchToTabEventArgs(Views.MainPage.TabType tab)
        {
            TabType = tab;
        }

        public Views.MainPage.TabType TabType { get; }
    }

    /// <summary>
    /// A vehicle that was completed or removed, with the ids of its documents read before they
    /// were removed.
    /// </summary>
    public class VehicleRemovedEventArgs : EventArgs
    {
        public long VehicleId { get; set; }

        public long[] DocumentIds { get; set; }
    }
}
