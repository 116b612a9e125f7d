// Headless stand-in for the phone (MainActivity's part) on this machine: what 004's FCMMessagingService
// does with a new token and a push message. A new token is stored in the "FCMRegistrationToken" preference
// and broadcast as "FCMTokenChanged" when it differs from the stored one. A message's data goes to the app
// as "FCMNotificationHandled" while the app is in the foreground; otherwise it becomes a system
// notification (request_diagnostics always id 1, others 2, 3, …; shown only when NotificationHelper says
// so, with or without sound), which the host lists until the user taps it.
using System.Collections.Generic;
using System.Linq;
using MoDel.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MoDel.Headless.Services
{
    /// <summary>A system notification made from a push message while the app was in the background.</summary>
    public sealed class PushNotification
    {
        public int Id { get; internal set; }
        public string RequestName { get; internal set; }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public bool Sound { get; internal set; }
        public IReadOnlyDictionary<string, string> Data { get; internal set; }
    }

    public sealed class FcmMessagingService
    {
        readonly object _gate = new object();
        readonly List<PushNotification> _shown = new List<PushNotification>();
        // Diagnostics use id 1, so the others start at 2 and each takes a new id.
        int _notificationId = 2;

        /// <summary>The system notifications on show, oldest first.</summary>
        public IReadOnlyList<PushNotification> Notifications
        {
            get { lock (_gate) return _shown.ToArray(); }
        }

        /// <summary>OnNewToken (and MainActivity.OnComplete): store and broadcast a token that changed. True when it did.</summary>
        public static bool OnNewToken(string token)
        {
            if (Preferences.Get("FCMRegistrationToken", "") == token)
                return false;
            Preferences.Set("FCMRegistrationToken", token);
            MessagingCenter.Send(new BroadcastSource(), "FCMTokenChanged", token);
            return true;
        }

        /// <summary>OnMessageReceived: to the app in the foreground, else a system notification (returned, or null).</summary>
        public PushNotification OnMessageReceived(IDictionary<string, string> data, bool isInForeground)
        {
            if (isInForeground)
            {
                MessagingCenter.Send(new BroadcastSource(), "FCMNotificationHandled", new Dictionary<string, string>(data));
                return null;
            }
            return CreateAndShowNotification(data);
        }

        PushNotification CreateAndShowNotification(IDictionary<string, string> data)
        {
            // A message without request_name counts as a diagnostics request.
            var name = ValueOrDefault(data, "request_name", "request_diagnostics");
            int id;
            lock (_gate)
                // The id is taken before the show check, so a notification not shown still uses one up.
                id = name == "request_diagnostics" ? 1 : _notificationId++;

            if (!NotificationHelper.IsNotificationShown(name))
                return null;

            var notification = new PushNotification
            {
                Id = id,
                RequestName = name,
                Title = Translate(ValueOrDefault(data, "title", "")),
                Text = Translate(ValueOrDefault(data, "body", null)),
                Sound = NotificationHelper.IsNotificationWithSound(name),
                Data = new Dictionary<string, string>(data)
            };
            lock (_gate)
            {
                // The notification manager replaces one with the same id.
                _shown.RemoveAll(n => n.Id == id);
                _shown.Add(notification);
            }
            return notification;
        }

        /// <summary>The user taps it: it goes away (auto-cancel). False when no such notification is shown.</summary>
        public bool Tap(int id)
        {
            lock (_gate)
                return _shown.RemoveAll(n => n.Id == id) > 0;
        }

        public bool IsShown(int id)
        {
            lock (_gate)
                return _shown.Any(n => n.Id == id);
        }

        /// <summary>A key with no translation is shown as it is; null stays null.</summary>
        static string Translate(string key) => (key != null ? App.Translate(key) : null) ?? key;

        static string ValueOrDefault(IDictionary<string, string> data, string key, string defValue)
        {
            data.TryGetValue(key, out string value);
            return value ?? defValue;
        }
    }
}
