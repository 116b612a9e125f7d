// Stand-in for Plugin.LocalNotification, written for this machine (the package is not served
// here). There is no status bar: NotificationCenter.Current keeps each notification the app
// shows until the app cancels it (or, when AutoCancel is set, until it is tapped), lists them for
// the host in Notifications, and Tap(id) is what the host calls when the user taps one: it raises
// NotificationTapped with the notification's ReturningData.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Plugin.LocalNotification
{
    public delegate void NotificationTappedEventHandler(NotificationTappedEventArgs e);

    public class NotificationTappedEventArgs : EventArgs
    {
        public NotificationTappedEventArgs(string data)
        {
            Data = data;
        }

        /// <summary>The ReturningData of the tapped notification.</summary>
        public string Data { get; }
    }

    public class AndroidOptions
    {
        public string ChannelId { get; set; }

        /// <summary>When true, tapping the notification removes it.</summary>
        public bool AutoCancel { get; set; }

        public string IconName { get; set; }

        /// <summary>When true, the notification is ongoing (the user cannot swipe it away).</summary>
        public bool Ongoing { get; set; }
    }

    public class NotificationRequest
    {
        public int NotificationId { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        /// <summary>Handed back in NotificationTappedEventArgs.Data when the notification is tapped.</summary>
        public string ReturningData { get; set; }

        public AndroidOptions Android { get; } = new AndroidOptions();
    }

    /// <summary>A notification on show: what the app asked for and when.</summary>
    public class Notification
    {
        internal Notification(NotificationRequest request)
        {
            NotificationId = request.NotificationId;
            Title = request.Title;
            Description = request.Description;
            ReturningData = request.ReturningData;
            AutoCancel = request.Android.AutoCancel;
            Ongoing = request.Android.Ongoing;
            ChannelId = request.Android.ChannelId;
            ShownAt = DateTimeOffset.Now;
        }

        public int NotificationId { get; }
        public string Title { get; }
        public string Description { get; }
        public string ReturningData { get; }
        public bool AutoCancel { get; }
        public bool Ongoing { get; }
        public string ChannelId { get; }
        public DateTimeOffset ShownAt { get; }
    }

    public static class NotificationCenter
    {
        public static NotificationService Current { get; } = new NotificationService();
    }

    public class NotificationService
    {
        private readonly object _sync = new object();
        private readonly List<Notification> _shown = new List<Notification>();

        public event NotificationTappedEventHandler NotificationTapped;

        /// <summary>Host hook: the notifications on show, oldest first.</summary>
        public IReadOnlyList<Notification> Notifications
        {
            get { lock (_sync) return _shown.ToArray(); }
        }

        /// <summary>Shows the notification; one with the same id is replaced.</summary>
        public void Show(NotificationRequest request)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));
            var notification = new Notification(request);
            lock (_sync)
            {
                _shown.RemoveAll(n => n.NotificationId == notification.NotificationId);
                _shown.Add(notification);
            }
        }

        public void Cancel(params int[] notificationIds)
        {
            if (notificationIds == null)
                return;
            lock (_sync)
                _shown.RemoveAll(n => notificationIds.Contains(n.NotificationId));
        }

        /// <summary>
        /// Host hook: the user taps the notification with this id. Raises NotificationTapped with its
        /// ReturningData (and removes it if AutoCancel). False when no such notification is shown.
        /// </summary>
        public bool Tap(int notificationId)
        {
            Notification tapped;
            lock (_sync)
            {
                tapped = _shown.FirstOrDefault(n => n.NotificationId == notificationId);
                if (tapped == null)
                    return false;
                if (tapped.AutoCancel)
                    _shown.Remove(tapped);
            }
            NotificationTapped?.Invoke(new NotificationTappedEventArgs(tapped.ReturningData));
            return true;
        }
    }
}
