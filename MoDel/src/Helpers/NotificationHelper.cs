using Xamarin.Essentials;

namespace MoDel.Helpers
{
    public class NotificationHelper
    {
        /// <summary>
        /// Diagnostics and message notifications ignore the user preference; other types default to
        /// shown.
        /// </summary>
        public static bool IsNotificationShown(string notificationType)
        {
            // Always show notifications that are associated with mobile job or message management
            if (notificationType == "request_diagnostics" || notificationType == "send_message")
                return true;

            return Preferences.Get("JobNotificationDisplayNotifications", true);
        }

        /// <summary>
        /// Sound follows the same rule and defaults to on.
        /// </summary>
        public static bool IsNotificationWithSound(string notificationType)
        {
            // Always play sound with notifications that are associated with mobile job or message management
            if (notificationType == "request_diagnostics" || notificationType == "send_message")
                return true;

            return Preferences.Get("JobNotificationEnableSound", true);
        }
    }
}
