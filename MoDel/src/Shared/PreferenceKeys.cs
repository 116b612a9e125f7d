/*
 * Holds string constants used as keys for stored preferences: settings upload state, job
 * notification options, the FCM registration token, the last username and two confirmation flags.
 * Each value equals its constant's name.
 */
namespace MoDel.Shared
{
    public class PreferenceKeys
    {
        public const string SettingsNeedUpdload = "SettingsNeedUpdload";
        public const string JobNotificationDisplayNotifications = "JobNotificationDisplayNotifications";
        public const string JobNotificationEnableSound = "JobNotificationEnableSound";
        public const string JobNotificationShowPopup = "JobNotificationShowPopup";
        public const string FCMRegistrationToken = "FCMRegistrationToken";
        public const string LastUsername = "LastUsername";
        public const string UserInfoConfirmed = "UserInfoConfirmed";
        public const string OfflineUsageConfirmed = "OfflineUsageConfirmed";

    }
}
