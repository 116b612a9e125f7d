/*
 * Connects the app to Firebase Cloud Messaging on Android. New registration tokens are saved in
 * Preferences and broadcast through MessagingCenter only when they differ from the stored one.
 * Incoming messages go one of two ways: if MainActivity reports being in the foreground, a copy of
 * the data payload is sent to shared code; otherwise a local system notification is built from the
 * payload's title, body and request_name keys. Per-name settings in NotificationHelper decide
 * whether that notification is shown and whether it uses the sound or the silent channel.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Firebase.Messaging;
using MoDel.Helpers;
using Plugin.Media;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MoDel.Droid.PushNotifications
{
    [Service(Exported = false), IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class FCMMessagingService : FirebaseMessagingService
    {
        private const string TAG = "FCMMessagingService";
        // Next id for ordinary notifications; it starts at 2 because id 1 is reserved for
        // diagnostics requests, and it is shared by every instance of the service.
        private static int notificationId = 2;

        //
        // Token updated
        //
        public override void OnNewToken(string token)
        {
            base.OnNewToken(token);

            // Comparing with the stored token keeps listeners from being told about a token they
            // already have.
            if (Preferences.Get("FCMRegistrationToken", "") != token)
            {
                Preferences.Set("FCMRegistrationToken", token);
                MessagingCenter.Send(new BroadcastSource(), "FCMTokenChanged", token);
            }
        }

        //
        // Message received
        //
        public override void OnMessageReceived(RemoteMessage message)
        {
            base.OnMessageReceived(message);

            if (MainActivity.IsInForeground)
            {
                // The payload is copied into a new Dictionary, so listeners get their own map
                // rather than the RemoteMessage's.
                MessagingCenter.Send(new BroadcastSource(), "FCMNotificationHandled", new Dictionary<string, string>(message.Data));
            } else
            {
                CreateAndShowNotification(message);
            }
        }

        //
        // Create new local notification
        //
        void CreateAndShowNotification(RemoteMessage message)
        {
            var data = message.Data;
            // A message without request_name is treated as a diagnostics request.
            var name = ValueOrDefault(data, "request_name", "request_diagnostics");
            int id;

            // Diagnostics always reuse id 1, so a new one replaces the previous one on screen; any
            // other name takes 2, 3, 4 and so on, so they stack up.
            if (name == "request_diagnostics")
            {
                id = 1;
            } else
            {
                id = notificationId++;
            }

            var show = NotificationHelper.IsNotificationShown(name);
            var sound = NotificationHelper.IsNotificationWithSound(name);

            if (!show)
            {
                return;
            }
            
            Intent intent = new Intent(this, typeof(MainActivity));
            // Android 12 (API S) and later require a PendingIntent to state its mutability, so
            // Immutable is added only there.
            PendingIntentFlags flags = (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.S) ? (PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable) : PendingIntentFlags.UpdateCurrent;
            PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0, intent, flags);

            // The channel matches the sound setting: CHANNEL_ID for sound, SILENT_CHANNEL_ID
            // otherwise; the defaults below follow the same choice, giving silent notifications
            // only vibration and lights.
            var controller = new AndroidX.Core.App.NotificationCompat.Builder(this, sound ? MainApplication.CHANNEL_ID : MainApplication.SILENT_CHANNEL_ID);
            controller
                .SetAutoCancel(true)
                .SetDefaults(sound ? (int)NotificationDefaults.All : ((int)NotificationDefaults.Vibrate | (int)NotificationDefaults.Lights))
                .SetContentTitle(Translate(ValueOrDefault(data, "title", "")))
                .SetContentText(Translate(ValueOrDefault(data, "body", null)))
                .SetSmallIcon(Resource.Mipmap.icon)
                .SetContentIntent(pendingIntent);

            NotificationManager notificationManager = (NotificationManager)GetSystemService(NotificationService);
            notificationManager.Notify(id, controller.Build());
        }


        //
        // Dictionary to string
        //
        private string DictionaryToString(IDictionary<string, string> dictionary)
        {
            var keyValues = dictionary?.ToList().Select(item => item.Key + " => " + item.Value);
            return dictionary != null ? ", " + keyValues : "null";
        }

        //
        // Translate
        //
        private string Translate(string key)
        {
            // If App.Translate returns null, the untranslated key is shown; a missing body stays
            // null and produces no text.
            return (key != null ? App.Translate(key) : null) ?? key;
        }

        //
        // Data
        //
        private string ValueOrDefault(IDictionary<string, string> data, string key, string defValue)
        {
            // A key that is absent or holds null both give defValue.
            data.TryGetValue(key, out string value);
            return value ?? defValue;
        }
    }
}
