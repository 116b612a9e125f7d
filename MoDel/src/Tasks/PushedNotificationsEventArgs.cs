using System;
using MoDel.Data;

namespace MoDel.Tasks
{
    /// <summary>
    /// What a push sync asks for: the request names to fetch (null for every kind), how the push
    /// reached the app, and the job it is about, if any. ProcessNotificationDataTask fetches and
    /// handles the requests from it.
    /// </summary>
    public class PushedNotificationsEventArgs : EventArgs
    {
        public PushedNotificationsEventArgs(string[] requestNames, PushNotificationState state, Guid? jobGuid)
        {
            RequestNames = requestNames;
            State = state;
            JobGuid = jobGuid;
        }

        public string[] RequestNames { get; }

        public PushNotificationState State { get; }

        public Guid? JobGuid { get; }

        public bool NotificationReceivedWhileAppRunning() => State == PushNotificationState.ForegroundNotificationReceived;

        public bool PushNotificationWasClicked() => State == PushNotificationState.NotificationClicked;
    }
}
